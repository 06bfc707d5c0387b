/*
 * Pulses scale around 1 with a sine wave; the defaults swing it between 0.7 and 1.3.
 */
using UnityEngine;
using Gamelogic.Extensions;

public class UIEmphasys : MonoBehaviour {

	float _angle = 0;

	[SerializeField]
	float _speed = 30;
	[SerializeField]
	float _scaleDiff = 0.3f;

	// Update is called once per frame
	void Update () {

		_angle += _speed * Time.deltaTime;
		
		transform.localScale = Vector3.one * (1 + Mathf.Sin(_angle) * _scaleDiff);
	}
}
