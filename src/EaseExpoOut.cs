/// <summary>
/// 1 − 2^(−10t), forced to exactly 1 at t = 1, where the formula would give 0.999.
/// </summary>
public class EaseExpoOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return (time == 1) ? 1 : 1 * (-UnityEngine.Mathf.Pow(2, -10 * time / 1) + 1);
    }
}
