/*
 * Back ease-in, 2.70158t³ − 1.70158t², dipping to about −0.088 at t = 0.5.
 */
using UnityEngine;

public class EaseBackIn : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        float s = 1.70158f;
        float c = 1f;
        return c * (time /= 1f) * time * ((s + 1f) * time - s);
    }
}
