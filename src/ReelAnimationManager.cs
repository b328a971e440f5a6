/*
 * Sets up this component's FState-keyed state machine as soon as it awakes.
 */
using UnityEngine;

public class ReelAnimationManager : StateMachineBehaviour<ReelAnimationManager> {

    public void Awake()
    {
        StateMachine.Initialize<ReelAnimationManager, FState>(this);
    }
}
