/*
 * Runs one timed, eased animation as a component. Update adds up frame time and waits out Delay.
 * It then turns elapsed time into a 0..1 ratio, eases it and hands the result to UpdateCallback.
 * At the end, Done and Finish fire and the component destroys itself. Play starts the animation at
 * once only when no delay is set.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class AnimationBehaviour : MonoBehaviour
{
    // Construct delegates
    public delegate void OnAnimationCancel(AnimationBehaviour anim);

    public delegate void OnAnimationDone(AnimationBehaviour anim);

    public delegate void OnAnimationFinish(AnimationBehaviour anim, bool cancelled);

    public delegate void OnAnimationStart(AnimationBehaviour anim);

    public delegate void OnAnimationUpdate(AnimationBehaviour anim, float ratio);

    // Public vars
    public float Duration;

    public IAnimationEase AnimationEase;

    public string Name;

    public OnAnimationStart StartCallback;

    public OnAnimationUpdate UpdateCallback;

    public OnAnimationDone DoneCallback;

    public OnAnimationCancel CancelCallback;

    public OnAnimationFinish FinishCallback;

    /// <summary>
    /// The default of -1 makes Play start the animation immediately; any positive value is waited
    /// out in Update before StartAnimation runs.
    /// </summary>
    public float Delay = -1.0f;

    public bool Unique;

    public bool Inverted;

    // Internal use cache
    private bool _started;

    private bool _paused;

    private bool _finished;

    [SerializeField] private float _currentTime;

    public void Play()
    {
        if (Delay <= 0.0f)
            StartAnimation();
    }

    public void Pause()
    {
        _paused = true;
    }

    public void Resume()
    {
        _paused = false;
    }

    private void Update()
    {
        // Paused frames add no time, so pausing extends the animation rather than skipping ahead.
        if (_paused || _finished)
            return;

        UpdateCurrentTime();

        if (!_started)
            UpdateDelay();

        // This is checked again instead of using else, so the frame that ends the delay also runs
        // its first progress update.
        if (_started)
            UpdateAnimation();
    }

    private void UpdateCurrentTime()
    {
        _currentTime += Time.deltaTime;
    }

    private void UpdateDelay()
    {
        if (_currentTime >= Delay)
        {
            // Overshoot carries into animation time: with Delay 0.5 and 0.52 s elapsed, 0.02 s
            // remains.
            _currentTime -= Delay;
            StartAnimation();
        }
    }

    private void UpdateAnimation()
    {
        // Duration 2 with 0.5 s elapsed gives 0.25; any overrun clamps to 1.
        float ratio = Mathf.Min(_currentTime / Duration, 1.0f);

        if (ratio >= 1.0f)
        {
            CallUpdateCallback(EaseFromTime(1.0f));
            FinishAnimation(false);
        }
        else
        {
            CallUpdateCallback(EaseFromTime(ratio));
        }
    }

    private float EaseFromTime(float time)
    {
        // Inverted feeds 1 − t to the ease, so the curve plays from its end back to its start; t =
        // 0.25 eases 0.75.
        return AnimationEase.ApplyEasing(Inverted ? (1.0f - time) : time);
    }

    private void CallUpdateCallback(float time)
    {
        if (UpdateCallback != null)
            UpdateCallback(this, time);
    }

    private void StartAnimation()
    {
        _started = true;

        if (StartCallback != null)
            StartCallback(this);

        CallUpdateCallback(EaseFromTime(0.0f));
    }

    private void FinishAnimation(bool cancelled)
    {
        if (cancelled && CancelCallback != null)
            CancelCallback(this);

        if (!cancelled && DoneCallback != null)
            DoneCallback(this);

        if (FinishCallback != null)
            FinishCallback(this, cancelled);

        _finished = true;

        Object.Destroy(this);
    }
}
