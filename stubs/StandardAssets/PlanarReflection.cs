// Stand-in for Unity's Standard Assets water reflection: keeps its enabled state, renders nothing.
using UnityEngine;

public class PlanarReflection : MonoBehaviour
{
    // Would render the reflection of the tile for the camera; nothing is drawn here.
    public void WaterTileBeingRendered(Transform tr, Camera currentCam)
    {
    }
}
