/// <summary>
/// Returns t², so t = 0.5 gives 0.25.
/// </summary>
public class EaseQuadIn : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return time * time;
    }
}
