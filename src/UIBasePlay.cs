/*
 * Base behaviour for a UI panel's open and close animation that drives its child UIBaseItemPlay
 * items. Awake caches the children marked playOnOpen into an immediate list and a delayed list
 * sorted by order. When forward play ends, the dispatcher re-enables the stacked holders and the
 * cached items play; a reverse finish only re-enables them.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;
using System.Linq;
using DalteRex;

public abstract partial class UIBasePlay : MonoBehaviour {
	// 是否反向播放動畫
	public bool Reverse { 
		get {
			return reverse;
		}
		set { 
			reverse = value;
		}
	}

	// 是否為對話元件
	public bool IsDialog { 
		get {
			return isDialog;
		}
		set { 
			isDialog = value;
		}
	}

	// 播放方向
	protected bool forward = true;

	public void SetUri(string uri){
		Uri = uri;
	}

	/// <summary>
	/// Runs once, so children added after Awake are in neither list.
	/// </summary>
	void Awake(){
		// 初始化不需要延遲的元件
		uIBaseItemPlays = gameObject.GetComponentsInChildren<UIBaseItemPlay>().ToList().Where(e => 
			!e.delay && e.playOnOpen
			).ToList();

		// 初始化需要延遲的元件
		delays = gameObject.GetComponentsInChildren<UIBaseItemPlay>().Where(e => 
		                                     e.delay && e.playOnOpen
		                                     ).OrderBy(e => e.order).ToList();
	}

	/// <summary>
	/// Raises the play forward finsh callback event.
	/// </summary>
	protected virtual void OnPlayForwardFinshCallback(){
	    UIDispatcher.Instance.EnableUIHoldersInStackByMask();
	    PlayItemPlays();
	}

	/// <summary>
	/// Raises the play reverse finish callback event.
	/// </summary>
	protected virtual void OnPlayReverseFinishCallback(){
	    UIDispatcher.Instance.EnableUIHoldersInStackByMask();
	}

    /// <summary>
    /// 初始化所有子動畫元件
    /// </summary>
	public void InitItemPlays(){
		// 初始子動畫
		gameObject.GetComponentsInChildren<UIBaseItemPlay>().ToList().ForEach(e => {
			e.Init();
        });
	}

    /// <summary>
    /// 播放所有子動畫元件
    /// </summary>
	public void PlayItemPlays(){
		// 播放不延遲的子動畫
		if(uIBaseItemPlays.Count > 0){
			Observable.Return(0).DelayFrame(2).ObserveOnSceneThread().Subscribe(e => {
				uIBaseItemPlays.ForEach(x => {
					x.Play();
				});
			});
		}
            
		// 播放延時播放的子動畫
		if(delays.Count > 0){
			// Zipping with a 50 ms interval paces the delayed items: with three of them, they play
			// at about 50, 100 and 150 ms, in order.
			Observable.Interval(TimeSpan.FromMilliseconds(50)).Take(delays.Count()).Zip(delays.ToObservable(), (x, y) => y)
				.ObserveOnSceneThread().Subscribe(e => {
					e.Play();
			});
		}
	}
}
