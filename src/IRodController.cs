/*
 * Gives access to the rod's top object and its root object.
 */
using UnityEngine;

public interface IRodController
{
    GameObject GetTop();

    GameObject GetRodRoot();
}
