// Stand-in for the LeanTween plug-in: value tweens, run by the engine stand-in's player loop.
using System;
using UnityEngine;

public class LTDescr
{
    internal Action<float> onUpdate;
    public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }
}

public static class LeanTween
{
    /// <summary>Passes a value from from to to, linearly over time seconds, to the update callback each frame.</summary>
    public static LTDescr value(float from, float to, float time)
    {
        var descr = new LTDescr();
        float elapsed = 0;
        Host.tickers.Add(dt =>
        {
            elapsed = Math.Min(elapsed + dt, time);
            descr.onUpdate?.Invoke(from + (to - from) * (time > 0 ? elapsed / time : 1f));
            return elapsed < time;
        });
        return descr;
    }
}
