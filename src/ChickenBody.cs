/*
 * Makes the chicken body hop while its object moves horizontally. A phase angle runs from 0 to π
 * for each hop, the body's local height follows the absolute sine of that angle, and crossing π
 * plays the step particles.
 */
using UnityEngine;

public class ChickenBody : MonoBehaviour
{
    [SerializeField]
    ParticleSystem _stepParticles;
    [SerializeField]
    float _jumpFrequency = 2f;
    [SerializeField]
    float _jumpHeight = 0.4f;
    [SerializeField]
    float _threshold = 0.03f;
    [SerializeField]
    float _angle;
    Vector3 _oldPosition;

    [SerializeField]
    bool _wantsToStop;

    [HideInInspector]
    public bool Animate = true;

    void Update()
    {
        _wantsToStop = !IsWalking();
        UpdateAngle();
    }

    void UpdateAngle()
    {
        // Freezes only at the end of a hop (angle π, height zero), so stopping never leaves the
        // body mid-air.
        if (!Animate || (_wantsToStop && _angle >= Mathf.PI))
        {
            _angle = Mathf.PI;
            transform.localPosition = Vector3.zero;
            return;
        }

        // Each hop covers π radians, so it lasts 1/_jumpFrequency seconds: 0.5 s with the default
        // of 2.
        float angle = _angle + _jumpFrequency * Mathf.PI * Time.deltaTime;

        if (angle >= Mathf.PI)
        {
            OnStep();
        }

        if (!_wantsToStop)
        {
            // Wraps into the range 0 to π to start the next hop. When stopping, the angle is left
            // at or past π so the check above freezes it on the next frame.
            _angle = Mathf.Repeat(angle, Mathf.PI);
        }
        else
        {
            _angle = angle;
        }

        transform.localPosition = Vector3.up * Mathf.Abs(Mathf.Sin(_angle)) * _jumpHeight;
    }

    bool IsWalking()
    {
        Vector3 offset = transform.position - _oldPosition;
        offset.y = 0f;

        bool walking = false;
        // Compares squared lengths. With _threshold 0.03, the object must move at least 0.03 units
        // horizontally since the last frame.
        if (offset.sqrMagnitude >= _threshold * _threshold)
        {
            walking = true;
        }

        _oldPosition = transform.position;

        return walking;
    }

    void OnStep()
    {
        _stepParticles.Play();
    }
}
