/// <summary>
/// Doubled time: 0.5t⁵ in the first half and 0.5((t−2)⁵ + 2) in the second, meeting at 0.5.
/// </summary>
public class EaseQuintInOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        if ((time /= (0.5f)) < (1))
            return 0.5f * time * time * time * time * time;

        return 0.5f * ((time -= 2) * time * time * time * time + 2);
    }
}
