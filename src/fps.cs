/*
 * Shows the average frame rate in this object's GUIText every updateInterval seconds. Without a
 * GUIText the component reports the problem and disables itself.
 */
using System;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{
    public float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;

    public fps()
    {
        updateInterval = 0.5f;
    }

    public virtual void Start()
    {
        if (!guiText)
        {
            print("FramesPerSecond needs a GUIText component!");
            enabled = false;
        }
        else
        {
            timeleft = updateInterval;
        }
    }

    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Time.deltaTime is scaled by timeScale, so this adds the unscaled frames per second.
        // Example: 30 frames at 1/60 s each add 60 apiece, and the display shows 60.00.
        accum += Time.timeScale / Time.deltaTime;
        frames++;
        if (timeleft <= 0f)
        {
            guiText.text = (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0f;
            frames = 0;
        }
    }
}
