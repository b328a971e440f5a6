using System.Collections.Generic;
using UnityEngine;
using DalteRex;

/// <summary>
/// The other half of UIBasePlay: the state the subclasses share and the entry points the
/// dispatcher calls. The finish callbacks report back to UIDispatcher.
/// </summary>
public abstract partial class UIBasePlay : MonoBehaviour {
	bool reverse;

	bool isDialog;

	protected string Uri;

	List<UIBaseItemPlay> uIBaseItemPlays;

	List<UIBaseItemPlay> delays;

	public abstract void DoPlayForward ();

	public abstract void DoPlayReverse ();

	protected abstract UITweener GetRunTween ();

	protected void pfCallback () {
		OnPlayForwardFinshCallback ();
		UIDispatcher.Instance.OnPlayForwardFinished (Uri);
	}

	protected void prCallback () {
		OnPlayReverseFinishCallback ();
		UIDispatcher.Instance.OnPlayReverseFinished (Uri);
	}

	/// <summary>
	/// Without a tween the open finishes at once, and its callbacks still run.
	/// </summary>
	public void PlayForward (bool noTween) {
		forward = true;
		InitItemPlays ();
		if (noTween) {
			pfCallback ();
			return;
		}
		DoPlayForward ();
		UITweener tween = GetRunTween ();
		if (tween != null) {
			tween.SetOnFinished (new EventDelegate.Callback (pfCallback));
		}
	}

	public void PlayReverse (bool noTween) {
		forward = false;
		if (noTween) {
			prCallback ();
			return;
		}
		DoPlayReverse ();
		UITweener tween = GetRunTween ();
		if (tween != null) {
			tween.SetOnFinished (new EventDelegate.Callback (prCallback));
		}
	}
}
