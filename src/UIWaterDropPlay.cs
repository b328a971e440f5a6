/*
 * Turns on a refraction effect on this object and hides the camera holder manager, then fades the
 * effect out and shows the holder again.
 */
using System;
using System.Linq;
using DalteRex;
using UnityEngine;
using UniRx;

#pragma warning disable 219

public class UIWaterDropPlay : MonoBehaviour {
	private ImageRefractionEffect imageRefractionEffect;


	// Use this for initialization
	void Start () {

		imageRefractionEffect = gameObject.GetComponent<ImageRefractionEffect>();
		imageRefractionEffect.enabled = false;
	}

	public void Play(){
		imageRefractionEffect.enabled = true;
		imageRefractionEffect.Factor = 1.0f;
		UICameraHolderManager.Instance.gameObject.Hide ();
	}

	public void Finish(){
		// open 可以修改patern但暂时简单用下
		Observable.Interval (TimeSpan.FromMilliseconds (10), Scheduler.MainThread).Take (10).Subscribe (e => {
			// e runs from 0 to 9, so Factor steps 1, 0.9 … 0.1 every 10 ms before the completion
			// handler disables the effect.
			imageRefractionEffect.Factor = 1 - e / 10f;
		}, () => {
			imageRefractionEffect.enabled = false;
			UICameraHolderManager.Instance.gameObject.Show();
		});
	}
}
