/*
 * Turns one-shot request flags on the fishing managers into state changes. Each frame, Update
 * checks the flags in a fixed priority from INIT through FINISH, clears the first one it finds set
 * and broadcasts that state. Returning right after means at most one transition per frame, and any
 * other set flag waits for a later frame. ChangeState passes the same FState to eight state
 * machines in a fixed order.
 */
using UnityEngine;

public class FishingStateManager : MonoBehaviour {

    void Awake()
    {
    }

    void Update()
    {
        if (Singleton<FishingModuleManager>.Instance.FProcessManager.ChangeStateToInit)
        {
            // The flag is cleared before the change, so a request is acted on once and a handler
            // may raise a new one while ChangeState runs.
            Singleton<FishingModuleManager>.Instance.FProcessManager.ChangeStateToInit = false;
            ChangeState(FState.INIT);
            return;
        }

        if (Singleton<FishingModuleManager>.Instance.FProcessManager.ChangeStateToIdle)
        {
            Singleton<FishingModuleManager>.Instance.FProcessManager.ChangeStateToIdle = false;
            ChangeState(FState.IDLE);
            return;
        }

        if (Singleton<FishingModuleManager>.Instance.FProcessManager.ChangeStateToWavingRod)
        {
            Singleton<FishingModuleManager>.Instance.FProcessManager.ChangeStateToWavingRod = false;
            ChangeState(FState.WAVINGROD);
            return;
        }

        if (Singleton<FishingModuleManager>.Instance.RodManager.ChangeStateToFlying)
        {
            Singleton<FishingModuleManager>.Instance.RodManager.ChangeStateToFlying = false;
            ChangeState(FState.FLYING);
            return;
        }

        if (Singleton<FishingModuleManager>.Instance.BaitLureManager.ChangeStateToWaiting)
        {
            Singleton<FishingModuleManager>.Instance.BaitLureManager.ChangeStateToWaiting = false;
            ChangeState(FState.WAITING);
            return;
        }

        if (Singleton<FishingModuleManager>.Instance.FProcessManager.ChangeStateToBaited)
        {
            Singleton<FishingModuleManager>.Instance.FProcessManager.ChangeStateToBaited = false;
            ChangeState(FState.BAITED);
            return;
        }

        if (Singleton<FishingModuleManager>.Instance.FDataManager.ChangeStateToCatch)
        {
            Singleton<FishingModuleManager>.Instance.FDataManager.ChangeStateToCatch = false;
            ChangeState(FState.CATCH);
            return;
        }
        
        if (Singleton<FishingModuleManager>.Instance.FishManager.ChangeStateToFinish)
        {
            Singleton<FishingModuleManager>.Instance.FishManager.ChangeStateToFinish = false;
            ChangeState(FState.FINISH);
            return;
        }
    }

    /// <summary>
    /// The float machine is reached before the splash machine, so if entry handlers run inside
    /// ChangeState, splash handlers that read the float's position see it after the float has
    /// handled the same state.
    /// </summary>
    public void ChangeState(FState state)
    {
        StateMachineBehaviour<FishingProcessManager>.Instance.StateMachine.ChangeState(state);
        StateMachineBehaviour<RodAnimationManager>.Instance.StateMachine.ChangeState(state);
        StateMachineBehaviour<BaitLureAnimationManager>.Instance.StateMachine.ChangeState(state);
        StateMachineBehaviour<LineAnimationManager>.Instance.StateMachine.ChangeState(state);
        StateMachineBehaviour<FloatAnimationManager>.Instance.StateMachine.ChangeState(state);
        StateMachineBehaviour<FishAnimationManager>.Instance.StateMachine.ChangeState(state);
        StateMachineBehaviour<SplashAnimationManager>.Instance.StateMachine.ChangeState(state);
        StateMachineBehaviour<FishingDataManager>.Instance.StateMachine.ChangeState(state);
    }
}
