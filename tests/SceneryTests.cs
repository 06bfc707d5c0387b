/*
 * These tests cover the camera rigs, the HUD bars, music and scenery effects, the bucket and water
 * flood, rope and windmill motion with drip drops, an object that survives scene loads, and the
 * Panel fade and scale transitions. Most tests load the Game scene. The TargetCamera and Panel
 * tests build bare objects in a reset world and set private fields by name. Frame counts assume 60
 * per second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneryTests
{
    [Fact]
    public void TheCameraSitsBehindThePlayerAndLeftShiftHoldsTheFrontView()
    {
        Play.Scene(Play.Game);
        PlayerCamera playerCamera = PlayerCamera.Main;
        Transform camera = Camera.main.transform;

        Play.Lines("1");
        Assert.Same(playerCamera.BackCameraContainer, camera.parent);
        Assert.Equal(Vector3.zero, camera.localPosition);
        // Holding LeftShift for a frame moves the camera into the front container, and releasing
        // it returns the camera behind the player.
        Play.Lines("1 LeftShift");
        Assert.Same(playerCamera.FrontCameraContainer, camera.parent);
        Play.Lines("1");
        Assert.Same(playerCamera.BackCameraContainer, camera.parent);

        Play.Lines("1 LeftShift");
        playerCamera.EnableFrontCamera = false;
        // Disabling the front camera while Shift is held sends the camera back at once, with no
        // extra frame needed.
        Assert.Same(playerCamera.BackCameraContainer, camera.parent);

        // SetContainer keeps an offset that eases out. After 30 frames the camera is still more
        // than 1 unit away, and after 61 frames it sits at zero.
        CameraManager.Main.SetContainer(playerCamera.FrontCameraContainer);
        Play.Lines("30");
        Assert.True(camera.localPosition.magnitude > 1f);
        Play.Lines("31");
        Assert.Equal(Vector3.zero, camera.localPosition);
    }

    [Fact]
    public void TargetCameraFollowsItsTargetWithAnOffsetAndSmoothing()
    {
        Host.Reset();
        var target = new GameObject("Target").transform;
        target.position = new Vector3(0, 0, 10);
        // A 90° turn about y makes the target's forward point along +x. The offset (0, 2, −5)
        // therefore maps to (−5, 2, 0) in world space.
        target.localRotation = Quaternion.Euler(0, 90, 0);
        var follower = new GameObject("Camera").AddComponent<TargetCamera>();
        GameScenes.Set(follower, "_target", target);
        GameScenes.Set(follower, "_positionOffset", new Vector3(0, 2, -5));

        Play.Lines("1");
        // One frame moves the camera 10/60 of the way: 10 × 10/60 ≈ 1.667 along z.
        Assert.Equal(10f * 10f / 60f, follower.transform.position.z, 3);
        Play.Lines("120");

        Assert.Equal(-5f, follower.transform.position.x, 3);
        Assert.Equal(2f, follower.transform.position.y, 3);
        // After two seconds the camera sits at the rotated offset and looks at the target.
        Assert.True(Vector3.Dot(follower.transform.forward, (target.position - follower.transform.position).normalized) > 0.999f);
    }

    [Fact]
    public void TheBarsFollowHealthAndStaminaAndATextShowsTheDeadCount()
    {
        Play.Scene(Play.Game);
        Player.Main.Health = 40;
        Player.Main.Stamina = 30;
        EnemiesController.Main.EnemyDeadCount = 3;

        Play.Lines("1");

        // Health 40 of 100 shows as 0.4.
        Assert.Equal(0.4f, Object.FindObjectOfType<HealthBar>().GetComponent<Slider>().value, 3);
        // The comparison uses two decimals because one frame of regeneration raises stamina to
        // 30.333, a value of 0.3033.
        Assert.Equal(0.3f, Object.FindObjectOfType<StaminaBar>().GetComponent<Slider>().value, 2);
        Assert.Equal("3", Object.FindObjectOfType<EnemyDeadCount>().GetComponent<Text>().text);
    }

    [Fact]
    public void NormalMusicPlaysWithSceneryEffectsAndDespairMusicHasNone()
    {
        Play.Scene(Play.Game);
        MusicPlayer music = MusicPlayer.Main;

        Play.Lines("1");
        Assert.True(music.NormalMusic.isPlaying);
        // Normal music starts exactly one scenery effect.
        Assert.Single(music.SceneryEffects, effect => effect.isPlaying);

        music.ChangeToDespair();
        // Stopping that effect by hand checks that despair music does not restart it over 15 s.
        music.SceneryEffects.First(effect => effect.isPlaying).Stop();
        Play.Lines("900");
        Assert.False(music.NormalMusic.isPlaying);
        Assert.True(music.DespairMusic.isPlaying);
        Assert.DoesNotContain(music.SceneryEffects, effect => effect.isPlaying);

        music.ChangeToNormal();
        Play.Lines("720");
        Assert.True(music.NormalMusic.isPlaying);
        Assert.False(music.DespairMusic.isPlaying);
        // Returning to normal music starts the scenery effects again.
        Assert.Contains(music.SceneryEffects, effect => effect.isPlaying);
    }

    [Fact]
    public void ADashingPlayerKnocksTheBucketLooseAndFloodsButAWalkingOneDoesNot()
    {
        Play.Scene(Play.Game);
        var bucket = Object.FindObjectOfType<PumpBucket>().GetComponent<Rigidbody>();
        var water = Play.Get<Transform>(Object.FindObjectOfType<Water>(), "_water");

        Play.Lines("150 Vertical=-1");
        // Walking backwards alone reaches z < −9 without loosening the bucket.
        Assert.True(Player.Main.transform.position.z < -9f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, bucket.constraints);
        Assert.False(water.gameObject.activeSelf);

        // One second forward, then half a second dashing backwards, knocks the bucket loose.
        Play.Lines("60 Vertical=1", "30 Fire1 Vertical=-1");
        Assert.Equal(RigidbodyConstraints.None, bucket.constraints);
        Assert.True(water.gameObject.activeSelf);
        // The trigger removes its own PumpBucket component, so it can fire only once.
        Assert.Null(bucket.GetComponent<PumpBucket>());
        Play.Lines("120");

        // Two seconds later the water has spread to scale 3.6 and is opaque.
        Assert.Equal(3.6f, water.localScale.x, 2);
        Assert.Equal(1f, water.GetComponent<MeshRenderer>().material.color.a, 2);
    }

    [Fact]
    public void TheRopeSwingsPumpsDripDropsThatVanishBelowTheFloorAndTheWindmillSpins()
    {
        Play.Scene(Play.Game);
        var rope = Play.Get<Transform>(Object.FindObjectOfType<Barn>(), "_rope");
        Transform windmill = Object.FindObjectOfType<Rotate>().transform;

        Play.Lines("30");
        Quaternion ropeRotation = rope.rotation, windmillRotation = windmill.rotation;
        Play.Lines("30");
        Assert.NotEqual(ropeRotation, rope.rotation);
        Assert.NotEqual(windmillRotation, windmill.rotation);

        Play.Lines("300");
        Drop[] drops = Object.FindObjectsOfType<Drop>();
        // After 5 more seconds only one or two drops exist, all between heights 0 and 2.
        Assert.InRange(drops.Length, 1, 2);
        Assert.All(drops, drop => Assert.InRange(drop.transform.position.y, 0f, 2f));
    }

    [Fact]
    public void ADontDestroyOnLoadObjectSurvivesSceneLoads()
    {
        Play.Scene(Play.Splash);
        GameObject music = GameObject.FindGameObjectWithTag("DestroyMe");

        Play.Lines("1");
        // The object tagged DestroyMe must still exist after the main menu loads.
        Host.LoadScene(Play.MainMenu);

        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
        Assert.True(music != null);
    }

    [Fact]
    public void PanelsFadeAndScaleInAndOutAndAHiddenOneIsDeactivated()
    {
        Host.Reset();
        var first = new GameObject("First").AddComponent<Panel>();
        var second = new GameObject("Second").AddComponent<Panel>();
        // A new Panel starts transparent at scale 0.7.
        Assert.Equal(0f, first.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0.7f, first.transform.localScale.x, 3);

        first.Show(0.5f);
        // Show(0.5) waits half a second, so after 24 frames (0.4 s) it is still transparent.
        Play.Lines("24");
        Assert.Equal(0f, first.GetComponent<CanvasGroup>().alpha);
        Play.Lines("30");
        // By frame 54 it is opaque at full scale.
        Assert.Equal(1f, first.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1f, first.transform.localScale.x);

        first.MoveToPanel(second);
        // After 20 frames of MoveToPanel, both panels are partly faded and the first one is still
        // active.
        Play.Lines("20");
        Assert.True(first.gameObject.activeSelf);
        Assert.True(first.GetComponent<CanvasGroup>().alpha < 1f);
        Assert.True(second.GetComponent<CanvasGroup>().alpha > 0f);
        Play.Lines("25");
        // After 45 frames in total, the first panel is deactivated.
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(1f, second.GetComponent<CanvasGroup>().alpha);

        first.ToggleShow();
        second.ToggleShow();
        Play.Lines("30");
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(1f, first.GetComponent<CanvasGroup>().alpha);
        // ToggleShow swaps the panels: the hidden first panel comes back and the second is
        // deactivated.
        Assert.False(second.gameObject.activeSelf);
    }
}
