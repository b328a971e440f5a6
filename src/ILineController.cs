/*
 * Redraws a line through three objects, toggles straightening, shows or hides it.
 */
using UnityEngine;

public interface ILineController
{
    void Refresh(GameObject sp, GameObject ept, GameObject epb);
    void SetStraighted(bool v = true);
    void HideLine();
    void ShowLine();
}
