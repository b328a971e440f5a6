/*
 * Exposes a settable finish-state flag and access to the fish GameObject.
 */
using UnityEngine;


public interface IFishManager
{
    bool ChangeStateToFinish { get; set; }

    GameObject GetFishGo();
}
