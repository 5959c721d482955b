/*
 * Shows an averaged frame rate and process memory in the UILabel on the same GameObject,
 * refreshing every updateInterval seconds and tinting the label by that rate.
 */
using UnityEngine;
using System.Diagnostics;

public class HudLabelFps : MonoBehaviour
{
    public float updateInterval = 0.5f;
    private float accum = 0;
    private int frames = 0;
    private float timeleft;

    private UILabel labelFps;

    // Use this for initialization
    void Start()
    {
        timeleft = updateInterval;  
        labelFps = GetComponent<UILabel>();
    }

    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds the instantaneous rate scaled by timeScale, so frames with timeScale 0 add nothing;
        // the displayed figure is this sum divided by the frames counted.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fps = accum / frames;
            string format = string.Format("({0}){1:F2} FPS", frames, fps);
            // Memory is read from the current process at each refresh and divided by 1024 for
            // kilobytes; the Process handle is disposed straight after.
            Process currentProcess = Process.GetCurrentProcess();
            long usedMemory = currentProcess.PrivateMemorySize64;
            long totalMemory = currentProcess.VirtualMemorySize64;
            currentProcess.Dispose();

            format += string.Format("\n used:{0}k \n total:{1}k", usedMemory / 1024, totalMemory / 1024);

            labelFps.text = format;



            // Below 10 shows red, 10 up to 30 yellow, and 30 and above green; e.g. an average of
            // 29.5 shows yellow.
            if (fps < 10)
            {
                labelFps.material.color = Color.red;
            }
            else
            {
                if (fps < 30)
                {
                    labelFps.material.color = Color.yellow;
                }
                else
                {
                    labelFps.material.color = Color.green;
                }
            }
            // Resetting all three accumulators starts a new window, so each display averages only
            // the last interval.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
