/*
 * Each frame places the camera Distance from Target along an offset built from Target's rotation,
 * a sine-driven yaw and a 90° pitch, then turns it to face Target.
 */
using UnityEngine;

public class DespairCamera : MonoBehaviour
{
    [SerializeField] public Transform Target;

    private float _angle;

    [SerializeField] private float _speed = 20f;

    [SerializeField] private float _angleOffset = 25f;

    public float Distance = 1.8f;

    private void Update()
    {
        _angle += _speed * Time.deltaTime;

        // Sin reads _angle as radians, so the yaw swings ±_angleOffset degrees every 2π/_speed
        // seconds, about 0.31 s.
        var localRotation = Quaternion.Euler(0f, Mathf.Sin(_angle) * _angleOffset, 0f);

        transform.position = Target.position + Target.rotation * localRotation * Quaternion.Euler(90f, 0f, 0f) * Vector3.forward * Distance;
        transform.rotation = Quaternion.LookRotation(Target.position - transform.position);
    }
}
