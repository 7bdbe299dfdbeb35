// Small replacement for the LeanTween library: LeanTween.alpha on an LTRect with the eases that the
// scripts name. The first tween creates a component whose Update moves each alpha over its time,
// then calls the completion.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeOutQuad, easeInCirc }

public class LTRect
{
    public Rect rect;
    public float alpha = 1;

    public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}

public class LTDescr
{
    internal LTRect target;
    internal float from, to, time, passed;
    internal LeanTweenType ease;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }
}

public class LeanTween : MonoBehaviour
{
    static LeanTween instance;
    readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr alpha(LTRect ltRect, float to, float time)
    {
        // A load replaces every object, this one included.
        if (instance == null || !Player.Objects.Contains(instance.gameObject))
            instance = new GameObject("~LeanTween").AddComponent<LeanTween>();
        var tween = new LTDescr { target = ltRect, from = ltRect.alpha, to = to, time = time };
        instance.tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        foreach (var tween in tweens.ToArray())
        {
            tween.passed = Math.Min(tween.passed + Time.deltaTime, tween.time);
            float t = tween.passed / tween.time;
            t = tween.ease == LeanTweenType.easeInCirc ? 1 - MathF.Sqrt(1 - t * t) : t * (2 - t);
            tween.target.alpha = tween.from + (tween.to - tween.from) * t;
            if (tween.passed < tween.time) continue;
            tweens.Remove(tween);
            tween.onComplete?.Invoke();
        }
    }
}
