/// <summary>
/// Returns t⁴, so t = 0.5 gives 0.0625.
/// </summary>
public class EaseQuartIn : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return time * time * time * time;
    }
}
