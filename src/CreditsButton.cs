using UnityEngine;

/// <summary>
/// Menu button that slides the main menu aside and shows the credits panel when pressed.
/// </summary>
public class CreditsButton : MainMenuButton
{
    MainMenu _mainMenu;

    [SerializeField]
    CreditsPanel _creditsPanel;

    void Awake()
    {
        // Needs a MainMenu on this object or one of its ancestors.
        _mainMenu = GetComponentInParent<MainMenu>();
    }

    public override void OnButtonPress()
    {
        _mainMenu.ShowCredits();
        _creditsPanel.Show();
    }
}
