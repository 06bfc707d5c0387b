/*
 * Hidden water mesh that appears at 0.1 scale once StartFlooding runs. Each frame it then eases
 * the material alpha toward 1 and the scale toward 3.6.
 */
using UnityEngine;

public class Water : MonoBehaviour {

	[SerializeField]
	private Transform _water;
	private Material _waterMaterial;
	private bool _flooding;

	[SerializeField]
	private float _smooth = 10;

	// Use this for initialization
	void Start () {

		_water.gameObject.SetActive (false);
		_waterMaterial = _water.GetComponent<MeshRenderer> ().material;
	}


	public void StartFlooding()
	{
		_water.gameObject.SetActive (true);
		_water.localScale = Vector3.one * 0.1f;
		_flooding = true;
	}

	// Update is called once per frame
	void Update () {

		if (!_flooding) {
			return;	
		}

		// Lerping by _smooth times deltaTime closes a fraction of the remaining gap each frame; at
		// 10 and 1/60 s, that is about a sixth.
		_waterMaterial.color = _waterMaterial.color.ColorWithAlpha (Mathf.Lerp (_waterMaterial.color.a, 1, _smooth * Time.deltaTime));
		_water.localScale = Vector3.Lerp(_water.localScale,Vector3.one * 3.6f,_smooth*Time.deltaTime);
	}
}
