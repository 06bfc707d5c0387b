/*
 * Runs a timed camera focus on a target. StartFocus moves the camera into this object, aims and
 * plays the SlowPanCamera and freezes enemies. A Focus animation of equal length then calls
 * EndFocus, which returns the camera to the player's back container and frees enemies. Main lazily
 * finds and caches the scene instance.
 */
using UnityEngine;

public class SlowMotionFocus : MonoBehaviour {

	static private SlowMotionFocus _main;
	private SlowPanCamera _slowCamera;
	private CameraManager _cameraManager;

	static public SlowMotionFocus Main
	{
		get{ return _main != null ? _main : (_main = FindObjectOfType<SlowMotionFocus>()); }
	}

	// Use this for initialization
	void Start () {

		_cameraManager = CameraManager.Main;
		_slowCamera = GetComponent<SlowPanCamera>();
	}

	public void StartFocus(Transform target) {

		// Uses whatever duration the SlowPanCamera currently holds.
		StartFocus (target, _slowCamera.Duration);
	}


	public void StartFocus(Transform target,float duration) {

		_slowCamera.Duration = duration;
		// Camera moves here before the pan starts, so the pan acts on it.
		_cameraManager.SetContainer (transform,false);
		_slowCamera.Target = target;
		_slowCamera.PlayAnimation ();
		EnemiesController.Main.DisableMovement ();

		// This animation only serves as a timer; its completion callback ends the focus.
		this.PlayAnimation ("Focus", duration, AnimationEaseType.Linear,
		                    null, null, 
		                    OnFocusDone, null, null);
	}

	void OnFocusDone(AnimationBehaviour anim)
	{
		EndFocus ();
	}


	void EndFocus()
	{
		_cameraManager.SetContainer(PlayerCamera.Main.BackCameraContainer,true);
		EnemiesController.Main.EnableMovement ();
	}
}
