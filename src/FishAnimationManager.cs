/*
 * Animates the hooked fish. While BAITED, a coroutine places the fish at the float's bottom and
 * ties the line from the lure handler to it. Each frame after that it sets the fish's forward
 * position from FishingDataManager's Distance, and when isFish is set the fish also drifts
 * sideways or leaps. While CATCH, another coroutine eases the fish back inside a screen box and
 * raises ChangeStateToFinish once it is inside, and FINISH hides it. The timer and offset fields
 * persist across frames and across bites.
 */
using System;
using System.Collections;
using UnityEngine;

public class FishAnimationManager : StateMachineBehaviour<FishAnimationManager>, IFishManager
{
    // retrived by inspector
    public GameObject fishGo;

    public bool ChangeStateToFinish { get; set; }

    /// <summary>
    /// When false, the fish just moves straight ahead along the centre line.
    /// </summary>
    public bool isFish;

    void Awake()
    {
        StateMachine.Initialize<FishAnimationManager, FState>(this);
    }

    IEnumerator CATCH_Enter()
    {
        // Each axis outside the box moves 10·deltaTime of the way toward a point one unit inside
        // the box per frame. At deltaTime 0.02, x = -10 becomes -10 + (-5 + 10)·0.2 = -9.
        while (true)
        {
            // 强制使鱼游到窗口范围内
            Vector3 p = fishGo.transform.position;
            float dX = p.x;
            float dY = p.y;
            if (p.x < -6)
            {
                dX = (-5 - p.x) * Time.deltaTime * 10 + p.x;
            }
            else if (p.x > 9)
            {
                dX = (8 - p.x) * Time.deltaTime * 10 + p.x;
            }

            if (p.y < -3)
            {
                dY = (-2 - p.y) * Time.deltaTime * 10 + p.y;
            }
            else if (p.y > 2)
            {
                dY = (1 - p.y) * Time.deltaTime * 10 + p.y;
            }

            fishGo.transform.position = new Vector3(dX, dY, p.z);

            yield return null;
            // The comparison uses the values from before the yield. A frame that needed no
            // correction means the fish is inside the box, so the state can finish.
            if (ChangeStateToFinish || dX == p.x && dY == p.y)
            {
                ChangeStateToFinish = true;
                break;
            }
        }
    }

    /// <summary>
    /// Time since the last change of swim direction; its limit is re-rolled between 1 and 2
    /// seconds.
    /// </summary>
    private float dirctTimeSum;
    private float dirctTimeLimit = 1f;

    /// <summary>
    /// Time since the last leap; its limit is re-rolled between 0.1 and 0.5 seconds.
    /// </summary>
    private float jumpTimeSum;
    private float jumpTimeLimit = 0.1f;


    // 鱼坐标修改，与约作一致。修改为向z轴伸长，x控制方向
    private Vector3 newPosition = Vector3.zero;
    
    // 游动方向
    private float dirct = 1f;

    /// <summary>
    /// Sideways offset, kept between -4 and 4; leaps are allowed only while it is within 2 of the
    /// centre.
    /// </summary>
    private float offsetX;

    IEnumerator BAITED_Enter()
    {
        fishGo.transform.localScale = new UnityEngine.Vector3(1.5f, 1.5f, 1.5f);
        fishGo.transform.position = FishingModuleManager.Instance.FloatManager.GetBottom().transform.position;

        // 初始化鱼线
        LineAnimationManager.Instance.Refresh(FishingModuleManager.Instance.BaitLureManager.GetHandler(), fishGo, fishGo);
        fishGo.transform.eulerAngles = new Vector3(0, 90, 0);

        // Loops while the state machine stays in BAITED, polling the state each frame.
        FState state = (FState)StateMachine.GetState();
        while (state == FState.BAITED)
        {
            state = (FState)StateMachine.GetState();

            if (isFish)
            {
                dirctTimeSum += Time.deltaTime;
                jumpTimeSum += Time.deltaTime;

                // 改变left-right,游动方向
                if (dirctTimeSum > dirctTimeLimit)
                {
                    dirctTimeSum = 0;
                    dirctTimeLimit = UnityEngine.Random.Range(1f, 2f);
                    dirct = UnityEngine.Random.value > 0.5f ? 1 : -1;
                }
                // 跳
                else if ( jumpTimeSum > jumpTimeLimit && Mathf.Abs(offsetX) < 2 && FishingDataManager.Instance.Distance == FishingDataManager.Instance.InitDistance)
                {
                    // A leap happens only while Distance still equals InitDistance, which holds
                    // until FishingDataManager starts lowering it after its one second delay.
                    jumpTimeSum = 0;
                    jumpTimeLimit = UnityEngine.Random.Range(0.1f, 0.5f);

                    // 跳起来
                    newPosition.z = FishingProcessController.MapFtToM(FishingDataManager.Instance.Distance);
                   
                    // 游动方向左
                    if (this.dirct == 1)
                    {
                        // 固定就坐标
                        Vector3 pivot = newPosition - new Vector3(-1, 0, 0);
                        // Starts the roll at z = 270 and rotates about a point one unit to the
                        // side of the current target, so the fish arcs out of the water.
                        fishGo.transform.eulerAngles = new Vector3(0, 135, 270);
                        ShakeCamera.RotateLeft();

                        // 旋转
                        while (state == FState.BAITED)
                        {
                            state = (FState)StateMachine.GetState();
                            float angleZ = fishGo.transform.eulerAngles.z;
                            // Steps of -3 degrees carry z down from 270 until it drops below 200,
                            // which ends the leap.
                            if (angleZ >= 200 && angleZ <= 360 || angleZ >= 0 && angleZ <= 90)
                            {

                                fishGo.transform.RotateAround(pivot, Vector3.forward, -3);
                            }
                            else
                            {
                                break;
                            }

                            // 改变位置
                            newPosition.z = FishingProcessController.MapFtToM(FishingDataManager.Instance.Distance);
                            // The arc drives x and y while z keeps following the reeled distance.
                            newPosition.x = fishGo.transform.position.x;
                            newPosition.y = fishGo.transform.position.y;
                            fishGo.transform.position = newPosition;

                            yield return null;
                        }

                    }
                    else
                    {
                        // 固定就坐标
                        Vector3 pivot = newPosition - new Vector3(1, 0, 0);
                        fishGo.transform.eulerAngles = new Vector3(0, 45, 270);
                        ShakeCamera.RotateRight();
                        
                        // 旋转
                        while (state == FState.BAITED)
                        {
                            state = (FState)StateMachine.GetState();
                            float angleZ = fishGo.transform.eulerAngles.z;
                            // Steps of +3 degrees carry z up through 360 and on past 90, which
                            // ends the leap.
                            if (angleZ >= 200 && angleZ <= 360 || angleZ >= 0 && angleZ <= 90)
                            {

                                fishGo.transform.RotateAround(pivot, Vector3.forward, 3);
                            }
                            else
                            {
                                break;
                            }
                            // 改变位置
                            newPosition.z = FishingProcessController.MapFtToM(FishingDataManager.Instance.Distance);
                            newPosition.x = fishGo.transform.position.x;
                            newPosition.y = fishGo.transform.position.y;
                            fishGo.transform.position = newPosition;

                            yield return null;
                        }



                    }

                    // 复位
                    fishGo.transform.eulerAngles = new Vector3(0, 90, 0);

                    // 这里偏移落下。
                    this.offsetX = fishGo.transform.position.x;
                    // The drift resumes from wherever the leap landed sideways.
                    newPosition.x = this.offsetX;

                }
                else
                {
                    // 前面双向偏移
                    newPosition.z = FishingProcessController.MapFtToM(FishingDataManager.Instance.Distance);
                    // Drifts 0.1 per frame in the current direction; the clamp keeps the sign and
                    // caps the size at 4.
                    offsetX += dirct * 0.1f;
                    if (Mathf.Abs(offsetX) > 4)
                    {
                        // 负号
                        offsetX = offsetX / Mathf.Abs(offsetX) * 4;
                    }
                    // For example, an offset of 4 with Distance 15 and InitDistance 20 gives x =
                    // 4·5/10 = 2, and the sideways drift shrinks to zero as Distance reaches 10.
                    newPosition.x = offsetX * (FishingDataManager.Instance.Distance - 10f) / (FishingDataManager.Instance.InitDistance - 10f);
                    // 这个轨道中心
                    newPosition.y = -0.5f;
                }
            }
            else
            {
                // 向前方运动
                newPosition.z = FishingProcessController.MapFtToM(FishingDataManager.Instance.Distance);
                newPosition.x = 0;
                newPosition.y = -0.5f;
            }

            // This is the one position write per frame for every branch; after a leap it uses the
            // values set at the end of the leap.
            fishGo.transform.position = newPosition;

            yield return null;
        }
    }

    void FINISH_Enter()
    {
        fishGo.Hide();
    }

    #region IFishManager

    public GameObject GetFishGo()
    {
        return fishGo;
    }

    #endregion
}
