/*
 * Keeps the most recently awakened TutorialManager in a static field, exposed as Instance.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {

    static TutorialManager instance;

    public static TutorialManager Instance { get { return instance; } }
    void Awake()
    {
        instance = this;
    }
}
