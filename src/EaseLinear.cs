/// <summary>
/// Returns t unchanged, so progress matches elapsed time exactly.
/// </summary>
public class EaseLinear : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return time;
    }
}
