/*
 * A lazily created singleton, not a component, that attaches AnimationBehaviour components to
 * GameObjects and maps ease enum values to easing objects. AddAnimation can first clear same-named
 * animations, and FunctionFromEaseType builds a fresh ease instance on each call.
 */
using UnityEngine;

public class AnimationManager
{
    // Property vars
    private static AnimationManager _main = null;

    /// <summary>
    /// Created on first access and reused after that; no scene object is needed.
    /// </summary>
    public static AnimationManager Main
    {
        get
        {
            if (_main == null)
                _main = new AnimationManager();

            return _main;
        }
    }

    public AnimationBehaviour AddAnimation(MonoBehaviour monoBehaviour, string name, bool unique)
    {
        // Destroy unique animations with the same name
        if (unique)
        {
            // Searches every AnimationBehaviour on the whole GameObject, not just those started by
            // this MonoBehaviour, and matches by name whatever each one's Unique flag says.
            AnimationBehaviour[] anims = monoBehaviour.gameObject.GetComponents<AnimationBehaviour>();

            foreach (AnimationBehaviour anim in anims)
                if (anim.Name == name)
                    Object.Destroy(anim);
        }

        // Add animation to MonoBehaviours gameobject
        AnimationBehaviour newAnimation = monoBehaviour.gameObject.AddComponent<AnimationBehaviour>();

        // The name must be set here so later unique lookups can find this animation.
        newAnimation.Name = name;
        newAnimation.Unique = unique;

        return newAnimation;
    }

    public static IAnimationEase FunctionFromEaseType(AnimationEaseType easeType)
    {
        // Each call returns a new instance, so animations never share an ease object.
        switch (easeType)
        {
            case AnimationEaseType.BackIn:
                return new EaseBackIn();
            case AnimationEaseType.BackOut:
                return new EaseBackOut();
            case AnimationEaseType.BackInOut:
                return new EaseBackInOut();
            case AnimationEaseType.BounceIn:
                return new EaseBounceIn();
            case AnimationEaseType.BounceOut:
                return new EaseBounceOut();
            case AnimationEaseType.BounceInOut:
                return new EaseBounceInOut();
            case AnimationEaseType.CircIn:
                return new EaseCircIn();
            case AnimationEaseType.CircOut:
                return new EaseCircOut();
            case AnimationEaseType.CircInOut:
                return new EaseCircInOut();
            case AnimationEaseType.CubicIn:
                return new EaseCubicIn();
            case AnimationEaseType.CubicOut:
                return new EaseCubicOut();
            case AnimationEaseType.CubicInOut:
                return new EaseCubicInOut();
            case AnimationEaseType.ElasticIn:
                return new EaseElasticIn();
            case AnimationEaseType.ElasticOut:
                return new EaseElasticOut();
            case AnimationEaseType.ElasticInOut:
                return new EaseElasticInOut();
            case AnimationEaseType.ExpoIn:
                return new EaseExpoIn();
            case AnimationEaseType.ExpoOut:
                return new EaseExpoOut();
            case AnimationEaseType.ExpoInOut:
                return new EaseExpoInOut();
            case AnimationEaseType.Linear:
                return new EaseLinear();
            case AnimationEaseType.QuadIn:
                return new EaseQuadIn();
            case AnimationEaseType.QuadOut:
                return new EaseQuadOut();
            case AnimationEaseType.QuadInOut:
                return new EaseQuadInOut();
            case AnimationEaseType.QuartIn:
                return new EaseQuartIn();
            case AnimationEaseType.QuartOut:
                return new EaseQuartOut();
            case AnimationEaseType.QuartInOut:
                return new EaseQuartInOut();
            case AnimationEaseType.QuintIn:
                return new EaseQuintIn();
            case AnimationEaseType.QuintOut:
                return new EaseQuintOut();
            case AnimationEaseType.QuintInOut:
                return new EaseQuintInOut();
            case AnimationEaseType.SineIn:
                return new EaseSineIn();
            case AnimationEaseType.SineOut:
                return new EaseSineOut();
            case AnimationEaseType.SineInOut:
                return new EaseSineInOut();
        }

        // Any value without a case, including a cast of an undefined number, yields null.
        return null;
    }
}
