/*
 * Keeps the most recently awakened LoadingManager in a static field, exposed as Instance.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour {

    static LoadingManager instance;

    public static LoadingManager Instance { get { return instance; } }
    void Awake()
    {
        instance = this;
    }
}
