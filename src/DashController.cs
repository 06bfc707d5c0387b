using UnityEngine;

/// <summary>
/// Gives the player a speed boost on Fire1 that costs stamina. A dash lasts _duration seconds. Each
/// frame, the player's TranslationSpeed eases toward the base speed plus _speed while dashing, and
/// back to the base speed otherwise.
/// </summary>
public class DashController : MonoBehaviour
{
    Player _player;

    [SerializeField]
    float _duration = 1f;
    [SerializeField]
    float _smooth = 10f;
    [SerializeField]
    float _speed = 6f;
    [SerializeField, Range(0, 100)]
    float _stamina = 10f;

    float _current;
    float _timer;

    bool _dashing;
    float _originalSpeed;

    public AudioSource DashAudio;

    public bool Dashing { get { return _dashing; } }

    void Start()
    {
        _player = Player.Main;
        // The base speed is read once. From then on, Update overwrites TranslationSpeed every
        // frame.
        _originalSpeed = _player.TranslationSpeed;
    }

    void StartDash()
    {
        // With less stamina than the cost, nothing happens. With the default cost of 10, full
        // stamina pays for ten dashes.
        if (_player.Stamina < _stamina)
        {
            return;
        }

        _player.Stamina -= _stamina;

        DashAudio.Play();

        _dashing = true;
        _timer = 0f;
        _player.Animator.SetBool("Dash", true);
    }

    void Update()
    {
        if (_dashing)
        {
            _timer += Time.deltaTime;

            if (_timer >= _duration)
            {
                EndDash();
            }
        }

        // _current starts at 0, so at first the player also eases up from standing still to the
        // base speed.
        float target = _originalSpeed + (_dashing ? _speed : 0f);

        // Closes a _smooth·deltaTime share of the gap each frame. At 60 fps with _smooth 10, that
        // is about a sixth, so speed ramps over several frames.
        _current = Mathf.Lerp(_current, target, _smooth * Time.deltaTime);
        _player.TranslationSpeed = _current;

        // Pressing during a dash spends stamina again and restarts the timer.
        if (Input.GetButtonDown("Fire1"))
        {
            StartDash();
        }
        
    }

    void EndDash()
    {
        _dashing = false;
        _player.Animator.SetBool("Dash", false);
    }
}
