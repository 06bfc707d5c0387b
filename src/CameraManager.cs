/*
 * Moves the main camera between container transforms. It reparents the camera and brings it to the
 * container's local origin. This happens either at once or over a one-second ExpoInOut animation
 * that interpolates from the camera's prior local pose. Main finds the scene instance once and
 * caches it.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    // Property vars
    private static CameraManager _main;

    public static CameraManager Main
    {
        get { return _main != null ? _main : (_main = FindObjectOfType<CameraManager>()); }
    }

    public Transform CameraContainer
    {
        get { return _mainCamera.transform.parent; }
    }

    // Internal use cache
    private Camera _mainCamera;

    private Vector3 _fromPosition;

    private Quaternion _fromRotation;

    private void Awake()
    {
        _mainCamera = Camera.main;
    }

    public void SetContainer(Transform container, bool animated = true)
    {
        // SetParent keeps the world pose, so the local pose read next is the animation's starting
        // point.
        _mainCamera.transform.SetParent(container);

        if (animated)
        {
            _fromPosition = _mainCamera.transform.localPosition;
            _fromRotation = _mainCamera.transform.localRotation;

            // The animation is named and unique by default, so a new move replaces one still
            // running.
            this.PlayAnimation("MoveCamera", 1f, AnimationEaseType.ExpoInOut, null, OnMoveCameraAnimUpdate);
        }
        else
        {
            _mainCamera.transform.localPosition = Vector3.zero;
            _mainCamera.transform.localRotation = Quaternion.identity;
        }
    }

    private void OnMoveCameraAnimUpdate(AnimationBehaviour anim, float time)
    {
        _mainCamera.transform.localPosition = Vector3.Lerp(_fromPosition, Vector3.zero, time);
        _mainCamera.transform.localRotation = Quaternion.Lerp(_fromRotation, Quaternion.identity, time);
    }
}
