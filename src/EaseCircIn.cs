/*
 * Circular ease-in, 1 − √(1 − t²); inputs of 1 or more come back unchanged.
 */
using UnityEngine;

public class EaseCircIn : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        if (time >= 1)
            return time;
        float c = 1f;
        return -c * (Mathf.Sqrt(1f - (time /= 1f) * time) - 1f);
    }
}
