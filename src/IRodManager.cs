/*
 * Has IRodController's two getters, without inheriting it, plus a settable flying flag.
 */
using UnityEngine;

public interface IRodManager
{
    bool ChangeStateToFlying { get; set; }

    GameObject GetTop();

    GameObject GetRodRoot();
}
