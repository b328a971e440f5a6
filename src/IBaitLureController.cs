/*
 * Contract exposing two GameObjects, a top and a handler.
 */
using UnityEngine;

public interface IBaitLureController
{
    GameObject GetTop();
    GameObject GetHandler();
}
