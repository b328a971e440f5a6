/*
 * Gives access to the float's GameObject and its bottom object.
 */
using UnityEngine;

public interface IFloatController
{
    GameObject GetBottom();

    GameObject GetFloatGo();
}
