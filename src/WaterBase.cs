/*
 * Loads a water material from Resources, chosen by water type, shared quality and night state, and
 * gives it to every child MeshRenderer. It also sets global shader keyword pairs from inspector
 * switches. All of this runs once in Start. Because quality lives in a static field,
 * SetWaterQuality only reaches instances that start afterwards. Because keywords are global, the
 * last instance to start decides them.
 */
using UnityEngine;
using System.Linq;

public class WaterBase : MonoBehaviour
{

    /// <summary>
    /// Static and shared by every WaterBase; updateWaterType and updateWaterQuality read this, not
    /// the per-instance waterQuality field.
    /// </summary>
    public static WaterQuality Water_Quality = WaterQuality.Low;
    public Material sharedMaterial;
    public WaterQuality waterQuality = WaterQuality.Low;
    public WaterFresnel waterFresnel;
    public WaterReflectionMainColor waterReflectionMainColor;
    public WaterRefractionMainColor waterRefractionMainColor;
    public WaterType waterType = WaterType.ShallowSea;
    PlanarReflection planarReflection;
    public WaterBlur waterBlur = WaterBlur.Open;
    public WaterSpec waterSpec = WaterSpec.Open;

    void Start()
    {
        planarReflection = gameObject.GetComponent<PlanarReflection>();
        // Must come before updateWaterQuality, which assigns and tests the sharedMaterial loaded
        // here.
        updateWaterType();
        updateWaterQuality();
        updateWaterFresnel();
        updateWaterBlur();
        updateWaterSpec();
        updateWaterReflectionMainColor();
        updateWaterRefractionMainColor();
    }

    void updateWaterQuality()
    {
        // Only High and Low change the reflection; any other value leaves planarReflection as it
        // was.
        if (WaterBase.Water_Quality == WaterQuality.High)
        {
            planarReflection.enabled = true;
        }
        else if (WaterBase.Water_Quality == WaterQuality.Low)
        {
            planarReflection.enabled = false;
        }

        if (sharedMaterial != null)
        {
            gameObject.GetComponentsInChildren<MeshRenderer>().ToList().ForEach(e => { e.material = sharedMaterial; });
        }

        // UpdateShader may lower quality to Low, but the reflection state and material are already
        // chosen above, so the drop only shows in later Starts.
        if (sharedMaterial != null)
        {
            UpdateShader();
        }
    }
    public static void SetWaterQuality(WaterQuality wq)
    {
        Water_Quality = wq;
    }

    void updateWaterFresnel()
    {
        // Each switch enables one keyword of an ON/OFF pair and disables the other, so exactly one
        // of the pair is active.
        if (waterFresnel == WaterFresnel.Open)
        {
            Shader.EnableKeyword("USE_FRESNCL_ON");
            Shader.DisableKeyword("USE_FRESNCL_OFF");
        }
        else
        {
            Shader.EnableKeyword("USE_FRESNCL_OFF");
            Shader.DisableKeyword("USE_FRESNCL_ON");
        }
    }

    void updateWaterBlur()
    {
        if (waterBlur == WaterBlur.Open)
        {
            Shader.EnableKeyword("USE_BLUR_ON");
            Shader.DisableKeyword("USE_BLUR_OFF");
        }
        else
        {
            Shader.EnableKeyword("USE_BLUR_OFF");
            Shader.DisableKeyword("USE_BLUR_ON");
        }
    }

    void updateWaterSpec()
    {
        if (waterSpec == WaterSpec.Open)
        {
            Shader.EnableKeyword("USE_SPEC_ON");
            Shader.DisableKeyword("USE_SPEC_OFF");
        }
        else
        {
            Shader.EnableKeyword("USE_SPEC_OFF");
            Shader.DisableKeyword("USE_SPEC_ON");
        }
    }

    void updateWaterReflectionMainColor()
    {
        if (waterReflectionMainColor == WaterReflectionMainColor.Open)
        {
            Shader.EnableKeyword("USE_REFLECTION_MAIN_COLOR_ON");
            Shader.DisableKeyword("USE_REFLECTION_MAIN_COLOR_OFF");
        }
        else
        {
            Shader.EnableKeyword("USE_REFLECTION_MAIN_COLOR_OFF");
            Shader.DisableKeyword("USE_REFLECTION_MAIN_COLOR_ON");
        }
    }

    void updateWaterRefractionMainColor()
    {
        if (waterRefractionMainColor == WaterRefractionMainColor.Open)
        {
            Shader.EnableKeyword("USE_REFRACTION_MAIN_COLOR_ON");
            Shader.DisableKeyword("USE_REFRACTION_MAIN_COLOR_OFF");
        }
        else
        {
            Shader.EnableKeyword("USE_REFRACTION_MAIN_COLOR_OFF");
            Shader.DisableKeyword("USE_REFRACTION_MAIN_COLOR_ON");
        }
    }

    void updateWaterType()
    {
        // For example, ShallowSea at Low gives CustomWater/WaterMaterials/water_ShallowSea_Low,
        // with _Night appended when IsNight is true.
        string path = "CustomWater/WaterMaterials/water_" + waterType.ToString() + "_" + WaterBase.Water_Quality.ToString();
        if (PlaceManager.Instance.IsNight)
            path += "_Night";
        _.Log("###### path:" + path);
        // A missing asset or non-Material result leaves sharedMaterial null, which skips the
        // renderer assignment in updateWaterQuality.
        sharedMaterial = Resources.Load(path, typeof(Material)) as Material;
    }

    public void UpdateShader()
    {
        // Without render texture support or a loaded material, quality falls back to Low in both
        // the shared static and this instance's field.
        if (!FindHardwareWaterSupport())
        {
            Water_Quality = waterQuality = WaterQuality.Low;
        }
    }

    private bool FindHardwareWaterSupport()
    {
        if (!SystemInfo.supportsRenderTextures)
        {
            return false;
        }
        if (!sharedMaterial)
        {
            return false;
        }

        return true;
    }

}
