// Stand-in for the LeanTween tweening library, written from the game's callers: each tween moves
// its value from the start to the end over its time on the engine clock, then calls back. A hidden
// runner object ("~LeanTween", kept across scene loads) advances the tweens in its Update.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear,
    easeInOutQuad,
    easeInBounce,
}

/// <summary>Stand-in: one running tween; the setters return it so that calls chain.</summary>
public class LTDescr
{
    internal GameObject target;
    internal float startTime;
    internal float delay;
    internal float time;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Action begin;
    internal Action<float> apply;
    internal Action onComplete;
    internal bool started;

    public int id { get; internal set; }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }
}

/// <summary>Stand-in: starts and cancels tweens.</summary>
public static class LeanTween
{
    private static int lastId;

    /// <summary>Moves the object's world position to the given point.</summary>
    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        var tween = Create(gameObject, time);
        Vector3 from = default;
        tween.begin = () => from = gameObject.transform.position;
        tween.apply = t => gameObject.transform.position = t >= 1f ? to : from + (to - from) * t;
        return tween;
    }

    /// <summary>Moves the object's local x to the given value.</summary>
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        var tween = Create(gameObject, time);
        float from = 0f;
        tween.begin = () => from = gameObject.transform.localPosition.x;
        tween.apply = t =>
        {
            Vector3 p = gameObject.transform.localPosition;
            gameObject.transform.localPosition = new Vector3(Lerp(from, to, t), p.y, p.z);
        };
        return tween;
    }

    /// <summary>Calls callOnUpdate with a value going from from to to.</summary>
    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        var tween = Create(gameObject, time);
        tween.begin = () => { };
        tween.apply = t => callOnUpdate(Lerp(from, to, t));
        return tween;
    }

    /// <summary>Stops the tween with this id, without calling it back.</summary>
    public static void cancel(int uniqueId) => Runner().Cancel(uniqueId);

    private static LTDescr Create(GameObject gameObject, float time)
    {
        var tween = new LTDescr { id = ++lastId, target = gameObject, time = time, startTime = Time.time };
        Runner().Add(tween);
        return tween;
    }

    /// <summary>The live runner; a new one after the engine has been reset or the runner destroyed.</summary>
    private static LeanTweenRunner Runner()
    {
        var runner = UnityEngine.Object.FindObjectOfType<LeanTweenRunner>();
        if (runner == null)
        {
            var go = new GameObject("~LeanTween");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTweenRunner>();
        }
        return runner;
    }

    private static float Lerp(float a, float b, float t) => t >= 1f ? b : a + (b - a) * t;

    internal static float Ease(LeanTweenType ease, float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeInOutQuad:
                return t < 0.5f ? 2f * t * t : 1f - (-2f * t + 2f) * (-2f * t + 2f) / 2f;
            case LeanTweenType.easeInBounce:
                return 1f - BounceOut(1f - t);
            default:
                return t;
        }
    }

    private static float BounceOut(float t)
    {
        const float n = 7.5625f;
        const float d = 2.75f;
        if (t < 1f / d) return n * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}

/// <summary>Stand-in only: the hidden component that advances the tweens each frame.</summary>
public class LeanTweenRunner : MonoBehaviour
{
    private readonly List<LTDescr> tweens = new List<LTDescr>();

    internal void Add(LTDescr tween) => tweens.Add(tween);

    internal void Cancel(int id) => tweens.RemoveAll(t => t.id == id);

    /// <summary>Stand-in only: how many tweens are running.</summary>
    public int Count => tweens.Count;

    private void Update()
    {
        foreach (var tween in tweens.ToArray())
        {
            if (!tweens.Contains(tween)) continue;
            // A tween on a destroyed object ends without calling back.
            if (tween.target == null)
            {
                tweens.Remove(tween);
                continue;
            }
            float elapsed = Time.time - tween.startTime - tween.delay;
            if (elapsed < 0f) continue;
            if (!tween.started)
            {
                tween.started = true;
                tween.begin();
            }
            float ratio = tween.time <= 0f ? 1f : Mathf.Clamp01(elapsed / tween.time);
            tween.apply(ratio >= 1f ? 1f : LeanTween.Ease(tween.ease, ratio));
            if (ratio >= 1f)
            {
                tweens.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }
}
