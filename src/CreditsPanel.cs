/*
 * Fades and scales a UI Image in and out. Show and Hide flip a shared hidden flag and start an
 * animation whose per-frame callbacks both feed SetAnimTime, with Hide passing one minus the
 * progress so the same mapping runs backwards.
 */
using UnityEngine;
using Gamelogic.Extensions;
using UnityEngine.UI;

public class CreditsPanel : MonoBehaviour {

	Image _image;

	bool _hidden = true;

	// Use this for initialization
	void Awake () {

		_image = GetComponent<Image>();
		_image.color = _image.color.ColorWithAlpha(0);
	}

	public void Show()
	{
		if(!_hidden) return;
		
		_hidden = false;
		
		// Unlike Hide, this passes an extra leading 0.4 before the duration, in the same slot
		// where Panel.PlayShowAnim passes its delay.
		this.PlayAnimation("Show", 0.4f, 0.5f,AnimationEaseType.ExpoOut, null,OnShowAnimUpdate);
	}

	public void Hide()
	{
		if(_hidden) return;
		
		_hidden = true;
		
		this.PlayAnimation("Show", 0.5f,AnimationEaseType.ExpoIn, null,OnHideAnimUpdate);
	}
	
	void OnShowAnimUpdate(AnimationBehaviour anim,float time)
	{
		SetAnimTime(time);
	}
	
	void OnHideAnimUpdate(AnimationBehaviour anim,float time)
	{
		SetAnimTime(1-time);
	}
	
	/// <summary>
	/// Progress 0 gives alpha 0 at 0.8 scale, and 1 gives full alpha at scale 1. For example, 0.5
	/// gives alpha 0.5 and scale 0.9.
	/// </summary>
	void SetAnimTime(float time)
	{
		var scaleFrom = Vector3.one * 0.8f;
		var scaleTo = Vector3.one;
		
		_image.color = _image.color.ColorWithAlpha(time);
		_image.transform.localScale = scaleFrom + (scaleTo-scaleFrom) * time;
	}
}
