/*
 * Each frame, after updates, tells an enabled planar reflection that this tile is rendering for
 * the main camera.
 */
using UnityEngine;

public class WaterTile : MonoBehaviour
{
    public PlanarReflection reflection;
    public WaterBase waterBase;

    public void LateUpdate()
    {
        if (reflection && reflection.enabled)
        {
            reflection.WaterTileBeingRendered(transform, Camera.mainCamera);
        }
    }
}
