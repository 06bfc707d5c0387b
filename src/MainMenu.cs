using UnityEngine;

/// <summary>
/// Runs the main menu. Each frame, a mouse ray against the MainMenuOption layer picks the hovered
/// button: SetCurrent scales it up, returns the previous one to normal, and Fire1 presses it.
/// ShowCredits slides the title toward x = _titleCenter and sweeps the buttons out to x = 1000 in a
/// staggered wave; HideCredits plays the same animations reversed. _showingCredits keeps either
/// call from repeating.
/// </summary>
public class MainMenu : MonoBehaviour
{
    [SerializeField]
    Transform _titleModel;

    MainMenuButton _current;
    [SerializeField]
    Camera _camera;
    Vector3 _originalPosition;

    public MainMenuButton[] Buttons;
    [SerializeField]
    CreditsPanel _creditsPanel;
    bool _showingCredits;

    [SerializeField]
    float _titleCenter = -3f;

    void Start()
    {
        // Stored once, so both credits animations blend from the same start position.
        _originalPosition = _titleModel.localPosition;
    }

    public void ShowCredits()
    {
        if (_showingCredits)
        {
            return;
        }

        _showingCredits = true;

        this.PlayAnimation(
            "Credits",
            1.2f,
            AnimationEaseType.ExpoInOut,
            onUpdate: OnShowCreditsAnimUpdate
        );

        // Buttons start 0.1 s apart: the first after 0.1 s, the third after 0.3 s.
        float delay = 0.1f;
        foreach (MainMenuButton button in Buttons)
        {
            button.PlayAnimation(
                "Button",
                delay,
                0.5f,
                AnimationEaseType.ExpoInOut,
                onUpdate: OnButtonAnimUpdate
            );

            delay += 0.1f;
        }
    }

    void OnButtonAnimUpdate(AnimationBehaviour anim, float time)
    {
        Vector3 position = anim.transform.localPosition;

        // Only x changes; y and z are read from the current position, so they stay put. At time
        // 0.5 a button sits at x = 500.
        Vector3 a = position;
        a.x = 0;
        Vector3 b = position;
        b.x = 1000;

        anim.transform.localPosition = a + (b - a) * time;
    }

    void OnShowCreditsAnimUpdate(AnimationBehaviour anim, float time)
    {
        // Moves only along x. With the title at x = 5 and _titleCenter -3, time 0.5 puts it at x =
        // 1.
        _titleModel.localPosition = _originalPosition +
            Vector3.right * (_titleCenter - _originalPosition.x) * time;
    }

    public void HideCredits()
    {
        if (!_showingCredits)
        {
            return;
        }

        _showingCredits = false;
        _creditsPanel.Hide();

        // Plays the show animations reversed, carrying the title toward _originalPosition and the
        // buttons toward x = 0.
        this.PlayAnimation(
            "Credits",
            1.2f,
            AnimationEaseType.ExpoInOut,
            onUpdate: OnShowCreditsAnimUpdate,
            reversed: true
        );

        float delay = 0.1f;
        foreach (MainMenuButton button in Buttons)
        {
            button.PlayAnimation(
                "Button",
                delay,
                0.5f,
                AnimationEaseType.ExpoInOut,
                onUpdate: OnButtonAnimUpdate,
                reversed: true
            );

            delay += 0.1f;
        }
    }

    void Update()
    {
        if (_showingCredits && Input.GetKeyDown(KeyCode.Escape))
        {
            HideCredits();
        }

        Ray ray = _camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // The mask has only the MainMenuOption layer bit set, so colliders on other layers are
        // neither hit nor blocking.
        if (Physics.Raycast(ray, out hit, float.MaxValue, 1 << LayerMask.NameToLayer("MainMenuOption")))
        {
            // A hit collider without a MainMenuButton gives null, which clears the hover just like
            // a miss.
            MainMenuButton button = hit.collider.gameObject.GetComponent<MainMenuButton>();
            SetCurrent(button);
        }
        else
        {
            SetCurrent(null);
        }

        // Checked after the hover update, so a click acts on the button under the mouse in this
        // frame.
        if (Input.GetButtonDown("Fire1") && _current != null)
        {
            _current.Press();
        }
    }

    void SetCurrent(MainMenuButton button)
    {
        // Returns early for the same button, so its hover animation is not restarted every frame.
        if (_current == button)
        {
            return;
        }

        if (_current != null)
        {
            _current.SetAsNormal();
        }

        if (button != null)
        {
            button.SetAsHover();
        }

        _current = button;
    }
}
