/*
 * Runs three kinds of camera motion from LateUpdate: a small yaw nudge left or right, a brief
 * random jitter in x and y, and a push along z that tilts the camera down and then eases back.
 * Static methods set flags on the registered instance and do nothing when none exists. Every
 * motion is measured from the position and angles captured in Start, and each one ends by
 * restoring that rest pose. Start also switches the jitter on, so one shake runs when the camera
 * first appears.
 */
using UnityEngine;
using System;

public class ShakeCamera : MonoBehaviour
{
    float shakeTime = 0;
    public float shakeTimeLimit = .1f;
    float moveTimeLimit = 2;
    float moveZTime;
    float rotateCameraRightTime;
    float rotateCameraLeftTime;

    public float YOffset = 1;
    float ZOffset = 1;
    float deltaScale = 1;

    private Camera cam;
    public bool IsShakeCamera = false;
    public bool IsMoveCameraZ = false;
    public bool IsRotateCameraRight = false;
    public bool IsRotateCameraLeft = false;
    private Vector3 posBack;
    private Vector3 eulerAnglesBack;
    private Vector3 cameraVelocity = Vector3.zero;

    public float XOffset = 0;
    
    private static ShakeCamera instance;

    float rotateCameraLeftTimeLimit = 1;
    float rotateCameraRightTimeLimit = 1;

    bool fastBack = false;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start ()
	{
        shakeTime = shakeTimeLimit;
        moveZTime = moveTimeLimit;
        cam = gameObject.camera;
        IsShakeCamera = true;
	    posBack = cam.transform.position;
        eulerAnglesBack = cam.transform.eulerAngles;
	}

    void LateUpdate()
    {
        if (IsRotateCameraLeft)
        {
            if (rotateCameraLeftTime > 1)
            {
                rotateCameraLeftTime = 0;
                IsRotateCameraLeft = false;
            }
            else{
                // Time advances a fixed 0.01 per frame rather than by deltaTime, so the nudge
                // lasts about 100 frames at any frame rate; squaring the time makes the blend
                // toward one degree past the rest yaw start slowly.
                rotateCameraLeftTime += .01f;
                Vector3 targetAngles = new Vector3(cam.transform.eulerAngles.x, Mathf.LerpAngle(cam.transform.eulerAngles.y, eulerAnglesBack.y+1, (rotateCameraLeftTime * rotateCameraLeftTime)), cam.transform.eulerAngles.z);
                    // SmoothDamp shares cameraVelocity with the right rotation, so two nudges
                    // running at once affect each other's damping.
                    cam.transform.eulerAngles = Vector3.SmoothDamp(cam.transform.eulerAngles,
                        targetAngles, ref cameraVelocity, 0.1f);
            }
        }

        if (IsRotateCameraRight)
        {
            if (rotateCameraRightTime > 1)
            {
                rotateCameraRightTime = 0;
                IsRotateCameraRight = false;
            }
            else
            {
                rotateCameraRightTime += .01f;
                Vector3 targetAngles = new Vector3(cam.transform.eulerAngles.x,
                    Mathf.LerpAngle(cam.transform.eulerAngles.y, eulerAnglesBack.y - 1, (rotateCameraRightTime*rotateCameraRightTime)),
                    cam.transform.eulerAngles.z);
                cam.transform.eulerAngles = Vector3.SmoothDamp(cam.transform.eulerAngles, targetAngles, ref cameraVelocity, 0.1f);
            }   
        }

        if (IsShakeCamera && shakeTime>0)
        {
            shakeTime -= Time.deltaTime;
            if (shakeTime <= 0)
            {
                IsShakeCamera = false;
                shakeTime = shakeTimeLimit;
                cam.transform.position = new Vector3(posBack.x,posBack.y,cam.transform.position.z);
            }
            else
            {
                // Random.value lies between 0 and 1, so the jitter only pushes right and up from
                // the rest pose, by at most XOffset and YOffset; z is left to the push.
                cam.transform.position = new Vector3(posBack.x+XOffset*UnityEngine.Random.value, posBack.y+YOffset*UnityEngine.Random.value, cam.transform.position.z);;
            }
        }
        if (IsMoveCameraZ && moveZTime>0)
        {
            // Dividing by deltaScale slows the countdown: with the default limit of 2, the push
            // out runs 0.5 s at scale 1 and then 1.5 s at scale 3, and the return takes 10 s, or 1
            // s after SetFastBack.
            moveZTime -= Time.deltaTime/deltaScale;
            if (moveZTime <= 0)
            {
                IsMoveCameraZ = false;
                moveZTime = moveTimeLimit;
                cam.transform.position = posBack;
                deltaScale = 1;
                fastBack = false;
            }
            else if(moveZTime > moveTimeLimit/2)
            {
                // Maps moveZTime from 2 down to 1 onto lerp 0 to 1; at moveZTime 1.5, lerp is 0.5,
                // perc is 1 and the pitch is 20 degrees below rest, and it falls back to the rest
                // pitch as lerp reaches 1.
                float lerp = (2 - (moveZTime / moveTimeLimit * 2));

                cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y,
                    Mathf.Lerp(posBack.z,posBack.z+ZOffset, lerp));
                if (lerp < .5f)
                {
                    deltaScale = 1;
                }else
                {
                    deltaScale = 3;
                }
                Vector3 angles = cam.transform.eulerAngles;
                float perc = lerp < .5f ? lerp*2 : (1 - lerp)*2;
                angles.x = Mathf.LerpAngle(eulerAnglesBack.x, eulerAnglesBack.x - 20, perc);
                cam.transform.eulerAngles = angles;
            }
            else
            {
                
                if (fastBack)
                {
                    deltaScale = 1;
                }else
                {
                    deltaScale = 10;
                }
                // Here lerp works out to moveZTime / moveTimeLimit * 2, so z eases from the far
                // point back to rest as the remaining time falls from 1 to 0.
                float lerp = 2-2 * (1-(moveZTime / moveTimeLimit));
                cam.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y,
                    Mathf.Lerp(posBack.z, posBack.z+ZOffset, lerp));
                cam.transform.eulerAngles = eulerAnglesBack;
            }
        }
    }

    public static void SetFastBack()
    {
        if (instance)
        {
            instance.fastBack = true;
        }
    }

    public static void Shake()
    {
        if (instance)
        {
            instance.IsShakeCamera = true;
        }
    }

    public static void RotateLeft()
    {
        if (instance)
        {
            instance.IsRotateCameraLeft = true;
        }
    }

    public static void RotateRight()
    {
        if (instance)
        {
            instance.IsRotateCameraRight = true;
        }
    }

    public static void MoveZ()
    {
        if (instance)
        {
            // Clearing fastBack here means each new push starts with the slow return unless
            // SetFastBack is called while it runs.
            instance.fastBack = false;
            instance.IsMoveCameraZ = true;
        }
    }
}
