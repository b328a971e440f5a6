/*
 * Keeps a float object hidden until the line is in the water, then lets Rigidbody physics bob it.
 * INIT_Enter makes sure the float has a kinematic Rigidbody and finds its two buoyancy points.
 * WAITING_Enter drops the float beside the bait and makes it dynamic. Each WAITING frame then
 * pushes it up at the points that sit low enough.
 */
using UnityEngine;

public class FloatAnimationManager : StateMachineBehaviour<FloatAnimationManager>, IFloatManager
{

    private float waterLevel;

    public GameObject floatGo;
    private GameObject bottomGo;

    private bool inited;

    private bool isFloat;

    /// <summary>
    /// Depth range over which buoyancy builds: a point at the water level gets full lift, and a
    /// point this far above it gets none.
    /// </summary>
    private float floatHeight = 0.5f;

    private float bounceDamp = 0.1f;


    private GameObject[] bPoints = new GameObject[2];

    void Awake()
    {
        StateMachine.Initialize<FloatAnimationManager, FState>(this);
    }

    void IDLE_Enter()
    {
        if (floatGo)
        {
            floatGo.Hide();
        }
    }

    void WAITING_Enter()
    {
        if (floatGo)
        {
            floatGo.Show();
            Vector3 tp = Singleton<FishingModuleManager>.Instance.BaitLureManager.GetTop().transform.position;
            tp.y = -0.1f;
            floatGo.transform.position = tp;

            Singleton<FishingModuleManager>.Instance.LineManager.Refresh(
            Singleton<FishingModuleManager>.Instance.RodManager.GetTop(), GetBottom(), GetBottom()
            );

            floatGo.rigidbody.isKinematic = false;
            isFloat = true;
        }
    }


    void WAITING_Update()
    {
        floating();
    }

    void BAITED_Enter()
    {
        floatGo.Hide();
    }


    public void INIT_Enter()
    {
        inited = true;
        // floatGo must already be set here, since neither this method nor getFloat checks it for
        // null.
        floatGo = getFloat(floatGo);
        
        bPoints [0] = floatGo.FindChild("BPoint1");
        bPoints [1] = floatGo.FindChild("BPoint2");

        if (floatGo.rigidbody == null)
        {
            floatGo.AddComponent<Rigidbody>();
        }
        floatGo.rigidbody.isKinematic = true;
    }

    GameObject getFloat(GameObject go)
    {
        if (go.rigidbody == null)
        {
            go.AddComponent<Rigidbody>();
        }
        go.Show();
        return go;
    }

    public GameObject GetBottom()
    {
        if (bottomGo == null)
        {
            bottomGo = floatGo.FindChild("Bottom");
        }
        return bottomGo;
    }

    void floating()
    { 
        if (Time.timeScale != 0)
        {
            for (int i=0; i<bPoints.Length; i++)
            {
                Vector3 pointPosition = bPoints[i].transform.position;
                // Example with waterLevel 0 and two points: a point at y 0.25 gives (1 -
                // 0.25/0.5)/2 = 0.25, while one at y 0.6 gives -0.1 and no force.
                float displacementMultiplier = (1 - (pointPosition.y - waterLevel) / floatHeight) / bPoints.Length;
                if (displacementMultiplier > 0)
                {
                    // Subtracting velocity times bounceDamp damps the bob: falling at 1 unit per
                    // second adds 0.1 to the lift.
                    Vector3 force = -Physics.gravity * (displacementMultiplier - floatGo.rigidbody.velocity.y * bounceDamp);
                    // Called once a frame, so the force is scaled to the frame's share of a physics step.
                    floatGo.rigidbody.AddForceAtPosition(force * (Time.deltaTime / Time.fixedDeltaTime), pointPosition);
                }
            }
        }
    }

    public GameObject GetFloatGo()
    {
        return floatGo;
    }
}
