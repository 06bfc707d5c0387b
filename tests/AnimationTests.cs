/*
 * These tests cover the animation component that PlayAnimation attaches to a Rotate owner. Each
 * test resets the host world and creates a fresh owner. It then starts an animation and advances
 * time with Host.Frame. Every callback writes a token into _calls, so one list comparison checks
 * both the order of the callbacks and the eased values. PlayLinear connects all five callbacks to
 * a one-second linear ease. Frames plays fixed 0.25 s steps, so four frames cover exactly one
 * animation.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AnimationTests
{
    /// <summary>
    /// Each callback appends one token, in the order it fires. Update callbacks append the eased
    /// time as text, with two or four decimals.
    /// </summary>
    readonly List<string> _calls = new List<string>();

    readonly Rotate _owner;

    public AnimationTests()
    {
        // The reset comes before the owner is created, so no object from an earlier test can tick
        // along with this one.
        Host.Reset();
        _owner = new GameObject("Owner").AddComponent<Rotate>();
    }

    AnimationBehaviour PlayLinear(float delay, bool reversed = false)
    {
        // The duration is 1 s, so each 0.25 s frame moves a linear value by 0.25. The reversed
        // flag is passed through unchanged.
        return _owner.PlayAnimation("Move", delay, 1f, AnimationEaseType.Linear,
            anim => _calls.Add("start"), (anim, time) => _calls.Add(time.ToString("F2")),
            anim => _calls.Add("done"), anim => _calls.Add("cancel"), (anim, cancelled) => _calls.Add("finish " + cancelled),
            reversed: reversed);
    }

    static void Frames(int count, float deltaTime = 0.25f)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(deltaTime);
    }

    [Fact]
    public void PlayAnimationRunsTheEasedValueThroughItsCallbacksAndRemovesItself()
    {
        // This overload takes no delay. QuadIn squares the normalised time.
        _owner.PlayAnimation("Move", 1f, AnimationEaseType.QuadIn,
            anim => _calls.Add("start"), (anim, time) => _calls.Add(time.ToString("F4")),
            anim => _calls.Add("done"), null, (anim, cancelled) => _calls.Add("finish " + cancelled));
        // The start callback and a first update at time 0 both run inside PlayAnimation itself,
        // before any frame has been played.
        Assert.Equal(new[] { "start", "0.0000" }, _calls);

        Frames(4);

        // Four frames reach t = 0.25, 0.5, 0.75 and 1. QuadIn squares these to 0.0625, 0.25,
        // 0.5625 and 1. On reaching 1, done and then finish with cancelled false follow in the
        // same frame.
        Assert.Equal(new[] { "start", "0.0000", "0.0625", "0.2500", "0.5625", "1.0000", "done", "finish False" }, _calls);
        // A finished animation removes its own component from the owner.
        Assert.Null(_owner.GetComponent<AnimationBehaviour>());
    }

    /// <summary>
    /// Each row gives the expected value at t = 0.5. For example, QuadIn gives 0.5² = 0.25 and
    /// CubicIn gives 0.5³ = 0.125. Each Out row is 1 minus its In row (QuadOut 0.75 = 1 − 0.25).
    /// Every InOut row expects exactly 0.5.
    /// </summary>
    [Theory]
    [InlineData(AnimationEaseType.BackIn, -0.0876975f)]
    [InlineData(AnimationEaseType.BackOut, 1.0876975f)]
    [InlineData(AnimationEaseType.BackInOut, 0.5f)]
    [InlineData(AnimationEaseType.BounceIn, 0.234375f)]
    [InlineData(AnimationEaseType.BounceOut, 0.765625f)]
    [InlineData(AnimationEaseType.BounceInOut, 0.5f)]
    [InlineData(AnimationEaseType.CircIn, 0.1339746f)]
    [InlineData(AnimationEaseType.CircOut, 0.8660254f)]
    [InlineData(AnimationEaseType.CircInOut, 0.5f)]
    [InlineData(AnimationEaseType.CubicIn, 0.125f)]
    [InlineData(AnimationEaseType.CubicOut, 0.875f)]
    [InlineData(AnimationEaseType.CubicInOut, 0.5f)]
    [InlineData(AnimationEaseType.ElasticIn, -0.015625f)]
    [InlineData(AnimationEaseType.ElasticOut, 1.015625f)]
    [InlineData(AnimationEaseType.ElasticInOut, 0.5f)]
    [InlineData(AnimationEaseType.ExpoIn, 0.03125f)]
    [InlineData(AnimationEaseType.ExpoOut, 0.96875f)]
    [InlineData(AnimationEaseType.ExpoInOut, 0.5f)]
    [InlineData(AnimationEaseType.Linear, 0.5f)]
    [InlineData(AnimationEaseType.QuadIn, 0.25f)]
    [InlineData(AnimationEaseType.QuadOut, 0.75f)]
    [InlineData(AnimationEaseType.QuadInOut, 0.5f)]
    [InlineData(AnimationEaseType.QuartIn, 0.0625f)]
    [InlineData(AnimationEaseType.QuartOut, 0.9375f)]
    [InlineData(AnimationEaseType.QuartInOut, 0.5f)]
    [InlineData(AnimationEaseType.QuintIn, 0.03125f)]
    [InlineData(AnimationEaseType.QuintOut, 0.96875f)]
    [InlineData(AnimationEaseType.QuintInOut, 0.5f)]
    [InlineData(AnimationEaseType.SineIn, 0.2928932f)]
    [InlineData(AnimationEaseType.SineOut, 0.7071068f)]
    [InlineData(AnimationEaseType.SineInOut, 0.5f)]
    public void EveryEaseMapsZeroToZeroAndOneToOneAndFollowsItsFormulaBetween(AnimationEaseType easeType, float half)
    {
        IAnimationEase ease = AnimationManager.FunctionFromEaseType(easeType);

        // The comparisons use four decimal places, so small float error in the formulas still
        // passes.
        Assert.Equal(0f, ease.ApplyEasing(0f), 4);
        Assert.Equal(half, ease.ApplyEasing(0.5f), 4);
        Assert.Equal(1f, ease.ApplyEasing(1f), 4);
    }

    [Fact]
    public void ADelayWaitsAndCarriesItsLeftoverTimeIntoTheAnimation()
    {
        PlayLinear(0.5f);
        Assert.Empty(_calls);

        // 0.4 s is shorter than the 0.5 s delay, so no callback may fire yet.
        Host.Frame(0.4f);
        Assert.Empty(_calls);
        // The total time is now 0.6 s. The delay ends at 0.5 s, and the remaining 0.1 s is applied
        // in this same frame. That gives start, the 0.00 update and then a 0.10 update.
        Host.Frame(0.2f);

        Assert.Equal(new[] { "start", "0.00", "0.10" }, _calls);
    }

    [Fact]
    public void AReversedAnimationRunsFromOneToZero()
    {
        PlayLinear(0f, reversed: true);
        Frames(4);

        // A reversed animation reports 1.00 at start, then drops 0.25 per frame down to 0.00
        // before done.
        Assert.Equal(new[] { "start", "1.00", "0.75", "0.50", "0.25", "0.00", "done", "finish False" }, _calls);
    }

    [Fact]
    public void PauseHoldsTheClockAndResumeGoesOnFromThere()
    {
        AnimationBehaviour anim = PlayLinear(0f);
        Frames(1);
        // The pause comes after one frame, at 0.25.
        anim.Pause();
        Frames(3);
        anim.Resume();
        Frames(1);

        // The three paused frames add no time and produce no updates. The single frame after
        // Resume therefore reaches only 0.50.
        Assert.Equal(new[] { "start", "0.00", "0.25", "0.50" }, _calls);
    }

    [Fact]
    public void AUniqueNameReplacesTheRunningAnimationWithoutItsCallbacks()
    {
        PlayLinear(0f);
        // Reusing the name "Move" with no callbacks replaces the running animation.
        _owner.PlayAnimation("Move", 1f, AnimationEaseType.Linear);
        // Eight frames make 2 s, which is long enough for either animation to complete.
        Frames(8);

        Assert.DoesNotContain("done", _calls);
        Assert.DoesNotContain("cancel", _calls);
        Assert.DoesNotContain("finish False", _calls);
        // The component is removed once the replacing animation completes.
        Assert.Null(_owner.GetComponent<AnimationBehaviour>());
    }
}
