/*
 * Plain data holder for a reel rush count with trigger and finish flags; the default constructor
 * starts the count at zero.
 */
using UnityEngine;

public class ReelRushEvent
{
    public int reelRushNum;
    public bool Trigger;
    public bool Finish;

    public ReelRushEvent()
    {
        reelRushNum = 0;
    }

    public ReelRushEvent(int reelRushNum,bool Trigger, bool Finish = false)
    {
        this.reelRushNum = reelRushNum;
        this.Trigger = Trigger;
        this.Finish = Finish;
    }
}
