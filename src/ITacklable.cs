/*
 * Reports equipped status; Equip<T> accepts only types that implement ITacklable.
 */
using UnityEngine;
using ActiveStore;


public interface ITacklable
{
    bool Equipped();

    void Equip<T>() where T : ITacklable;
}
