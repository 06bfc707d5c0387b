using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class HealthBar : MonoBehaviour {

	Player _player;
	Slider _slider;


	// Use this for initialization
	void Awake () {

		_slider = GetComponent<Slider>();
		_player = Player.Main;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Health assumes a 0 to 100 range mapped to the slider's 0 to 1.
		_slider.value = _player.Health / 100f;
	}
}
