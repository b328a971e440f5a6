/*
 * Turns the global vertex displacement shader keywords on while this component is enabled and off
 * when it is disabled, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(WaterBase))]
public class Displace : MonoBehaviour
{

    WaterBase waterBase;

    public void Start()
    {
        if (!waterBase)
        {
            // Looked up only when unset; RequireComponent keeps a WaterBase on this object.
            waterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
        }
    }

    public void OnEnable()
    {
        Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
    }

    public void OnDisable()
    {
        Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
    }

}
