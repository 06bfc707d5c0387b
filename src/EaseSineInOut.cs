/*
 * Half-cosine in-out, 0.5(1 − cos(πt)); t = 0.5 gives 0.5.
 */
using UnityEngine;

public class EaseSineInOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return -0.5f * (Mathf.Cos(Mathf.PI * time / 1f) - 1);
    }
}
