/*
 * Collects the animation and data managers behind their interfaces, so other code reaches them all
 * through one singleton.
 */
using UnityEngine;

public class FishingModuleManager : Singleton<FishingModuleManager>
{
    public IBaitLureManager BaitLureManager
    {
        get;
        private set;
    }

    public IFishManager FishManager
    {
        get;
        private set;
    }

    public ILineManager LineManager
    {
        get;
        private set;
    }

    public IRodManager RodManager
    {
        get;
        private set;
    }

    public ISplashManager SplashManager
    {
        get;
        private set;
    }

    public IFloatManager FloatManager
    {
        get;
        private set;
    }

    public IFishingProcessManager FProcessManager
    {
        get;
        private set;
    }

    public IFishingDataManager FDataManager
    {
        get;
        private set;
    }

    void Awake()
    {
        // The properties stay null until this Awake runs. Each one holds whatever that manager's
        // Instance returned at that moment, so a manager missing from the scene is stored as null.
        BaitLureManager = BaitLureAnimationManager.Instance;
        FishManager = FishAnimationManager.Instance;
        LineManager = LineAnimationManager.Instance;
        RodManager = RodAnimationManager.Instance;
        SplashManager = SplashAnimationManager.Instance;
        FProcessManager = FishingProcessManager.Instance;
        FloatManager = FloatAnimationManager.Instance;
        FDataManager = FishingDataManager.Instance;
    }

}
