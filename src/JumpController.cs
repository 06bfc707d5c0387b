using UnityEngine;

/// <summary>
/// Holding Fire2 marks the player as jumping and turns off its gravity; releasing turns gravity
/// back on.
/// </summary>
public class JumpController : MonoBehaviour
{
    [SerializeField]
    float _deceleration;

    bool _jumping;
    Player _player;

    public float InitialSpeed = 24f;

    public bool Jumping { get { return _jumping; } }

    void Start()
    {
        _player = Player.Main;
    }

    void Update()
    {
        if (Input.GetButtonDown("Fire2"))
        {
            StartJumping();
        }
        else if (Input.GetButtonUp("Fire2"))
        {
            StopJumping();
        }
    }

    void StartJumping()
    {
        _jumping = true;
        // With gravity off, Player.UpdateControls adds no downward motion, so the player keeps its
        // height while the button is held.
        _player.ApplyGravity = false;
    }

    void StopJumping()
    {
        _jumping = false;
        _player.ApplyGravity = true;
    }
}
