/*
 * Places a 3D camera at its parent's origin and either fits its viewport to two corner objects or
 * resets it to fill the screen; Awake keeps the latest instance as Instance.
 */
using UnityEngine;

public class CameraFor3DManager : MonoBehaviour
{
    static CameraFor3DManager instance;

    public static CameraFor3DManager Instance { get { return instance; } }

    void Awake()
    {
        instance = this;
    }

    void OnLevelWasLoaded(int level)
    {
    }

    public static void FixCameraFor3D(GameObject cameraFor3D, GameObject topLeft = null, GameObject bottomRight = null)
    {
        cameraFor3D.transform.localPosition = Vector3.zero;
        UIViewport vp = cameraFor3D.GetComponent<UIViewport>();
        // Both corners are needed; with only one given, the camera gets the full-screen reset.
        if (topLeft != null && bottomRight != null)
        {
            vp.topLeft = topLeft.transform;
            vp.bottomRight = bottomRight.transform;
        }
        else
        {
            vp.topLeft = null;
            vp.bottomRight = null;
            cameraFor3D.camera.orthographicSize = 1;
            cameraFor3D.camera.rect = new Rect(0, 0, 1, 1);
        }
    }
}
