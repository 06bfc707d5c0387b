/*
 * Elastic in-out with period 0.45, so s = 0.1125. Time is doubled, and inputs of 0 and 1 return
 * exactly. The first half is a growing negative oscillation scaled by 0.5, and the second half is
 * a decaying one rising toward 1.
 */
using UnityEngine;

public class EaseElasticInOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        float s = 1.70158f;
        float p = 0.0f;
        float a = 1.0f;

        if (time == 0f)
            return 0f;

        if ((time /= (0.5f)) == 2)
            return 1f;

        if (p == 0f)
            p = (0.3f * 1.5f);

        if (a < Mathf.Abs(1f))
        {
            a = 1f; s = p / 4;
        }
        else
            s = p / (2 * Mathf.PI) * Mathf.Asin(1 / a);

        if (time < 1)
            return -0.5f * (a * Mathf.Pow(2, 10 * (time -= 1)) * Mathf.Sin((time * 1 - s) * (2 * Mathf.PI) / p));
        return a * Mathf.Pow(2, -10 * (time -= 1)) * Mathf.Sin((time * 1f - s) * (2 * Mathf.PI) / p) * .5f + 1;
    }
}
