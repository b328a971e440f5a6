/*
 * Scrolls the water material's waves each frame by writing _WaveOffset and _WaveScale4 from its
 * _WaveScale, unless quality is Low or no renderer or material is present.
 */
using UnityEngine;
using System;

public class Water : MonoBehaviour
{
    void Update()
    {
        if (WaterBase.Water_Quality == WaterQuality.Low)
        {
            return;
        }

        if (!GetComponent<Renderer>())
        {
            return;
        }

        Material material = GetComponent<Renderer>().sharedMaterial;
        if (!material)
        {
            return;
        }

        float waveScale = material.GetFloat("_WaveScale");
        Vector4 waveScale4 = new Vector4(waveScale, waveScale, waveScale * 0.4f, waveScale * 0.45f);

        // Time since level load, and do intermediate calculations
        double t = Time.timeSinceLevelLoad / 20.0;
        // IEEERemainder keeps each offset between -0.5 and 0.5; at 60 s, t = 3, so with scale 0.7,
        // x is 2.1 → 0.1 and z is 0.84 → -0.16.
        Vector4 offsetClamped = new Vector4(
            (float)Math.IEEERemainder(waveScale4.x * t, 1.0),
            (float)Math.IEEERemainder(waveScale4.y * t, 1.0),
            (float)Math.IEEERemainder(waveScale4.z * t, 1.0),
            (float)Math.IEEERemainder(waveScale4.w * t, 1.0)  );

        material.SetVector("_WaveOffset", offsetClamped);
        material.SetVector("_WaveScale4", waveScale4);
    }
}
