using UnityEngine;

/// <summary>
/// Drives the player character. While control is enabled, vertical input moves it through its
/// CharacterController, horizontal input turns it, and gravity is added unless ApplyGravity is off.
/// Every frame, stamina regenerates up to 100 and the game-over panel is shown if health is at zero
/// or below. ControlEnabled also switches the CharacterController on or off.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class Player : MonoBehaviour
{
    CharacterController _characterController;
    public ChickenBody ChickenBody;
    [SerializeField]
    Transform _head;
    public Transform Body;
    [SerializeField]
    GameOverPanel _gameOverPanel;
    bool _moving;
    Animator _animator;

    public float TranslationSpeed = 5f;
    [SerializeField]
    float _rotationSpeed = 5f;

    public float Health = 100f;
    public float Stamina = 100f;
    [SerializeField]
    float _staminaIncrement = 20f;

    /// <summary>
    /// Not cached: each access searches for the Player-tagged object and needs it to carry a Player
    /// component.
    /// </summary>
    public static Player Main { get { return GameObject.FindGameObjectWithTag("Player").GetComponent<Player>(); } }
    public Transform Head { get { return _head; } }
    public Animator Animator { get { return _animator; } }

    [HideInInspector]
    public bool CanMove = true;
    [HideInInspector]
    public bool ApplyGravity = true;

    bool _controlEnabled = true;
    public bool ControlEnabled
    {
        get
        {
            return _controlEnabled;
        }

        set
        {
            _controlEnabled = value;
            ControlEnabledDidSet();
        }
    }

    void Awake()
    {
        _characterController = GetComponent<CharacterController>();
        _animator = GetComponentInChildren<Animator>();

        // Set through the property so the CharacterController is enabled to match.
        ControlEnabled = true;
    }

    void Update()
    {
        if (ControlEnabled)
        {
            UpdateControls();
        }

        // Regenerates even while control is off. At 20 per second, empty stamina refills in 5
        // seconds.
        Stamina = Mathf.Clamp(Stamina + _staminaIncrement * Time.deltaTime, 0f, 100f);

        // Checked every frame, so Show is called on each frame that health stays at or below zero.
        if (Health <= 0f)
        {
            GameOver();
        }

        _animator.SetBool("Move", _moving);
    }

    void GameOver()
    {
        _gameOverPanel.Show();
    }

    void ControlEnabledDidSet()
    {
        _characterController.enabled = _controlEnabled;
    }

    void UpdateControls()
    {
        if (CanMove)
        {
            float h = Input.GetAxis("Horizontal"),
                v = Input.GetAxis("Vertical");

            _moving = Input.GetButton("Vertical") || Input.GetButton("Horizontal");

            Vector3 move = Vector3.zero;

            if (ApplyGravity)
            {
                // Gravity acts as a constant downward speed rather than an acceleration. With the
                // default -9.81, the player descends 9.81 units per second.
                move += Vector3.up * Physics.gravity.y;
            }

            // Forward motion and turning happen only when grounded.
            if (_characterController.isGrounded)
            {
                move += transform.forward * v * TranslationSpeed;
                // Turning is multiplied by v, so the player turns only while moving, and steering
                // reverses when backing up. With h = v = 1 and _rotationSpeed 5, that is 450
                // degrees per second.
                transform.Rotate(0, h * _rotationSpeed * Time.deltaTime * v * 90, 0);
            }

            _characterController.Move(move * Time.deltaTime);
        }
        else
        {
            // Cleared so the Move animator flag drops while movement is blocked.
            _moving = false;
        }
    }
}
