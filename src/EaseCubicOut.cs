/// <summary>
/// (t−1)³ + 1, so t = 0.5 gives 0.875.
/// </summary>
public class EaseCubicOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return 1f * ((time = time / 1f - 1) * time * time + 1f);
    }
}
