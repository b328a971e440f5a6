/*
 * Lazily finds the scene's object of type T and caches it, searching again whenever the cache is
 * null.
 */
using UnityEngine;

public class Singleton<T> : UnityEngine.MonoBehaviour where T:MonoBehaviour {
    private static T _instance;
    public static T Instance
    {
        get {
            if (_instance == null) {
                _instance = UnityEngine.Object.FindObjectOfType(typeof(T)) as T;
            }
            return _instance;
        }
    }

}
