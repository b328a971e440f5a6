/*
 * Same top and handler accessors, plus a settable ChangeStateToWaiting flag.
 */
using UnityEngine;

public interface IBaitLureManager
{
    bool ChangeStateToWaiting { get; set; }
    GameObject GetTop();
    GameObject GetHandler();
}
