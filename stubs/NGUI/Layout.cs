// Stand-in for NGUI's layout and camera components (UIAnchor, UIStretch, UIViewport, UICamera) and NGUITools: state only.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Vector2 relativeOffset = Vector2.zero;
}

public class UIStretch : MonoBehaviour
{
    public enum Style { None, Horizontal, Vertical, Both }

    public Style style = Style.None;
    public Vector2 relativeSize = Vector2.one;
}

public class UIViewport : MonoBehaviour
{
    public Transform topLeft;
    public Transform bottomRight;
}

public class UICamera : MonoBehaviour
{
}

public static class NGUITools
{
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }

    // The maker's overload, taking the layer's name.
    public static void SetLayer(GameObject go, string layerName)
    {
        SetLayer(go, LayerMask.NameToLayer(layerName));
    }
}
