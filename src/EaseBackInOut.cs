/*
 * Back in-out with overshoot 1.70158 × 1.525 ≈ 2.595; doubled time splits the curve into halves,
 * each scaled by 0.5.
 */
using UnityEngine;

public class EaseBackInOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        float s = 1.70158f;

        if ((time /= 0.5f) < 1)
            return 0.5f * (time * time * (((s *= (1.525f)) + 1) * time - s));

        return 0.5f * ((time -= 2) * time * (((s *= (1.525f)) + 1) * time + s) + 2);
    }
}
