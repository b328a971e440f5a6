/*
 * Holds whether an energy increment message is shown and its text; Create builds instances.
 */
using UnityEngine;

public class EnergyIncrementState  {

    public bool IsShow;

    public string Content = string.Empty;

    public EnergyIncrementState()
    {

    }
    public static EnergyIncrementState Create(bool isShow = false, string content = "")
    {
        return new EnergyIncrementState() { IsShow = isShow, Content = content };
    }
}
