/*
 * Bounce-out built from four parabolas split at 1/2.75, 2/2.75 and 2.5/2.75; the last three bottom
 * out at 0.75, 0.9375 and 0.984375.
 */
using UnityEngine;

public class EaseBounceOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        float c = 1f;
        if ((time /= (c)) < (1 / 2.75f))
        {
            return c * (7.5625f * time * time);
        }
        else if (time < (2 / 2.75f))
        {
            // postFix and time both hold t − 0.5455, so t = 0.5 gives 7.5625 × 0.00207 + 0.75 ≈
            // 0.766.
            float postFix = time -= (1.5f / 2.75f);
            return c * (7.5625f * (postFix) * time + .75f);
        }
        else if (time < (2.5f / 2.75f))
        {
            float postFix = time -= (2.25f / 2.75f);
            return c * (7.5625f * (time) * postFix + .9375f);
        }
        else
        {
            float postFix = time -= (2.625f / 2.75f);
            return c * (7.5625f * (time) * postFix + .984375f);
        }
    }
}
