/*
 * Drives one placed egg mine. Over Duration seconds, an animation drops it from the player's body
 * to the floor below and grows it from 0.2 to full scale. Update counts the same span, then
 * Explode breaks the Egg, gives it a random yaw and switches on a collider sized to the egg's
 * scale.
 */
using UnityEngine;
using Gamelogic.Extensions;

[RequireComponent(typeof(Egg))]
public class EggMine : MonoBehaviour {

	[SerializeField]
	private Transform _colliderTransform;
	Player _player;

	float _time;

	Egg _egg;

	bool _exploded;

	public float Duration = 2;

	void Awake()
	{
		_player = Player.Main;
		_egg = GetComponent<Egg>();
	}

	// Use this for initialization
	void Start () {

		// Start runs after Instantiate returns, so this uses the Duration that EggMineThrower
		// assigns right after spawning.
		this.PlayAnimation("Place",Duration,AnimationEaseType.Linear,null,OnAnimUpdate);
	}

	void OnAnimUpdate(AnimationBehaviour anim, float time)
	{
		var playerPos = _player.Body.position;
		var floorPos = playerPos;
		floorPos.y = 0;

		// The player's current position is read on every frame, so the drop follows the body while
		// the animation runs.
		transform.position = Vector3.Lerp(playerPos,floorPos,time);
		transform.localScale = Vector3.Lerp(Vector3.one * 0.2f,Vector3.one,time);
	}

	// Update is called once per frame
	void Update () {

		// Once exploded, timing stops so Explode runs only once.
		if(_exploded) return;
	
		_time += Time.deltaTime;

		if(_time >= Duration)
		{
			Explode();
		}
	}

	void Explode()
	{
		// aplica efeito da galinha
		_egg.Break();
		_egg.transform.rotation = Quaternion.Euler (0, 360 * Random.value, 0);

		// Ativa o colider de fato
		_exploded = true;
		_colliderTransform.localScale = Vector3.one * _egg.Scale;
		_colliderTransform.gameObject.SetActive (true);
	}
}
