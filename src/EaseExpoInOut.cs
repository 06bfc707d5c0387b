/*
 * Exponential in-out with exact endpoints; doubled time gives 0.5 × 2^(10(t−1)) in the first half
 * and 0.5 × (2 − 2^(−10(t−1))) in the second.
 */
using UnityEngine;

public class EaseExpoInOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        if (time == 0)
            return 0;
        if (time == 1)
            return 1;
        if ((time /= 0.5F) < 1)
            return 0.5f * Mathf.Pow(2, 10 * (time - 1));
        return 0.5f * (-Mathf.Pow(2, -10 * --time) + 2);
    }
}
