/*
 * These tests drive the splash screen and the main menu. They check the splash fade timeline and
 * the switch to the menu, loading by scene index, the error when no scene is set, hover scaling
 * and the rising chicken, New Game, the credits panel closed with Escape, and Quit. Buttons are
 * reached by moving the mouse to fixed screen points and pressing Fire1. Frame counts assume 60
 * per second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashFadesLogoSponsorsAndSupportersThenSwitchesToTheMainMenu()
    {
        Play.Scene(Play.Splash);
        var splash = UnityEngine.Object.FindObjectOfType<lanrafen.Splash>();

        // At frame 45 the logo is half faded.
        Play.Lines("45");
        Assert.InRange(splash.canvasLogo.alpha, 0.45f, 0.55f);
        // At frame 135 the sponsors canvas is half faded.
        Play.Lines("90");
        Assert.InRange(splash.canvasPatrocinios.alpha, 0.45f, 0.55f);
        // At frame 315 the supporters canvas is half faded, while the sponsors canvas has faded
        // almost to zero.
        Play.Lines("180");
        Assert.InRange(splash.canvasApoios.alpha, 0.45f, 0.55f);
        Assert.InRange(splash.canvasPatrocinios.alpha, 0f, 0.02f);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);

        // By frame 460 in total, the main menu is loaded and the splash object has been destroyed.
        Play.Lines("145");

        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
        Assert.True(splash == null);
    }

    [Fact]
    public void SplashLoadsByIndexWithoutANameAndStaysWithNeither()
    {
        Play.Scene(Play.Splash);
        var splash = UnityEngine.Object.FindObjectOfType<lanrafen.Splash>();
        // With an empty name, the splash falls back to loading the scene by its index.
        splash.loadSceneStr = "";
        splash.loadSceneInt = Play.Game;
        Play.Lines("700");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);

        Play.Scene(Play.Splash);
        // With a null name, the splash only logs the error text and stays on the Splash scene.
        UnityEngine.Object.FindObjectOfType<lanrafen.Splash>().loadSceneStr = null;
        string log = Play.Errors("700");

        Assert.Contains("Você precisa definir uma cena", log);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheChickenRisesAndTheButtonUnderTheMouseGrowsThenShrinksWhenLeft()
    {
        Play.Scene(Play.MainMenu);
        var chicken = UnityEngine.Object.FindObjectOfType<ChickenMenu>().transform;
        // The chicken starts at y −4. After 120 frames it has risen to −2.
        Assert.Equal(-4f, chicken.position.y, 3);
        // Index 1 of Buttons is the Credits button.
        MainMenuButton credits = UnityEngine.Object.FindObjectOfType<MainMenu>().Buttons[1];

        Play.Lines("60 mouse=" + GameScenes.CreditsPoint.x + "," + GameScenes.CreditsPoint.y);
        // One second of hovering grows the button to 1.5 times its size. One second away from it
        // brings it back to 1.
        Assert.Equal(1.5f, credits.transform.localScale.x, 3);
        Play.Lines("60 mouse=0,0");

        Assert.Equal(1f, credits.transform.localScale.x, 3);
        Assert.Equal(-2f, chicken.position.y, 2);
    }

    [Fact]
    public void NewGameRemovesTheDestroyMeObjectAndLoadsTheGame()
    {
        Play.Scene(Play.Splash);
        // 700 frames on the splash reach the main menu, where the DestroyMe object still exists.
        Play.Lines("700");
        Assert.NotNull(GameObject.FindGameObjectWithTag("DestroyMe"));

        Play.Lines("1 mouse=640,360", "1 Fire1");

        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        // Starting a new game removes that object.
        Assert.Null(GameObject.FindGameObjectWithTag("DestroyMe"));
        Assert.NotNull(Player.Main);
    }

    [Fact]
    public void CreditsSlidesTheMenuAsideAndShowsThePanelOnceAndEscapeBringsItBack()
    {
        Play.Scene(Play.MainMenu);
        var menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
        var title = Play.Get<Transform>(menu, "_titleModel");
        var panel = UnityEngine.Object.FindObjectOfType<CreditsPanel>();

        // Credits is clicked first. The extra direct ShowCredits call must not show the panel a
        // second time or disturb the layout.
        Play.Lines("1 mouse=640,266", "1 Fire1", "40");
        menu.ShowCredits();
        Play.Lines("60");
        // With credits shown, the title slides to x −3, button 2 moves out to x 1000 and the panel
        // is opaque at full scale.
        Assert.Equal(-3f, title.localPosition.x, 3);
        Assert.Equal(1000f, menu.Buttons[2].transform.localPosition.x, 3);
        Assert.Equal(1f, panel.GetComponent<Image>().color.a, 3);
        Assert.Equal(1f, panel.transform.localScale.x, 3);

        // Escape followed by 1.5 s returns the title and buttons to x 0 and fades the panel out.
        Play.Lines("1 Escape", "90");

        Assert.Equal(0f, title.localPosition.x, 3);
        Assert.Equal(0f, menu.Buttons[2].transform.localPosition.x, 3);
        Assert.Equal(0f, panel.GetComponent<Image>().color.a, 3);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Play.Scene(Play.MainMenu);

        // Clicking at this point hits Quit.
        Play.Lines("1 mouse=640,173", "1 Fire1", "60");

        Assert.True(Host.QuitRequested);
        // Quitting only sets Host.QuitRequested. The scene does not change.
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }
}
