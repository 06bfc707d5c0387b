/*
 * 1 − cos(tπ/2) starts slowly; t = 0.5 gives about 0.293.
 */
using UnityEngine;

public class EaseSineIn : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return -1 * Mathf.Cos(time / 1f * (Mathf.PI / 2f)) + 1;
    }
}
