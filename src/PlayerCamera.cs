/*
 * Swaps the main camera between back and front containers. Holding LeftShift shows the front view
 * and releasing it returns to the back one. The key is polled only while the player has control
 * and EnableFrontCamera is true. Start snaps the camera to the back container, and every swap is
 * instant.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour
{
    // Property vars
    private static PlayerCamera _main;

    public static PlayerCamera Main
    {
        get { return _main != null ? _main : (_main = FindObjectOfType<PlayerCamera>()); }
    }

    public bool EnableFrontCamera
    {
        get { return _enableFrontCamera; }
        set
        {
            // Turning the front camera off while Shift is held would stop Update polling and miss
            // the key-up, so the back view is restored here first.
            if (!value && _enableFrontCamera && Input.GetKey(KeyCode.LeftShift) && _player.ControlEnabled)
                ActivateBackCamera();

            _enableFrontCamera = value;
        }
    }

    // Public inspector vars
    public Transform BackCameraContainer;

    public Transform FrontCameraContainer;

    // Private inspector vars
    [SerializeField] private bool _enableFrontCamera = true;

    // Internal use cache
    private Player _player;

    private CameraManager _cameraManager;

    private void Start()
    {
        _player = Player.Main;

        _cameraManager = CameraManager.Main;
        _cameraManager.SetContainer(BackCameraContainer, false);
    }

    private void Update()
    {
        if (_player.ControlEnabled && EnableFrontCamera)
            UpdateCameraSwap();
    }

    private void UpdateCameraSwap()
    {
        if (Input.GetKeyDown(KeyCode.LeftShift))
            ActivateFrontCamera();

        if (Input.GetKeyUp(KeyCode.LeftShift))
            ActivateBackCamera();
    }

    private void ActivateFrontCamera()
    {
        _cameraManager.SetContainer(FrontCameraContainer, false);
    }

    private void ActivateBackCamera()
    {
        _cameraManager.SetContainer(BackCameraContainer, false);
    }
}
