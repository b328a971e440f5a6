/*
 * Declares four settable flags, each requesting a switch to one named state.
 */
using UnityEngine;


public interface IFishingProcessManager
{
    bool ChangeStateToInit { get; set; }

    bool ChangeStateToIdle { get; set; }

    bool ChangeStateToWavingRod { get; set; }

    bool ChangeStateToBaited { get; set; }
}
