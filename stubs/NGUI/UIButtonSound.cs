// Stand-in for NGUI's UIButtonSound: plays its clip when its object is clicked.
using UnityEngine;

public class UIButtonSound : MonoBehaviour
{
    public AudioClip audioClip;
    public float volume = 1f;

    void OnClick()
    {
        if (enabled) NGUITools.PlaySound(audioClip, volume);
    }
}
