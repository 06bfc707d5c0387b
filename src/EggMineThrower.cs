/*
 * Lets the main player lay an egg mine by holding Fire2. Pressing spawns the prefab on the floor
 * under the player, freezes movement and starts a timer. Releasing early destroys the egg, while
 * holding for _placeDuration plays a pop and spends stamina. StopPlacing clears the animator flag,
 * placement state and movement lock on either path.
 */
using UnityEngine;
using Gamelogic.Extensions;
using System;

[RequireComponent(typeof(Player))]
public class EggMineThrower : MonoBehaviour {

	[SerializeField]
	float _eggScale = 1.5f;
	[SerializeField]
	float _eggScaleDiff = 0.35f;

	[SerializeField]
	float _placeDuration = 1.5f;

	Player _player;

	bool _placing;

	public GameObject EggMinePrefab;

	Egg _egg;

	public AudioSource EffectAudio;

	public AudioSource PopAudio;

	float _timer;
	/// <summary>
	/// Stamina cost per egg; StartPlacing refuses to begin when the player has less than this.
	/// </summary>
	[SerializeField,Range(0,100)]
	float _stamina = 10;

	// Use this for initialization
	void Start () {

		_player = Player.Main;
	}
	
	// Update is called once per frame
	void Update () {
	
		UpdatePlacement();
	}
	
	void UpdatePlacement()
	{
		if(_player.ControlEnabled)
		{
			if(Input.GetButtonDown("Fire2"))
			{
				StartPlacing();
			}
			else if(Input.GetButtonUp("Fire2"))
			{
				StopPlacing(false);
			}
		}
		
		if(_placing)
		{
			_timer += Time.deltaTime;
			
			// limita tempo de puff
			if(_timer >= _placeDuration)
			{
				StopPlacing(true);
			}
		}
	}

	void StartPlacing()
	{
		if(_player.Stamina < _stamina) return;
		EffectAudio.Play ();
		var playerPos = _player.transform.position;
		playerPos.y = 0;


		var obj = Instantiate(EggMinePrefab,playerPos,Quaternion.identity) as GameObject;

		_egg = obj.GetComponent<Egg>();

		var mine = obj.GetComponent<EggMine>();

		// With the defaults of 1.5 and 0.35, the scale falls between 1.15 and 1.85.
		_egg.Scale = UnityEngine.Random.Range(_eggScale - _eggScaleDiff,_eggScale + _eggScaleDiff);
		// This matches the mine's drop animation and explosion timer to the hold time needed to
		// place it.
		mine.Duration = _placeDuration;

		_timer = 0;
		_player.CanMove = false;
		_placing = true;

		_player.Animator.SetBool("Egg",true);
	}
	
	void StopPlacing(bool place)
	{
		if (place) {
			PopAudio.Play ();
			_player.Stamina-=_stamina;
		}
		// opcional: cancelamento, proibe colocar
		if(!place && _egg != null)
		{
			Destroy(_egg.gameObject);
		}

		_player.Animator.SetBool("Egg",false);
		_egg = null;
		_placing = false;
		_player.CanMove = true;
		
	}
}
