/*
 * 2^(10(t−1)), forced to exactly 0 at t = 0; t = 0.5 gives 0.03125.
 */
using UnityEngine;

public class EaseExpoIn : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return (time == 0) ? 0.0f : 1 * Mathf.Pow(2, 10 * (time / 1f - 1));
    }
}
