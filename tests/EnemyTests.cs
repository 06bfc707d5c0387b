/*
 * These tests play the Game scene through the Play helper. They check enemy spawning and walking,
 * the spawn cap, the alert arrows, hazard deaths under the slow-motion camera, the grab-and-escape
 * sequence, the game-over panel and singleton rebinding after a reload. Each string given to
 * Play.Lines starts with a number of frames to play, with the named inputs held during them. The
 * asserted rates assume 60 frames per second. Private fields are read and written by name, and
 * Play.SpawnEnemy places one enemy at a chosen point.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    readonly Player _player;

    public EnemyTests()
    {
        // Every test starts from a freshly loaded Game scene, and the player singleton is cached
        // from it.
        Play.Scene(Play.Game);
        _player = Player.Main;
    }

    [Fact]
    public void EnemiesAppearAtASpawnPointAfterTwoToTenSecondsAndWalkToThePlayer()
    {
        // The spawn positions are read from the spawner's private list before any enemy exists, so
        // they can be compared with the first enemy's position.
        var spawnPoints = Play.Get<List<Transform>>(EnemySpawn.Main, "_spawnLocations").Select(t => t.position).ToList();
        int frames = 0;
        // The loop steps one frame at a time and counts frames until the first enemy appears.
        while (Object.FindObjectOfType<Enemy>() == null)
        {
            Play.Lines("1");
            frames++;
        }

        Enemy enemy = Object.FindObjectOfType<Enemy>();
        // 120 to 600 frames is two to ten seconds at 60 fps.
        Assert.InRange(frames, 120, 600);
        Assert.Contains(enemy.transform.position, spawnPoints);
        Assert.Equal(1, EnemySpawn.Main.EnemyCount);
        float distance = enemy.transform.position.magnitude;
        Play.Lines("60");
        // Magnitude is the distance from the world origin. Over 60 frames, one second, it must
        // shrink by 3.4 to 3.5 units.
        Assert.InRange(distance - enemy.transform.position.magnitude, 3.4f, 3.5f);
    }

    [Fact]
    public void NoMoreThanFourEnemiesAreAlive()
    {
        Play.SpawnEnemy(new Vector3(0, 0, 200));
        // SpawnEnemy leaves the timer at 1000. Setting it back to 0 lets regular spawning resume
        // straight away.
        GameScenes.Set(EnemySpawn.Main, "_timer", 0f);

        Play.Lines("3600");

        // 3600 frames is one minute, which allows many spawn attempts. Both the live objects and
        // the spawner's counter must stay at four.
        Assert.Equal(4, Object.FindObjectsOfType<Enemy>().Length);
        Assert.Equal(4, EnemySpawn.Main.EnemyCount);
    }

    [Fact]
    public void MoveToSendsAnAgentToAPoint()
    {
        // This test uses an empty world, holding only an agent with MoveTo.
        Host.Reset();
        var walker = new GameObject("Walker").AddComponent<NavMeshAgent>().gameObject.AddComponent<MoveTo>();

        walker.moveTo(new Vector3(3, 0, 4));
        Play.Lines("120");

        // After two seconds the agent must stand exactly on the requested point.
        Assert.Equal(new Vector3(3, 0, 4), walker.transform.position);
    }

    [Fact]
    public void AnArrowAboveThePlayerPointsAtTheEnemyRedderFromBehindAndGoesWithIt()
    {
        Enemy behind = Play.SpawnEnemy(new Vector3(0, 0, -4));
        Enemy ahead = Play.SpawnEnemy(new Vector3(0, 0, 9));
        Play.Lines("2");
        Alert behindAlert = behind.GetComponentInChildren<Alert>();
        Alert aheadAlert = ahead.GetComponentInChildren<Alert>();

        // The alert of the enemy behind, at z −4, hangs at height 2 above the origin and faces −z,
        // towards that enemy.
        Assert.Equal(new Vector3(0, 2, 0), behindAlert.transform.position);
        Assert.True(behindAlert.transform.forward.z < -0.99f);
        Color near = behindAlert.seta.material.GetColor("_TintColor");
        // A close enemy makes the arrow's tint mostly opaque and low in green.
        Assert.True(near.a > 0.5f && near.g < 0.5f);
        // The enemy ahead, at z 9, leaves its arrow fully transparent.
        Assert.True(aheadAlert.seta.material.GetColor("_TintColor").a <= 0f);

        behind.Kill();
        Play.Lines("1");
        // A destroyed Unity object compares equal to null, so this shows the alert went away with
        // its enemy within one frame.
        Assert.True(behindAlert == null);

        // Clearing the player reference must not make the alert log errors or destroy itself.
        aheadAlert.player = null;
        Assert.DoesNotContain("Alert", Play.Errors("2"));
        Assert.False(aheadAlert == null);
    }

    [Theory]
    [InlineData("Barn Hay")]
    [InlineData("Puddle")]
    [InlineData("Egg Collider")]
    public void AnEnemyTouchingHayAPuddleOrABrokenEggDiesOnceWhileTheCameraPansAroundIt(string hazard)
    {
        // Only the egg case needs this setup. Holding Fire2 for 100 frames lays and arms an egg,
        // and one second of Vertical=1 then walks the player forward.
        if (hazard == "Egg Collider")
            Play.Lines("100 Fire2", "60 Vertical=1");
        // Each hazard is found by the name of the object that carries its SphereCollider.
        Vector3 position = Object.FindObjectsOfType<SphereCollider>().First(c => c.gameObject.name == hazard).transform.position;
        // A second enemy far away is used to observe the freeze that a death causes.
        Enemy other = Play.SpawnEnemy(new Vector3(0, 0, 30));
        Enemy enemy = Play.SpawnEnemy(position);

        Play.Lines("1");
        // The hazard has already had a frame to kill the enemy. Calling Kill again must not be
        // counted twice.
        enemy.Kill();
        Assert.False(enemy.Alive);
        Assert.True(enemy.Animator.GetBool("Kill"));
        Assert.True(enemy.DieAudio.isPlaying);
        Assert.Equal(1, EnemiesController.Main.EnemyDeadCount);
        // Two enemies were spawned, so a count of 1 shows the dead one was subtracted only once.
        Assert.Equal(1, EnemySpawn.Main.EnemyCount);
        // During the death the camera sits under the slow-motion focus, and the other enemy cannot
        // move.
        Assert.Equal("Slow Motion Focus", Camera.main.transform.parent.gameObject.name);
        Assert.False(other.CanMove);

        // 241 frames later the camera is back behind the player and other enemies move again.
        Play.Lines("241");
        Assert.Equal("Back Camera", Camera.main.transform.parent.gameObject.name);
        Assert.True(other.CanMove);
        Play.Lines("62");
        // 62 more frames let the camera's local offset settle to zero.
        Assert.True(Camera.main.transform.localPosition.magnitude < 1e-4f);
    }

    [Fact]
    public void AGrabbedPlayerEscapesWithJumpPressesAndThatEnemyMayGrabAgainLater()
    {
        Enemy enemy = Play.SpawnEnemy(new Vector3(0, 0, 3));
        // The player is parented under the enemy's container once it is grabbed, so the loop steps
        // frames until that happens.
        while (_player.transform.parent == null)
            Play.Lines("1");
        EscapeBar bar = EscapeBar.Main;
        var slider = bar.GetComponent<Slider>();
        Transform container = Play.Get<Transform>(enemy.GetComponentInChildren<EnemyGrabController>(), "_container");

        Assert.Same(container, _player.transform.parent);
        Assert.False(_player.ControlEnabled);
        Assert.False(enemy.CanMove);
        Assert.True(MusicPlayer.Main.DespairMusic.isPlaying);
        Assert.NotNull(Camera.main.GetComponent<DespairCamera>());
        Assert.True(bar.gameObject.activeSelf);
        Assert.Equal(0.85f, slider.value);
        Play.Lines("15");
        // The bar starts at 0.85 and drains 2 per second. After 15 frames that is 0.85 − 0.5 =
        // 0.35, and its green channel tracks the value.
        Assert.Equal(0.85f - 2f * 15 / 60, slider.value, 3);
        Assert.Equal(slider.value, slider.colors.normalColor.g, 3);
        // Health drops 5 per second over 16 frames (the grab frame plus 15): 100 − 1.333 = 98.667.
        Assert.Equal(100f - 5f * 16 / 60, _player.Health, 3);

        // Each press is one frame with Jump followed by one frame without it, so every press is a
        // new key-down. The loop allows at most 30 presses.
        for (int press = 0; press < 30 && _player.transform.parent != null; press++)
            Play.Lines("1 Jump", "1");

        Assert.Null(_player.transform.parent);
        Assert.True(_player.ControlEnabled);
        Assert.True(enemy.CanMove);
        Assert.True(MusicPlayer.Main.NormalMusic.isPlaying);
        Assert.False(MusicPlayer.Main.DespairMusic.isPlaying);
        Assert.False(bar.gameObject.activeSelf);
        // The DespairCamera component is removed one frame after the escape.
        Play.Lines("1");
        Assert.Null(Camera.main.GetComponent<DespairCamera>());

        // A half-second retreat followed by a half-second wait still leaves the player free.
        Play.Lines("30 Vertical=-1", "30");
        Assert.Null(_player.transform.parent);
        // After a longer retreat and two seconds of waiting, the same enemy's container holds the
        // player again.
        Play.Lines("60 Vertical=-1", "120");
        Assert.Same(container, _player.transform.parent);
    }

    [Fact]
    public void TheSpaceKeyBlinksAndPulses()
    {
        EscapeBar.Main.Show();
        var key = Object.FindObjectOfType<PressSpace>();
        var keyUp = Play.Get<Image>(key, "_spaceUp").gameObject;

        // After 31 frames the "up" image of the space key is hidden, and after 30 more it shows
        // again.
        Play.Lines("31");
        Assert.False(keyUp.activeSelf);
        float scale = key.transform.localScale.x;
        Play.Lines("30");
        Assert.True(keyUp.activeSelf);

        Assert.NotEqual(scale, key.transform.localScale.x);
        // Between those checks the key's scale has changed, and it must stay within 0.7 to 1.3.
        Assert.InRange(key.transform.localScale.x, 0.7f, 1.3f);
    }

    [Fact]
    public void AtZeroHealthTheGameOverPanelShowsAndPlayAgainLoadsTheMainMenu()
    {
        var panel = Object.FindObjectOfType<GameOverPanel>();
        // Clicking Play Again while the player is still alive must not change the scene.
        Play.Lines("1 click=Play Again");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);

        _player.Health = 0;
        Play.Lines("30");
        // Half a second after health reaches zero, the panel is fully opaque and at full scale.
        Assert.Equal(1f, panel.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(Vector3.one, panel.transform.localScale);
        Play.Lines("1 click=Play Again");

        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ASecondRoundFindsItsOwnSingletons()
    {
        // The first round's singletons are kept so the test can check later that they were
        // destroyed.
        var first = new Object[] { CameraManager.Main, EnemiesController.Main, EnemySpawn.Main, MusicPlayer.Main, PlayerCamera.Main, SlowMotionFocus.Main };
        Host.LoadScene(Play.MainMenu);
        // These inputs click the centre of the screen in the main menu, the same point NewGame
        // uses, and then play one frame in the new Game scene.
        Play.Lines("1 mouse=640,360", "1 Fire1", "1");

        Assert.Same(Object.FindObjectOfType<CameraManager>(), CameraManager.Main);
        Assert.Same(Object.FindObjectOfType<EnemiesController>(), EnemiesController.Main);
        Assert.Same(Object.FindObjectOfType<EnemySpawn>(), EnemySpawn.Main);
        Assert.Same(Object.FindObjectOfType<MusicPlayer>(), MusicPlayer.Main);
        Assert.Same(Object.FindObjectOfType<PlayerCamera>(), PlayerCamera.Main);
        Assert.Same(Object.FindObjectOfType<SlowMotionFocus>(), SlowMotionFocus.Main);
        // Each old singleton compares equal to null because the reload destroyed it.
        Assert.All(first, main => Assert.True(main == null));
        // The camera must be attached to the new round's back container.
        Assert.Same(PlayerCamera.Main.BackCameraContainer, Camera.main.transform.parent);
    }
}
