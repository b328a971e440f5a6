/*
 * Raises the one-shot state requests of the fishing flow: Start requests INIT, ChangeToIdle
 * requests IDLE, entering IDLE requests rod waving, and entering WAITING requests BAITED after one
 * second.
 */
using UnityEngine;
using System.Collections;

public class FishingProcessManager : StateMachineBehaviour<FishingProcessManager>, IFishingProcessManager {

    #region IFishingProcessManager implementation

    public bool ChangeStateToInit {
        get;
        set;
    }

    public bool ChangeStateToIdle {
        get;
        set;
    }

    public bool ChangeStateToWavingRod {
        get;
        set;
    }

    public bool ChangeStateToBaited {
        get;
        set;
    }
    #endregion

    void Awake()
    {
        StateMachine.Initialize<FishingProcessManager, FState>(this);
    }

    void Start()
    {
        ChangeStateToInit = true;
    }



    [ContextMenu("ChangeToIdle")]
    public void ChangeToIdle()
    {
        this.ChangeStateToIdle = true;
    }

    void IDLE_Enter()
    {
        this.ChangeStateToWavingRod = true;
    }

    IEnumerator WAITING_Enter()
    {
        // WaitForSeconds counts scaled time, so a buy dialog that sets Time.timeScale to 0 holds
        // back the BAITED request.
        yield return new WaitForSeconds(1f);
        ShakeCamera.SetFastBack();
        ChangeStateToBaited = true;
    }

}
