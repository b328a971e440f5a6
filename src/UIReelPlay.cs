/*
 * Shows and hides a pooled effect at this object's position.
 */
using UnityEngine;

public class UIReelPlay : MonoBehaviour {

    static string PATH = "Effects/Thunder";

    GameObject effect;


    /// <summary>
    /// 是否已经开始
    /// </summary>
    bool started = false;

    void Start()
    {
        // The guard lets Play, OnDisable and Finish call Start first, so the effect is fetched
        // exactly once whichever of them runs first.
        if (started)
        {
            return;
        }
        started = true;
        effect = GameObjectPool.Instance.Peek(PATH);
        effect.Hide();
    }

    public void Play()
    {
        Start();
        effect.transform.position = gameObject.transform.position;
        effect.Show();
    }

    void OnDisable()
    {
        Start();
        effect.Hide();
    }

    public void Finish()
    {
        Start();
        effect.Hide();
    }
}
