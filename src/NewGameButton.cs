using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a new game: destroys the object tagged DestroyMe, then loads the game scene.
/// </summary>
public class NewGameButton : MainMenuButton
{
    public override void OnButtonPress()
    {
        GameObject go = GameObject.FindGameObjectWithTag("DestroyMe");
        Destroy(go);

        SceneManager.LoadScene(Scenes.Game);
    }
}
