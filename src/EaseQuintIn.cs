/// <summary>
/// Returns t⁵, so t = 0.5 gives 0.03125.
/// </summary>
public class EaseQuintIn : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return 1f * (time /= 1f) * time * time * time * time;
    }
}
