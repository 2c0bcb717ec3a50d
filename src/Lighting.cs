/*
 * Fades this object's Light by lighting intensity units per second, and when flashFlg is set,
 * first keeps the light off for flashTimer seconds. Start runs as a coroutine so it can wait out
 * that delay, and it must run first because Update reads lightPower.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Lighting : MonoBehaviour
{
    public float lighting;
    public Light lightPower;
    public bool flashFlg;
    public float flashTimer;

    public Lighting()
    {
        lighting = 1;
        flashTimer = 0.3f;
    }

    public virtual IEnumerator Start()
    {
        lightPower = light;
        if (flashFlg)
        {
            lightPower.enabled = false;
            yield return new WaitForSeconds(flashTimer);
            lightPower.enabled = true;
        }
    }

    public virtual void Update()
    {
        // Fading pauses while the light is off. Example: with lighting 1 and a starting intensity
        // of 2, the light reaches zero after about two seconds.
        if (lightPower.intensity > 0f && lightPower.enabled)
            lightPower.intensity -= lighting * Time.deltaTime;
    }
}
