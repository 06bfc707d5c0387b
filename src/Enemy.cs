using UnityEngine;

/// <summary>
/// Chases the player with a NavMeshAgent while alive and movable. On Kill, it stops counting as
/// alive, updates the kill and spawn counters, plays the death animation and sound, and notifies
/// OnKill listeners.
/// </summary>
[RequireComponent(typeof(NavMeshAgent))]
public class Enemy : MonoBehaviour
{
    public delegate void OnKillCallback();

    Animator _animator;
    Player _player;
    NavMeshAgent _navAgent;
    public Transform Body;

    public OnKillCallback OnKill;
    public AudioSource DieAudio;

    public bool CanMove = true;
    public bool Alive = true;
    public Animator Animator { get { return _animator; } }

    void Awake()
    {
        _player = Player.Main;
        _animator = GetComponentInChildren<Animator>();
        _navAgent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        if (!Alive)
        {
            return;
        }

        if (CanMove)
        {
            // The destination is refreshed every frame so the path follows the moving player.
            _navAgent.destination = _player.transform.position;
        }
    }

    public void Kill()
    {
        Kill(null);
    }

    public void Kill(Transform target)
    {
        // Repeat kills return here, so the counters and OnKill fire only once per enemy.
        if (!Alive)
        {
            return;
        }

        Alive = false;
        EnemiesController.Main.EnemyDeadCount++;
        EnemySpawn.Main.EnemyCount--;
        _animator.SetBool("Kill", true);

        DieAudio.Play();

        // With a target, the dying enemy walks toward it; without one, it stays where it is.
        // Update no longer overrides this because Alive is now false.
        if (target != null)
        {
            _navAgent.destination = target.position;
        }
        else
        {
            _navAgent.destination = transform.position;
        }


        if (OnKill != null)
        {
            OnKill();
        }
    }
}
