/*
 * √(1 − (t−1)²): a quarter circle that rises steeply and flattens at 1.
 */
using UnityEngine;

public class EaseCircOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        float c = 1f;
        return c * Mathf.Sqrt(1f - (time = time / 1f - 1f) * time);
    }
}
