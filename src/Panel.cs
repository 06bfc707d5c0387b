/*
 * Reusable UI panel that shows itself by activating its object and playing a fade and scale-up. It
 * hides by replaying the same named animation with the same update callback, then deactivating on
 * finish. The hidden flag turns Show and Hide into no-ops when the panel is already in that state.
 */
using UnityEngine;
using Gamelogic.Extensions;

[RequireComponent(typeof(CanvasGroup))]
public class Panel : MonoBehaviour 
{
	static string ShowAnimName = "Show";

	CanvasGroup _canvas;

	[SerializeField]
	private float _showDuration = 0.4f;
	[SerializeField]
	private AnimationEaseType _showEase = AnimationEaseType.ExpoOut;

	bool _hidden = true;

	// Use this for initialization
	void Awake () 
	{
		_canvas = GetComponent<CanvasGroup>();
		// Progress 0 starts the panel invisible at 0.7 scale.
		OnShowAnimUpdate(null,0);
	}

	public void ToggleShow()
	{
		if(_hidden) Show();
		else Hide();
	}
	public void Show()
	{
		Show(0);
	}

	public void Show(float delay)
	{
		if(!_hidden) return;

		_hidden = false;
		
		gameObject.SetActive(true);
		
		PlayShowAnim(delay);
	}

	public void Hide()
	{
		if(_hidden) return;
		
		_hidden = true;

		PlayHideAnim();
	}
	
	void PlayShowAnim(float delay)
	{
		this.PlayAnimation(ShowAnimName,delay,_showDuration,_showEase, null,OnShowAnimUpdate);
	}
	
	void PlayHideAnim()
	{
		// OnHideAnimFinish deactivates the object once this animation ends.
		this.PlayAnimation(ShowAnimName,_showDuration,_showEase,null,OnShowAnimUpdate,null,null,OnHideAnimFinish,true,true);
	}
	
	/// <summary>
	/// Virtual so subclasses can change the look; alpha follows progress directly.
	/// </summary>
	protected virtual void OnShowAnimUpdate(AnimationBehaviour anim,float time)
	{
		transform.localScale = Vector3.one * Mathf.Lerp(0.7f,1,time);
		
		_canvas.alpha = time;
	}
	
	void OnHideAnimFinish(AnimationBehaviour anim,bool cancelled)
	{
		gameObject.SetActive(false);
	}

	public void MoveToPanel(Panel panel)
	{
		Hide();
		// With the default 0.4 s duration, the next panel waits 0.28 s, so the two transitions
		// overlap.
		panel.Show(_showDuration * 0.7f);
	}
}
