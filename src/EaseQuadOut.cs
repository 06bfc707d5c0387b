/// <summary>
/// 2t − t², so t = 0.5 gives 0.75.
/// </summary>
public class EaseQuadOut : IAnimationEase
{
    public float ApplyEasing(float time)
    {
        return -1 * time * (time - 2);
    }
}
