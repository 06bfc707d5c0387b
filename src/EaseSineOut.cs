/*
 * sin(tπ/2) starts fast; t = 0.5 gives about 0.707.
 */
using UnityEngine;

public class EaseSineOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return 1 * Mathf.Sin(time / 1f * (Mathf.PI / 2f));
    }
}
