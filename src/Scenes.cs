/// <summary>
/// Scene names passed to SceneManager.LoadScene, for example by GameOverPanel.PlayAgain.
/// </summary>
public static class Scenes
{
	static public string MainMenu = "Main Menu";
	static public string Game = "Game";
}
