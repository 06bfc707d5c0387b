using UnityEngine;

/// <summary>
/// Base menu button. SetAsHover and SetAsNormal animate its uniform scale between _normalScale and
/// _hoverScale, and Press calls OnButtonPress, which subclasses override for their action.
/// </summary>
public class MainMenuButton : MonoBehaviour
{
    [SerializeField]
    float _duration;
    [SerializeField]
    float _normalScale = 1f;
    [SerializeField]
    float _hoverScale = 1.5f;

    void Start()
    {
        SetTime(0f); 
    }

    public void SetAsHover()
    {
        this.PlayAnimation(
            "Hover",
            _duration,
            AnimationEaseType.ElasticOut,
            onUpdate: OnHoverAnimUpdate
        );
    }

    public void SetAsNormal()
    {
        // Runs from full hover scale down to normal, whatever point a hover animation had reached.
        this.PlayAnimation(
            "Hover",
            _duration,
            AnimationEaseType.ElasticOut,
            onUpdate: OnNormalAnimUpdate
        );
    }

    void OnHoverAnimUpdate(AnimationBehaviour anim, float time)
    {
        SetTime(time);
    }

    void OnNormalAnimUpdate(AnimationBehaviour anim, float time)
    {
        SetTime(1f - time);
    }

    /// <summary>
    /// With the defaults, time 0.4 gives scale 1 + 0.5 × 0.4 = 1.2.
    /// </summary>
    void SetTime(float time)
    {
        // Blends from normal scale (time 0) to hover scale (time 1).
        transform.localScale = Vector3.one * (_normalScale + (_hoverScale - _normalScale) * time);
    }

    public void Press()
    {
        OnButtonPress();
    }

    /// <summary>
    /// Empty here, so a plain MainMenuButton only reacts visually.
    /// </summary>
    public virtual void OnButtonPress()
    {

    }
}
