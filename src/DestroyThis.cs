/*
 * Destroys its own GameObject fDestroyTime seconds after Start, counted in scaled game time.
 */
using UnityEngine;

public class DestroyThis : MonoBehaviour
{
    public float fDestroyTime = 1.0f;

    void Start()
    {
        Invoke("OnDestroyGameObject", fDestroyTime);
    }

    void OnDestroyGameObject()
    {
        Destroy(gameObject);
    }
}
