/*
 * Makes this object pulse forever, with ping-pong tweens that scale it to 1.1 and swing alpha
 * between 0.5 and 1 each second.
 */
using UnityEngine;

public class UIArrowPlay : MonoBehaviour {

	private TweenScale ts;
	private TweenAlpha ta;

	// Use this for initialization
	void Start () {
		ts = TweenScale.Begin(gameObject,1f,new Vector3(1.1f,1.1f,1.1f));
		ta = TweenAlpha.Begin(gameObject,1f,0.5f);
		ta.from = 0.5f;
		ta.to= 1.0f;
		ts.style = UITweener.Style.PingPong;
		ta.style = UITweener.Style.PingPong;
	}

}
