/*
 * Game over screen that fades in its CanvasGroup while shrinking from 1.2 to normal scale.
 * PlayAgain returns to the main menu only after Show has run.
 */
using UnityEngine;
using Gamelogic.Extensions;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(CanvasGroup))]
public class GameOverPanel : MonoBehaviour {

	CanvasGroup _canvasGroup;

	bool _hidden = true;

	// Use this for initialization
	void Awake () {

		_canvasGroup = GetComponent<CanvasGroup>();
		// Applying progress 0 at wake leaves the screen invisible and at 1.2 scale until Show.
		OnAnimUpdate(null, 0);
	}

	public void Show()
	{
		if(!_hidden) return;

		_hidden = false;

		this.PlayAnimation("Show",0.4f,AnimationEaseType.ExpoOut, null, OnAnimUpdate);
	}

	void OnAnimUpdate(AnimationBehaviour anim,float time)
	{

		 
		transform.localScale = Vector3.Lerp(Vector3.one * 1.2f,Vector3.one,time);

		_canvasGroup.alpha = time;
	}

	public void PlayAgain()
	{
		if(_hidden) return;

		SceneManager.LoadScene(Scenes.MainMenu);
	}
}
