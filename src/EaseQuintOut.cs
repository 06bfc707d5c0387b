/// <summary>
/// (t−1)⁵ + 1, so t = 0.5 gives 0.96875.
/// </summary>
public class EaseQuintOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return 1f * ((time = time / 1f - 1) * time * time * time * time + 1f);
    }
}
