/*
 * Elastic ease-in with period 0.3 and amplitude 1, so s = 0.3/(2π) × asin(1) = 0.075. Inputs of 0
 * and 1 return exactly; between them, −2^(10(t−1)) × sin((t−1−0.075) × 2π/0.3) oscillates with a
 * growing swing.
 */
using UnityEngine;

public class EaseElasticIn : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        float s = 1.70158f;
        float p = 0f;
        float a = 1f;

        if (time == 0)
            return 0;

        if ((time /= 1) == 1)
            return 1;

        if (p == 0)
            p = .3f;

        if (a < Mathf.Abs(1f))
        {
            a = 1f; s = p / 4;
        }
        else
            s = p / (2 * Mathf.PI) * Mathf.Asin(1f / a);

        return -(a * Mathf.Pow(2, 10 * (time -= 1f)) * Mathf.Sin((time * 1f - s) * (2 * Mathf.PI) / p));
    }
}
