/*
 * Registers this behaviour with the state machine on Awake and defines no state handlers.
 */
using UnityEngine;

public class CastAnimationManager : StateMachineBehaviour<CastAnimationManager> {
    public void Awake()
    {
        StateMachine.Initialize<CastAnimationManager, FState>(this);
    }
}
