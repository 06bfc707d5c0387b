/// <summary>
/// Below t = 0.5 this runs bounce-in on 2t scaled into 0..0.5; above it, bounce-out on 2t − 1
/// shifted into 0.5..1.
/// </summary>
public class EaseBounceInOut : IAnimationEase
{
    private readonly EaseBounceIn _bounceIn = new EaseBounceIn();

    private readonly EaseBounceOut _bounceOut = new EaseBounceOut();

    public float ApplyEasing(float time)
    {
        if (time < 0.5f)
            return _bounceIn.ApplyEasing(time * 2.0f) * 0.5f;
        return _bounceOut.ApplyEasing(time * 2.0f - 1.0f) * 0.5f + 0.5f;
    }
}
