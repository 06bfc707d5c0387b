using UnityEngine;
using UnityEngine.UI;

public class PressSpace : MonoBehaviour {

	[SerializeField]
	private Image _spaceUp;
	float _timer;

	[SerializeField]
	float _duration = 0.5f;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {

		_timer += Time.deltaTime;

		// Subtracting keeps the leftover time, so blink timing does not drift.
		if(_timer >= _duration)
		{
			_timer -= _duration;

			_spaceUp.gameObject.SetActive(!_spaceUp.gameObject.activeSelf);
		}
	
	}
}
