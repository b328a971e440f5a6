/*
 * Contract that returns the fish's GameObject through GetFishGo.
 */
using UnityEngine;

public interface IFishController
{
    GameObject GetFishGo();
}
