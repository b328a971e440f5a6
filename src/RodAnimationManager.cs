using System.Collections;
using UnityEngine;

/// <summary>
/// Swings the rod on WAVINGROD and asks for FLYING once the swing is over.
/// </summary>
public class RodAnimationManager : StateMachineBehaviour<RodAnimationManager>, IRodManager
{
    // retrived by inspector
    public GameObject rodGo;

    private GameObject top;
    private float swingTime = 0.6f;
    private float swingAngle = 40f;

    public bool ChangeStateToFlying { get; set; }

    void Awake()
    {
        StateMachine.Initialize<RodAnimationManager, FState>(this);
    }

    /// <summary>
    /// Leans the rod back by swingAngle about x, throws it as far forward, then puts it back at rest.
    /// </summary>
    IEnumerator WAVINGROD_Enter()
    {
        Quaternion rest = rodGo.transform.localRotation;
        for (float t = 0; t < swingTime; t += Time.deltaTime)
        {
            rodGo.transform.localRotation = rest * Quaternion.Euler(-swingAngle * Mathf.Sin(t / swingTime * 2 * Mathf.PI), 0, 0);
            yield return null;
        }
        rodGo.transform.localRotation = rest;
        ChangeStateToFlying = true;
    }

    /// <summary>
    /// Cached after the first lookup of the child named "Top".
    /// </summary>
    public GameObject GetTop()
    {
        if (top == null)
        {
            top = rodGo.FindChild("Top");
        }
        return top;
    }

    public GameObject GetRodRoot()
    {
        return rodGo;
    }
}
