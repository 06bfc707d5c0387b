/// <summary>
/// Bounce-in is bounce-out mirrored on both axes: 1 − out(1 − t).
/// </summary>
public class EaseBounceIn : IAnimationEase
{
    private readonly EaseBounceOut _bounceOut = new EaseBounceOut();

    public float ApplyEasing(float time)
    {
        return 1.0f - _bounceOut.ApplyEasing(1.0f - time);
    }
}
