/*
 * Doubled time gives a lower quarter circle, then an upper one shifted by −2, each scaled by 0.5.
 */
using UnityEngine;

public class EaseCircInOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        if ((time /= 0.5f) < 1)
            return -0.5f * (Mathf.Sqrt(1 - time * time) - 1);

        return 0.5f * (Mathf.Sqrt(1 - (time -= 2) * time) + 1);
    }
}
