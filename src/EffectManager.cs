/*
 * Plays pooled particle effects and keeps one bubble object attached to each target object. Feed
 * and the firework methods reuse a pooled effect fetched with Peek. Bubbles are taken with Pop,
 * recorded in a dictionary keyed by their target, and handed back together by ReleaseBubble. Awake
 * publishes the static Instance.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class EffectManager : MonoBehaviour
{
    private static EffectManager instance = null;
    public static EffectManager Instance { get { return instance; } }
    private TweenTransitionForCamera tweenTransitionForCamera;
    Dictionary<GameObject, GameObject> bubbles = new Dictionary<GameObject, GameObject>();

    void Awake()
    {
        // Awake then disables the TweenTransitionForCamera on this same object, so that component
        // must be present or Awake throws.
        tweenTransitionForCamera = gameObject.GetComponent<TweenTransitionForCamera>();
        instance = this;
        tweenTransitionForCamera.enabled = false;
    }

    public void Feed(GameObject fish)
    {
        GameObject go = GameObjectPool.Instance.Peek(App.EFFECT_FEED);
        go.FindChildFirstLevel("Plus").GetComponent<ParticleSystem>().Play();
        go.FindChildFirstLevel("Feed").GetComponent<ParticleSystem>().Play();
        go.FindChildFirstLevel("Circle").GetComponent<ParticleSystem>().Play();
    }

    public void StopPlayFireworks()
    {
        GameObject go = GameObjectPool.Instance.Peek(App.EFFECT_FIREWORK3);
        go.Hide();
        go.GetComponentsInChildren<ParticleEmitter>().ToList().ForEach(e =>
        {
            e.emit = false;
        });
    }

    public void PlayFireworks()
    {
        GameObject go = GameObjectPool.Instance.Peek(App.EFFECT_FIREWORK3);
        // Emit() releases one burst per child legacy emitter, and the fireworks sound follows
        // through SoundManager, which skips it when effects are muted.
        go.GetComponentsInChildren<ParticleEmitter>().ToList().ForEach(e =>
        {
            e.Emit();
        });

        SoundManager.Instance.PlayFireWorks();
    }

    public void InsertBubble(GameObject go)
    {
        // A target that already holds a bubble gets no second one; only the layer is reapplied,
        // recursively through NGUITools.SetLayer.
        if (bubbles.ContainsKey(go))
        {
            NGUITools.SetLayer(bubbles[go],LayerMask.NameToLayer(App.MASK_LAYER_EFFECT));
            return ;
        }
        GameObject bubble = GameObjectPool.Instance.Pop(App.Bubble_Path);
        bubble.transform.parent = go.transform;
        bubble.transform.localScale = Vector3.one;
        bubble.transform.localPosition = Vector3.zero;
        NGUITools.SetLayer(bubble,LayerMask.NameToLayer(App.MASK_LAYER_EFFECT));
        bubbles.Add(go,bubble);
    }

    public void ReleaseBubble()
    {
        // Every recorded bubble goes back to the pool in one call, and clearing the dictionary
        // lets the next InsertBubble on any target attach a fresh one.
        GameObjectPool.Instance.Push(App.Bubble_Path, bubbles.Select(e => e.Value).ToList());
        bubbles.Clear();
    }
}
