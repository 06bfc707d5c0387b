using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Lets an enemy seize the player on trigger contact. The grab takes away player control, freezes
/// all enemies, parents the player to _container, switches music and camera, drains health over
/// time and shows the escape bar. When the escape bar completes, ReleasePlayer undoes these steps.
/// A _grabWaitTime cooldown then runs before this enemy can grab again. Killing the enemy removes
/// this component.
/// </summary>
public class EnemyGrabController : MonoBehaviour
{
    Enemy _enemy;
    Player _player;
    EnemiesController _enemiesController;
    Camera _mainCamera;
    EscapeBar _escapeBar;
    [SerializeField]
    Transform _container;
    /// <summary>
    /// _grabbingPlayer means holding now, _canGrabPlayer means a trigger may start a grab, and
    /// _grabInactive means the cooldown after a release is running.
    /// </summary>
    bool _grabbingPlayer;
    bool _canGrabPlayer = true;
    bool _grabInactive;

    [SerializeField]
    float _lifeDecrement = 5f;
    [SerializeField]
    float _grabWaitTime = 1.5f;
    float _timer;

    public AudioSource GrabAudio;

    void Awake()
    {
        _enemy = GetComponentInParent<Enemy>();
        _player = Player.Main;
        _mainCamera = Camera.main;
        _enemiesController = EnemiesController.Main;

        // Subscribes in Awake, so the enemy's kill removes this grab behaviour.
        _enemy.OnKill += OnEnemyKill;
    }

    void Update()
    {
        if (_grabbingPlayer)
        {
            // At the default 5 per second, 100 health lasts 20 seconds of holding.
            _player.Health -= _lifeDecrement * Time.deltaTime;
        }
        else if (_grabInactive)
        {
            _timer += Time.deltaTime;

            // With the default of 1.5, the enemy can grab again 1.5 seconds after a release.
            if (_timer >= _grabWaitTime)
            {
                _grabInactive = false;
                Enable();
            }
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (!_canGrabPlayer)
        {
            return;
        }

        if (collider.tag == "Player")
        {
            GrabPlayer();
        }
    }

    void GrabPlayer()
    {
        GrabAudio.Play();

        MusicPlayer.Main.ChangeToDespair();
        // Turning control off also disables the player's CharacterController while it is held.
        _player.ControlEnabled = false;
        _enemiesController.DisableMovement();
        _player.transform.SetParent(_container);
        _player.transform.localPosition = Vector3.zero;
        _player.transform.localRotation = Quaternion.identity;

        DespairCamera despairCamera = _mainCamera.gameObject.AddComponent<DespairCamera>();
        despairCamera.Distance = 1f;
        despairCamera.Target = _player.Head;

        _escapeBar = EscapeBar.Main;
        // Replaces any earlier callback, so the escape bar reports to whichever enemy grabbed
        // last.
        _escapeBar.OnCompleteCallback = OnEscapeBarComplete;
        _escapeBar.Show();

        _player.Animator.SetBool("Move", false);
        _player.Animator.SetBool("Grab", true);
        _enemy.Animator.SetBool("Grab", true);

        _grabbingPlayer = true;
        // Blocks further triggers until release and the cooldown both end.
        _canGrabPlayer = false;
    }

    void ReleasePlayer()
    {
        GrabAudio.Stop();

        MusicPlayer.Main.ChangeToNormal();
        _player.ControlEnabled = true;
        _enemiesController.EnableMovement();
        // Detached to the scene root, keeping its current world position.
        _player.transform.SetParent(null);

        Destroy(_mainCamera.gameObject.GetComponent<DespairCamera>());

        EscapeBar.Main.Hide();
        CameraManager.Main.SetContainer(PlayerCamera.Main.BackCameraContainer, true);

        _grabbingPlayer = false;
        _player.Animator.SetBool("Grab", false);
        _enemy.Animator.SetBool("Grab", false);

        _timer = 0f;
        _grabInactive = true;
    }

    void Enable()
    {
        _canGrabPlayer = true;
    }

    void OnEnemyKill()
    {
        // Removes only this component, so a killed enemy stops draining health and running the
        // cooldown.
        Destroy(this);
    }

    void OnEscapeBarComplete()
    {
        ReleasePlayer();
    }
}
