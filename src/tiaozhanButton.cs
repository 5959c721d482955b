/*
 * Animates a UISprite by cycling it through frames "01" to "08", switching every 0.08 seconds and
 * resizing it to each frame.
 */
using UnityEngine;

public class tiaozhanButton : MonoBehaviour
{


    public UISprite sp;
    private int count = 1;

    private void Start() {
        InvokeRepeating("play",0,0.08f);
    }

    private void play() {

        sp.spriteName = "0" + count.ToString();
        sp.MakePixelPerfect();
        count++;
        // Wraps back to frame "01" after "08".
        if (count > 8){
            count = 1;
        }
    }
}
