/// <summary>
/// 1 − (t−1)⁴, so t = 0.5 gives 0.9375.
/// </summary>
public class EaseQuartOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return -1f * ((time = time / 1f - 1) * time * time * time - 1f);
    }
}
