using UnityEngine;

/// <summary>
/// Menu button that quits the application; in the editor, Application.Quit does nothing.
/// </summary>
public class QuitButton : MainMenuButton
{
    public override void OnButtonPress()
    {
        Application.Quit();
    }
}
