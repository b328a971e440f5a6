/*
 * Declares the same four members as ILineController, without inheriting it.
 */
using UnityEngine;

public interface ILineManager
{
    void Refresh(GameObject sp, GameObject ept, GameObject epb);
    void SetStraighted(bool v = true);
    void HideLine();
    void ShowLine();
}
