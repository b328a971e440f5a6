/*
 * Drives the bait lure through its fishing states. It hangs the lure on a hinge from a kinematic
 * handler object, launches it on a computed arc when flying, and hides it once it drops below the
 * water line. The state handlers share the lure, the handler and the cached Top object. INIT_Enter
 * must run before FINISH_Enter, because only INIT_Enter creates the handler. Once inited,
 * LateUpdate keeps the handler on the rod's top every frame, and ChangeStateToWaiting is raised
 * when the lure lands.
 */
using System;
using UnityEngine;

public class BaitLureAnimationManager : StateMachineBehaviour<BaitLureAnimationManager>, IBaitLureManager
{
    // retrived by inspector
    public GameObject baitLureGo;

    private GameObject handlerGo; // 鱼竿上的固定手柄，保持鱼饵不移动
    private GameObject top;
    /// <summary>
    /// Set by INIT_Enter and FINISH_Enter; LateUpdate and FLYING_LateUpdate do nothing until it is
    /// true.
    /// </summary>
    private bool inited;
    /// <summary>
    /// Lets FLYING_LateUpdate handle the landing only once per flight; FLYING_Enter clears it.
    /// </summary>
    private bool inWater;
    private bool reseted;

    // 鱼饵控制状态
    private BaitLure baitLure;
    private BaitLureType baitLureType;
    public bool ChangeStateToWaiting { get; set; }

    void Awake()
    {
        StateMachine.Initialize<BaitLureAnimationManager, FState>(this);
    }

    void INIT_Enter()
    {
        inited = true;

        // Re-adds the hinge joint, since a flight destroys it.
        baitLureGo = getBaitLure(baitLureGo);

        // The lure goes to the origin first so that the position of its child Top, read next, is
        // predictable.
        baitLureGo.transform.position = Vector3.zero;

        // 调整好渔竿手柄头的位置
        Vector3 handlerPosition = GetTop().transform.position;
        handlerPosition.y += 0.2f;
        // Only INIT_Enter creates the handler, and FINISH_Enter reuses it. The kinematic rigidbody
        // gives the hinge a fixed point that physics does not move.
        handlerGo = new GameObject("BaitLureHandler");
        handlerGo.transform.position = handlerPosition;
        handlerGo.AddComponent<Rigidbody>().isKinematic = true;

        // 鱼饵在渔竿手柄头的下面
        Vector3 position = handlerPosition;
        // The handler sits 0.2 above Top and the lure goes 0.2 below the handler, so the lure ends
        // at Top's former height.
        position.y -= 0.2F;
        baitLureGo.transform.position = position;

        // The hinge turns about the z axis with an anchor 0.4 to the side, so the lure swings like
        // a pendulum under the handler, and zero drag keeps it swinging.
        baitLureGo.hingeJoint.axis = new Vector3(0, 0, 1);
        baitLureGo.hingeJoint.anchor = new Vector3(-0.4f, 0, 0);
        baitLureGo.hingeJoint.connectedBody = handlerGo.rigidbody;
        baitLureGo.rigidbody.mass = 10;
        baitLureGo.rigidbody.drag = 0;
        baitLureGo.rigidbody.angularDrag = 0;

        // 初始化线
        LineAnimationManager.Instance.Refresh(GetHandler(), GetTop(), GetTop());
    }

    void FINISH_Enter()
    {
        inited = true;

        baitLureGo = getBaitLure(baitLureGo);
        baitLureGo.Show();

        baitLureGo.transform.position = Vector3.zero;

        // 调整好渔竿手柄头的位置
        Vector3 handlerPosition = GetTop().transform.position;
        handlerPosition.y += 0.2f;
        // Uses the handler built in INIT_Enter; if that state never ran, handlerGo is null here.
        handlerGo.transform.position = handlerPosition;

        // 鱼饵在渔竿手柄头的下面
        Vector3 position = handlerPosition;
        position.y -= 0.2F;
        baitLureGo.transform.position = position;

        baitLureGo.hingeJoint.axis = new Vector3(0, 0, 1);
        baitLureGo.hingeJoint.anchor = new Vector3(-0.4f, 0, 0);
        baitLureGo.hingeJoint.connectedBody = handlerGo.rigidbody;
        baitLureGo.rigidbody.mass = 10;
        baitLureGo.rigidbody.drag = 0;
        baitLureGo.rigidbody.angularDrag = 0;

        // 初始化线
        LineAnimationManager.Instance.Refresh(GetHandler(), GetTop(), GetTop());
    }

    void FLYING_Enter()
    {
        // The velocity below is computed from this fixed launch point, so the position must be set
        // first.
        baitLureGo.transform.position = new Vector3(-0.5f, 2.8f, -5.6f);

        // 克服水的阻力
        baitLureGo.rigidbody.mass = 0.1f;

        baitLureGo.rigidbody.angularVelocity = Vector3.zero;
        baitLureGo.rigidbody.velocity = computeV(FishingProcessController.MapFtToM(FishingDataManager.Instance.Distance));
        // Removing the hinge frees the lure from the handler for the throw.
        UnityEngine.Object.DestroyImmediate(baitLureGo.hingeJoint);
        inWater = false;
    }

    void FLYING_LateUpdate()
    {
        if (inited)
        {
            if (baitLureGo != null && baitLureGo.active)
            {
                // Dropping below y = -0.2 counts as hitting the water.
                if (baitLureGo.transform.position.y < -0.2f && !inWater)
                {
                    inWater = true;
                    baitLureGo.rigidbody.velocity = Vector3.zero;
                    // Destroying the rigidbody stops physics on the lure, so it stays where it
                    // landed while hidden.
                    UnityEngine.Object.DestroyImmediate(baitLureGo.rigidbody);
                    UnityEngine.Object.DestroyImmediate(baitLureGo.hingeJoint);
                    baitLureGo.Hide();
                    ChangeStateToWaiting = true;
                }
            }
        }
    }
    #region 鱼饵运动状态

    /// <summary>
    /// Returns the same object, adding a HingeJoint only if it has none.
    /// </summary>
    GameObject getBaitLure(GameObject go)
    {
        if (go.hingeJoint == null)
        {
            go.AddComponent<HingeJoint>();
        }
        return go;
    }

    #endregion

    #region 接口方法

    public GameObject GetTop()
    {
        if (top == null)
        {
            // Looked up once by name among the lure's children and then cached.
            top = baitLureGo.FindChild("Top");
        }
        return top;

    }

    public GameObject GetHandler()
    {
        return handlerGo;
    }

    void LateUpdate()
    {
        // The Unity object test skips the move when the rod has no top object.
        if (this.inited && Singleton<FishingModuleManager>.Instance.RodManager.GetTop())
        {
            GetHandler().transform.position = Singleton<FishingModuleManager>.Instance.RodManager.GetTop().transform.position;
        }
    }
    #endregion

    /// <summary>
    /// Solves for the launch velocity. Sideways speed is fixed at 0.2 and upward speed at 7, and
    /// the forward speed is chosen so the lure covers the target distance by the time it falls back
    /// to y = 0.
    /// </summary>
    private Vector3 computeV(float distance)
    {
        // 当前目标点距离的相对坐标
        distance -= baitLureGo.transform.position.z;

        // 弹出高度
        float maxTopHeight = 7f;
        Vector3 velocity = new Vector3(0, 0, 0);

        velocity.x = 0.2f;

        velocity.y = maxTopHeight;

        // y方向初速度和重力加速度
        float v0y = velocity.y;
        float ay = -UnityEngine.Physics.gravity.y;

        // 飞行时间
        float time = Mathf.Sqrt(2f * (baitLureGo.transform.position.y + v0y * v0y / 2 / ay) / ay) + v0y / ay;

        // For example, a target of 10 from z = -5.6 gives 15.6 / 1.75 ≈ 8.9 forward.
        float v0z = distance / time;
        velocity.z = v0z;
        return velocity;
    }
}
