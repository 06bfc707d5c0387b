/*
 * Raises the menu chicken from _initialOffset units below its placed position back up to that
 * position, after a delay.
 */
using UnityEngine;

public class ChickenMenu : MonoBehaviour
{
    Vector3 _initialPosition;
    Vector3 _position;

    [SerializeField]
    float _initialOffset = -2f;
    [SerializeField]
    float _delay = 0.5f;
    [SerializeField]
    float _duration = 1.5f;

    void Awake()
    {
        _position = transform.position;
        // Awake records the target before moving the object down, so Start's animation has both
        // ends.
        _initialPosition = transform.position + Vector3.up * _initialOffset;
        transform.position = _initialPosition;
    }

    void Start()
    {
        this.PlayAnimation(
            "Show",
            _delay,
            _duration,
            AnimationEaseType.ElasticOut,
            onUpdate: OnAnimUpdate
        );
    }

    void OnAnimUpdate(AnimationBehaviour anim, float time)
    {
        // Linear blend between the two stored positions: time 0 is the lowered start and time 1 is
        // the placed position.
        transform.position = _initialPosition + (_position - _initialPosition) * time;
    }
}
