/*
 * Low-pass filters device acceleration: each call moves one shared stored value a fixed fraction
 * toward the current reading.
 */
using UnityEngine;

public class AccelerometerManager {
    private static float AccelerometerUpdateInterval = 1.0f / 60.0f;
    private static float LowPassKernelWidthInSeconds = 0.3f;
    /// <summary>
    /// (1/60)/0.3 ≈ 0.056, so each call closes about 5.6% of the gap.
    /// </summary>
    private static float lowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
    private static Vector3 lowPassValue = Vector3.zero;

    public static Vector3 lowPassFilterAccelerometer() {
        lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, lowPassFilterFactor);
        return lowPassValue;
    }

}
