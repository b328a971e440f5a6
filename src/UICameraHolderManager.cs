/*
 * Keeps one scene-wide reference to the object holding the UI camera rig and exposes its child
 * cameras so other scripts can reach them. Awake publishes the instance and Start resolves the
 * children by name, so the properties are null before Start has run and callers must not read them
 * from another object's Awake.
 */
using UnityEngine;
	
/// <summary>
/// UI脚本：
/// 存储CameraForUI的gameObject，使其可以被脚本访问到
/// </summary>
public class UICameraHolderManager : MonoBehaviour
{
    /// <summary>
    /// Overwritten by each Awake and never reset, so the last instance to wake is the one returned.
    /// </summary>
    static UICameraHolderManager instance;
	
	//UICamera对象
	GameObject mUICamera1;  				//返回Lobby UI(onBack) 或者 Lobby右下菜单消息层的 camera
	GameObject mUICamera2;					//用来控制其他uiCamera的显示逻辑，都关闭时，其他层都由该camera控制
	GameObject mUICamera3;					//Mask层，非全屏时有一个mask遮罩。不多的界面显示时 比UI2层高
	GameObject mUICamera4;					//Tick遮罩层，界面显示时 比UI2层高
	GameObject mUICamera5;					//Icon层，用于显示用户状态
	
	//其他的UI对象中唯一的3D摄像头-用于显示装备模型
	GameObject mCameraFor3D1;               //背景特效
	GameObject mCameraFor3D2;				//前景特效
    GameObject mCameraFor3D3;
    GameObject mCameraFor3D4;
    GameObject mCameraFor3D5;
	
	//动画使用的UICamera
	GameObject mUICameraAnimation;			//负责播放动画，如鱼的入场动画

    GameObject mUICameraEffect;             //与UI2重合，专门显示特效动画

	public static UICameraHolderManager Instance {
		get {
			return instance;
		}
	}
	

	void Awake() {
		instance = this;
	}
	
	void Start ()
	{
		//初始化GameObject
		mUICameraAnimation = gameObject.FindChildFirstLevel ("UICameraAnimation");
		// UI, animation and effect cameras use FindChildFirstLevel while the 3D cameras use
		// FindChild, so their placement in the hierarchy is looked up differently.
		mUICameraEffect = gameObject.FindChildFirstLevel ("UICameraEffect");
		mUICamera1 = gameObject.FindChildFirstLevel ("UICamera1");
		mUICamera2 = gameObject.FindChildFirstLevel ("UICamera2");
		mUICamera3 = gameObject.FindChildFirstLevel ("UICamera3");
		mUICamera4 = gameObject.FindChildFirstLevel ("UICamera4");
	    mUICamera5 = gameObject.FindChildFirstLevel("UICamera5");
		mCameraFor3D1 = gameObject.FindChild ("CameraFor3D1");
		mCameraFor3D2 = gameObject.FindChild ("CameraFor3D2");
        mCameraFor3D3 = gameObject.FindChild("CameraFor3D3");
        mCameraFor3D4 = gameObject.FindChild("CameraFor3D4");
        mCameraFor3D5 = gameObject.FindChild("CameraFor3D5");
        mUICameraAnimation = gameObject.FindChildFirstLevel("UICameraAnimation");
        mUICameraEffect = gameObject.FindChildFirstLevel("UICameraEffect");
	}

    /// <summary>
    /// Read-only views of the cached children; none of them is refreshed after Start.
    /// </summary>
    public GameObject UICamera1 { get { return mUICamera1; } }
    public GameObject UICamera2 { get { return mUICamera2; } }
    public GameObject UICamera3 { get { return mUICamera3; } }
    public GameObject UICamera4 { get { return mUICamera4; } }
    public GameObject UICamera5 { get { return mUICamera5; } }
    public GameObject CameraFor3D1 { get { return mCameraFor3D1; } }
    public GameObject CameraFor3D2 { get { return mCameraFor3D2; } }
    public GameObject CameraFor3D3 { get { return mCameraFor3D3; } }
    public GameObject CameraFor3D4 { get { return mCameraFor3D4; } }
    public GameObject CameraFor3D5 { get { return mCameraFor3D5; } }
}
