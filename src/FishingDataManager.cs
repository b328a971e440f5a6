/*
 * Holds the fight values. IDLE resets them, and BAITED, after a one second pause, lowers Distance
 * by 0.1 and FishStrengthRate by 0.01 each frame, with the strength clamped at 0.
 */
using System.Collections;
using UnityEngine;

public class FishingDataManager : StateMachineBehaviour<FishingDataManager>, IFishingDataManager
{
    public bool ChangeStateToCatch { get; set; }
    public float Distance { get; private set; }
    public float FishStrengthRate { get; private set; }
    public float InitDistance { get; private set; }

    public void Awake()
    {
        StateMachine.Initialize<FishingDataManager, FState>(this);
    }

    void IDLE_Enter()
    {
        FishStrengthRate = 1;
        Distance = 20;
        InitDistance = 20;
    }

    IEnumerator BAITED_Enter()
    {
        // 延迟一段时间。
        yield return new WaitForSeconds(1);
        while (true)
        {
            Distance -= 0.1f;
            FishStrengthRate -= 0.01f;
            if (FishStrengthRate < 0)
            {
                FishStrengthRate = 0;
            }

            // Starting from 20, Distance falls below 10 after about 100 frames, and then the catch
            // flag is raised.
            if (Distance < 10)
            {
                break;
            }
            yield return null;
        }
        ChangeStateToCatch = true;

    }

}
