/*
 * Declares the same two GameObject getters as IFloatController, without inheriting it.
 */
using UnityEngine;


public interface IFloatManager
{
    GameObject GetBottom();
    GameObject GetFloatGo();
}
