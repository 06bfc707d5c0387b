/*
 * Names the easing curves that animations can use, and declares the contract for mapping a
 * progress time to an eased value.
 */
using UnityEngine;

public enum AnimationEaseType
{
	BackIn,
	BackOut,
	BackInOut,
	BounceIn,
	BounceOut,
	BounceInOut,
	CircIn,
	CircOut,
	CircInOut,
	CubicIn,
	CubicOut,
	CubicInOut,
	ElasticIn,
	ElasticOut,
	ElasticInOut,
	ExpoIn,
	ExpoOut,
	ExpoInOut,
	Linear,
	QuadIn,
	QuadOut,
	QuadInOut,
	QuartIn,
	QuartOut,
	QuartInOut,
	QuintIn,
	QuintOut,
	QuintInOut,
	SineIn,
	SineOut,
	SineInOut
}

public interface IAnimationEase
{
	float ApplyEasing(float time);
}
