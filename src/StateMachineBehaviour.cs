using UnityEngine;

/// <summary>
/// A scene component whose FState handlers are driven by its StateMachine.
/// </summary>
public class StateMachineBehaviour<T> : MonoBehaviour where T : StateMachineBehaviour<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = UnityEngine.Object.FindObjectOfType(typeof(T)) as T;
            }
            return instance;
        }
    }

    public StateMachine StateMachine { get; internal set; }
}
