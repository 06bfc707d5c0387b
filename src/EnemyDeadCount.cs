using UnityEngine;
using UnityEngine.UI;

public class EnemyDeadCount : MonoBehaviour {

	[SerializeField]
	private Text _text;
	
	// Update is called once per frame
	void Update () {

		// Reads the count every frame rather than reacting to kill events.
		_text.text = EnemiesController.Main.EnemyDeadCount.ToString ();
	}
}
