using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the first scene, then reads lines of "frames [input ...]" from standard
/// input, runs those frames of 1/60 s holding the input, and prints one status line after each.
/// </summary>
public static class Program
{
    public const float FrameTime = 1f / 60f;

    static float _time;

    static Vector3 _mousePosition;

    public static void Main()
    {
        Start();

        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
                continue;

            Play(line);
            Console.WriteLine(Status());
        }
    }

    /// <summary>
    /// A fixed seed, so that the same input plays the same game.
    /// </summary>
    public static void Start()
    {
        Host.Reset();
        UnityEngine.Random.InitState(1);
        _time = 0;
        _mousePosition = Vector3.zero;
        GameScenes.Register();
        Host.LoadScene(0);
    }

    /// <summary>
    /// Button and key names are held; "Vertical=1" sets an axis; "mouse=X,Y" moves the mouse, which
    /// stays there; "click=Name", last on the line, clicks the UI button of that name in the first
    /// frame.
    /// </summary>
    public static void Play(string line)
    {
        int clickAt = line.IndexOf("click=");
        string click = clickAt < 0 ? null : line.Substring(clickAt + 6).Trim();
        string[] words = (clickAt < 0 ? line : line.Substring(0, clickAt)).Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var held = new List<string>();
        var axes = new Dictionary<string, float>();

        foreach (string word in words.Skip(1))
        {
            string[] pair = word.Split('=', 2);
            if (pair.Length == 1)
                held.Add(word);
            else if (pair[0] == "mouse")
            {
                float[] point = pair[1].Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                _mousePosition = new Vector3(point[0], point[1], 0);
            }
            else
                axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
        }

        Host.SetInput(held, axes, _mousePosition);

        for (int frame = int.Parse(words[0]); frame > 0 && !Host.QuitRequested; frame--)
        {
            if (click != null)
            {
                Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == click);
                if (button != null)
                    button.onClick.Invoke();
                click = null;
            }

            Host.Frame(FrameTime);
            _time += FrameTime;
        }
    }

    public static string Status()
    {
        string scene = SceneManager.GetActiveScene().name;
        string status = string.Format(CultureInfo.InvariantCulture, "t={0:F2} {1}", _time, scene);

        if (scene == "Splash")
        {
            var splash = UnityEngine.Object.FindObjectOfType<lanrafen.Splash>();
            return status + string.Format(CultureInfo.InvariantCulture, " logo={0:F2} sponsors={1:F2} supporters={2:F2}",
                splash.canvasLogo.alpha, splash.canvasPatrocinios.alpha, splash.canvasApoios.alpha);
        }

        if (scene == Scenes.MainMenu)
        {
            var menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
            var hovered = (MainMenuButton)GameScenes.Get(menu, "_current");
            return status + string.Format(CultureInfo.InvariantCulture, " hover={0} title.x={1:F2} button.x={2:F0} credits={3:F2} destroyMe={4}",
                hovered != null ? hovered.gameObject.name : "-",
                ((Transform)GameScenes.Get(menu, "_titleModel")).localPosition.x,
                menu.Buttons[0].transform.localPosition.x,
                UnityEngine.Object.FindObjectOfType<CreditsPanel>().GetComponent<Image>().color.a,
                GameObject.FindGameObjectWithTag("DestroyMe") != null ? "yes" : "no");
        }

        Player player = Player.Main;
        Vector3 forward = player.transform.forward;
        EscapeBar escapeBar = EscapeBar.Main;
        MusicPlayer music = MusicPlayer.Main;
        Transform cameraParent = Camera.main.transform.parent;
        var water = (Transform)GameScenes.Get(UnityEngine.Object.FindObjectOfType<Water>(), "_water");

        return status + string.Format(CultureInfo.InvariantCulture,
            " x={0:F2} z={1:F2} facing={2:F0} health={3:F2} stamina={4:F2} dead={5} alive={6} grabbed={7} escape={8} camera={9} music={10} eggs={11} water={12:F2} gameover={13:F2}",
            player.transform.position.x, player.transform.position.z,
            (Math.Atan2(forward.x, forward.z) * 180 / Math.PI + 360) % 360,
            UnityEngine.Object.FindObjectOfType<HealthBar>().GetComponent<Slider>().value,
            UnityEngine.Object.FindObjectOfType<StaminaBar>().GetComponent<Slider>().value,
            UnityEngine.Object.FindObjectOfType<EnemyDeadCount>().GetComponent<Text>().text,
            EnemySpawn.Main.EnemyCount,
            player.transform.parent != null ? "yes" : "no",
            escapeBar.gameObject.activeSelf ? escapeBar.GetComponent<Slider>().value.ToString("F2", CultureInfo.InvariantCulture) : "-",
            cameraParent != null ? cameraParent.gameObject.name : "-",
            music.NormalMusic.isPlaying ? "normal" : music.DespairMusic.isPlaying ? "despair" : "-",
            UnityEngine.Object.FindObjectsOfType<Egg>().Length,
            water.gameObject.activeSelf ? water.localScale.x : 0,
            UnityEngine.Object.FindObjectOfType<GameOverPanel>().GetComponent<CanvasGroup>().alpha);
    }
}
