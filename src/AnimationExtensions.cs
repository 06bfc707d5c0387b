/*
 * Extension methods that let any MonoBehaviour start an animation on its own GameObject. The
 * manager creates the component, and the parameters, callbacks and resolved ease are copied into
 * it. The animation is then played and returned, so callers can pause or resume it. The two
 * overloads differ only in whether a delay is set.
 */
using UnityEngine;

public static class AnimationExtensions
{
    public static AnimationBehaviour PlayAnimation(
        this MonoBehaviour monoBehaviour, string name, float delay, float duration, AnimationEaseType easeType,
        AnimationBehaviour.OnAnimationStart startCallback = null, AnimationBehaviour.OnAnimationUpdate onUpdate = null,
        AnimationBehaviour.OnAnimationDone doneCallback = null, AnimationBehaviour.OnAnimationCancel cancelCallback = null,
        AnimationBehaviour.OnAnimationFinish finishCallback = null, bool unique = true, bool reversed = false)
    {
        // With unique true, same-named animations already on the GameObject are destroyed first.
        AnimationBehaviour anim = AnimationManager.Main.AddAnimation(monoBehaviour, name, unique);

        anim.Delay = delay;
        anim.Duration = duration;
        anim.StartCallback = startCallback;
        anim.UpdateCallback = onUpdate;
        anim.DoneCallback = doneCallback;
        anim.CancelCallback = cancelCallback;
        anim.FinishCallback = finishCallback;
        anim.AnimationEase = AnimationManager.FunctionFromEaseType(easeType);
        anim.Inverted = reversed;

        // Starts immediately only when delay ≤ 0; otherwise the component's Update waits it out.
        anim.Play();

        return anim;
    }

    public static AnimationBehaviour PlayAnimation(
        this MonoBehaviour monoBehaviour, string name, float duration, AnimationEaseType easeType,
        AnimationBehaviour.OnAnimationStart startCallback = null, AnimationBehaviour.OnAnimationUpdate onUpdate = null,
        AnimationBehaviour.OnAnimationDone doneCallback = null, AnimationBehaviour.OnAnimationCancel cancelCallback = null,
        AnimationBehaviour.OnAnimationFinish finishCallback = null, bool unique = true, bool reversed = false)
    {
        // Delay keeps its default of -1, so Play starts the animation at once.
        AnimationBehaviour anim = AnimationManager.Main.AddAnimation(monoBehaviour, name, unique);

        anim.Duration = duration;
        anim.StartCallback = startCallback;
        anim.UpdateCallback = onUpdate;
        anim.DoneCallback = doneCallback;
        anim.CancelCallback = cancelCallback;
        anim.FinishCallback = finishCallback;
        anim.AnimationEase = AnimationManager.FunctionFromEaseType(easeType);
        anim.Inverted = reversed;

        anim.Play();

        return anim;
    }
}
