/*
 * Back ease-out, 1 + (t−1)²(2.70158(t−1) + 1.70158), overshooting to about 1.046 at t = 0.8.
 */
using UnityEngine;

public class EaseBackOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        float s = 1.70158f;

        float c = 1f;
        return c * ((time = time / 1f - 1) * time * ((s + 1f) * time + s) + 1f);
    }
}
