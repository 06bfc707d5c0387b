/*
 * Follows a target: each frame it computes a goal pose, moves the current pose toward it and
 * writes the result to the transform. The goal position is the target plus an offset in the
 * target's local frame. The goal rotation looks from the camera's present position at the target,
 * then applies the rotation offset. OnValidate snaps straight to the goal so inspector edits show
 * at once.
 */
using UnityEngine;

public class TargetCamera : MonoBehaviour
{
    [SerializeField] private Transform _target;

    [SerializeField] private Vector3 _positionOffset;

    [SerializeField] private Vector3 _rotationOffset;

    private Vector3 _currentPosition;

    private Vector3 _targetPosition;

    private Quaternion _currentRotation;

    private Quaternion _targetRotation;

    [SerializeField] private float _positionSmooth = 10f;

    [SerializeField] private float _rotationSmooth = 10f;

    [SerializeField] private bool _animate = true;

    // Hack to make camera work on prefab in edit mode
    private void OnValidate()
    {
        UpdateTargetTransform();

        _currentPosition = _targetPosition;
        _currentRotation = _targetRotation;

        UpdateTransform();
    }

    private void UpdateTargetTransform()
    {
        Quaternion localRotation = Quaternion.Euler(_rotationOffset);

        _targetPosition = _target.position + _target.rotation * _positionOffset;
        _targetRotation = Quaternion.LookRotation(_target.position - transform.position) * localRotation;
    }

    private void UpdateCurrentTransform()
    {
        if (_animate)
        {
            // A factor of 10 over a 0.016 s frame closes 16% of the remaining gap; a factor of 1
            // or more snaps, since Lerp clamps.
            _currentPosition = Vector3.Lerp(_currentPosition, _targetPosition, _positionSmooth * Time.deltaTime);
            _currentRotation = Quaternion.Lerp(_currentRotation, _targetRotation, _rotationSmooth * Time.deltaTime);
        }
        else
        {
            _currentPosition = _targetPosition;
            _currentRotation = _targetRotation;
        }
    }

    private void UpdateTransform()
    {
        transform.position = _currentPosition;
        transform.rotation = _currentRotation;
    }

    private void Update()
    {
        UpdateTargetTransform();
        UpdateCurrentTransform();
        UpdateTransform();
    }
}
