/*
 * Exposes the last component to run Awake as a static instance, null before any Awake.
 */
using UniRx;
using UnityEngine;

public class FishLightManager : MonoBehaviour {
    static FishLightManager instance;
    public FishLightManager() {
    }
    public static FishLightManager Instance {
        get { return FishLightManager.instance; }
    }
    void Awake() {
        FishLightManager.instance = this;
    }
}
