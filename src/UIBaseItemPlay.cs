using UnityEngine;

public abstract class UIBaseItemPlay : MonoBehaviour
{
	/// <summary>
	/// 延迟还是直接播放
	/// </summary>
	public bool delay = true;

	/// <summary>
	/// 打开界面就开始播放动画效果
	/// </summary>
	public bool playOnOpen = true;

	/// <summary>
	/// 动画效果优先级
	/// </summary>
	public int order;


	/// <summary>
	/// 播放状态
	/// </summary>
	public virtual bool Running ()
	{
		// Base items report not running; only a subclass that overrides this can report being
		// busy.
		return false;
	}

	/// <summary>
	/// 界面预设动画播放前的状态
	/// </summary>
	public abstract void Init ();

	/// <summary>
	/// 播放界面预设动画
	/// </summary>
	/// <param name="reverse">如果为真的话播放可逆风格</param>
	public abstract void Play (bool reverse = false);

	/// <summary>
	/// 动画播放接受
	/// </summary>
	public abstract void Finish ();
}
