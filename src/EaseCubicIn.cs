/// <summary>
/// Returns t³, so t = 0.5 gives 0.125.
/// </summary>
public class EaseCubicIn : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return time * time * time;
    }
}
