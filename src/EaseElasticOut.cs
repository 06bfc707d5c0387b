/*
 * Elastic ease-out, 2^(−10t) × sin((t−0.075) × 2π/0.3) + 1, oscillates around 1 with a shrinking
 * swing; inputs of 0 and 1 return exactly.
 */
using UnityEngine;

public class EaseElasticOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        float s = 1.70158f;
        float p = 0f;
        float a = 1f;

        if (time == 0f)
            return 0f;

        if ((time /= 1) == 1f)
            return 1;

        if (p == 0)
            p = .3f;

        if (a < Mathf.Abs(1f))
        {
            a = 1f; s = p / 4;
        }
        else
            s = p / (2 * Mathf.PI) * Mathf.Asin(1f / a);

        return a * Mathf.Pow(2, -10 * time) * Mathf.Sin((time * 1f - s) * (2 * Mathf.PI) / p) + 1;
    }
}
