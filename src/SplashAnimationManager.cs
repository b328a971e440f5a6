/*
 * Moves pooled water effects around the bait and fish as the fishing state changes. getSplash
 * fetches an effect only into an empty field, and recover pushes it back under WaterSplashs/ and
 * empties the field, so both can be called repeatedly. WAITING places the ripple and an in-water
 * burst at the float. BAITED swaps those for a splash that tracks the fish, and CATCH starts spray
 * that follows the fish out of the water.
 */
using UnityEngine;

public class SplashAnimationManager : StateMachineBehaviour<SplashAnimationManager>, ISplashManager {

    private const string Water_Splash_0 = "waterSplash0";
    private const string Water_OutWater = "outWater";
    private const string Water_OutWaterOnce = "outWaterOnce";
    private const string Water_InWater = "inWater";
    private const string Water_Ripple = "ripple";

    private GameObject splash0;
    private GameObject outWaterOnce;
    private GameObject inWater;
    private GameObject ripple;
    private GameObject outWater;

    public void Awake()
    {
        StateMachine.Initialize<SplashAnimationManager, FState>(this);
    }

    void CATCH_Enter()
    {
        // The BAITED splash is returned before the catch spray starts.
        recover(Water_Splash_0, ref splash0);
        getSplash(Water_OutWater, ref outWater);
        outWater.particleEmitter.emit = true;
        getSplash(Water_OutWaterOnce, ref outWaterOnce);
        // The one-shot spray is emitted once at a fixed point rather than at the fish.
        outWaterOnce.transform.position = new Vector3(-0.5f, 0, 0);
        outWaterOnce.particleEmitter.Emit();
    }

    void WAITING_Enter()
    {
        getSplash(Water_InWater, ref inWater);
        getSplash(Water_Ripple, ref ripple);
        // ChangeState calls the float machine before this one, so if entry handlers run during
        // that call, the float is already at its WAITING spot.
        Vector3 tp = StateMachineBehaviour<FloatAnimationManager>.Instance.GetFloatGo().transform.position;
        tp.y = 0.13f;
        tp.z -= 1.12f;
        ripple.transform.position = tp;
        inWater.transform.position = tp;
        inWater.GetComponent<ParticleEmitter>().Emit();
    }

    void BAITED_Enter()
    {
        recover(Water_Ripple, ref ripple);
        recover(Water_InWater, ref inWater);
    }

    void BAITED_Update()
    {
        if (StateMachineBehaviour<FishAnimationManager>.Instance.GetFishGo() != null)
        {
            getSplash(Water_Splash_0, ref splash0);
            Vector3 tp = StateMachineBehaviour<FishAnimationManager>.Instance.GetFishGo().transform.position;
            tp.y = 0;
            splash0.transform.position = tp;
        }
    }

    void CATCH_Update()
    {
        if (outWater != null)
        {
            if (StateMachineBehaviour<FishAnimationManager>.Instance.GetFishGo() != null)
            {
                // Until the fish rises to y 3.5 the spray follows it; from there emission stops
                // and the spray stays where it was.
                if (StateMachineBehaviour<FishAnimationManager>.Instance.GetFishGo().transform.position.y < 3.5f)
                {
                    outWater.transform.position = StateMachineBehaviour<FishAnimationManager>.Instance.GetFishGo().transform.position;
                }
                else
                {
                    outWater.particleEmitter.emit = false;
                }
            }
        }
    }

    void WAITING_Update()
    {
        if (ripple != null && StateMachineBehaviour<FloatAnimationManager>.Instance.GetFloatGo() != null)
        {
            Vector3 tp = StateMachineBehaviour<FloatAnimationManager>.Instance.GetFloatGo().transform.position;
            // Later frames keep the ripple on the water at y 0, not at the 0.13 used on entry.
            tp.y = 0;
            ripple.transform.position = tp;
        }
    }

    void recover(string name, ref GameObject go)
    {
        if (go == null)
        {
            return;
        }
        GameObjectPool.Instance.Push("WaterSplashs/" + name, go);
        go = null;
    }

    void getSplash(string name, ref GameObject go)
    {
        if (go == null)
        {
            go = GameObjectPool.Peek3DGameObject("WaterSplashs",name);
        }
    }

    void INIT_Enter()
    {
        getSplash(Water_InWater, ref inWater);
        getSplash(Water_Ripple, ref ripple);
        getSplash(Water_Splash_0, ref splash0);
        getSplash(Water_OutWater, ref outWater);
        getSplash(Water_OutWaterOnce, ref outWaterOnce);

        // Every effect is fetched and returned at once, leaving all five fields null when INIT
        // ends.
        recover(Water_InWater, ref inWater);
        recover(Water_Ripple, ref ripple);
        recover(Water_Splash_0, ref splash0);
        recover(Water_OutWater, ref outWater);
        recover(Water_OutWaterOnce, ref outWaterOnce);
    }
}
