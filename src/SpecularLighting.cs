/*
 * Copies a chosen light's forward direction into the water material's _WorldLightDir vector every
 * frame, in the editor as well as in play mode, when the water quality is High or Low.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(WaterBase))]
public class SpecularLighting : MonoBehaviour {
    public Transform specularLight;
    WaterBase waterBase;

    public void Start () {
        waterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
    }

    public void Update () {
        // Fetches the WaterBase again whenever the cached reference is missing.
        if (!waterBase) {
            waterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
        }

        if (WaterBase.Water_Quality == WaterQuality.High) {
            if (specularLight) {
                waterBase.sharedMaterial.SetVector("_WorldLightDir", specularLight.transform.forward);
            }
        }

       else if (WaterBase.Water_Quality == WaterQuality.Low) {
            if (specularLight) {
                waterBase.sharedMaterial.SetVector("_WorldLightDir", specularLight.transform.forward);
            }
        }
    }
}
