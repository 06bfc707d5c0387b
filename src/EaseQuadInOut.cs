/// <summary>
/// Doubled time: 0.5t² in the first half and −0.5((t−1)(t−3) − 1) in the second.
/// </summary>
public class EaseQuadInOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        if ((time /= (0.5f)) < (1))
            return 0.5f * time * time;

        return -0.5f * ((--time) * (time - 2) - 1);
    }
}
