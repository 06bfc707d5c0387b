using UnityEngine;

public class Rotate : MonoBehaviour {

	public float speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second about the local Z axis; scaling by frame time keeps the spin rate
		// independent of frame rate.
		transform.Rotate (0,0,Time.deltaTime*speed);
	}
}
