/*
 * Registers this component with a state machine keyed by FState when it awakes.
 */
using UnityEngine;

public class FishingUIAnimationManager : StateMachineBehaviour<FishingUIAnimationManager> {

	public void Awake()
	{
        StateMachine.Initialize<FishingUIAnimationManager, FState>(this);
	}
}
