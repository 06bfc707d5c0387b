/*
 * These tests play the Game scene and check the player's controls. Vertical walks and Horizontal
 * steers, stamina regenerates, Fire1 dashes, and a held Fire2 lays an egg that pops into an armed
 * yolk. Below the cost of 10 stamina, both the dash and the egg are refused. One test builds a
 * bare player in an empty world to check the gravity switch on jumping. Frame counts assume 60 per
 * second.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    readonly Player _player;

    public PlayerTests()
    {
        Play.Scene(Play.Game);
        _player = Player.Main;
    }

    [Fact]
    public void VerticalWalksHorizontalTurnsAndTheBodyHopsWithStepsWhileWalking()
    {
        Transform body = _player.Body;
        var particles = Play.Get<ParticleSystem>(_player.ChickenBody, "_stepParticles");

        // A third of a second of walking lifts the body in a hop.
        Play.Lines("20 Vertical=1");
        Assert.True(body.localPosition.y > 0f);
        Play.Lines("40 Vertical=1");
        Assert.Equal(0f, _player.transform.position.y);
        // After a full second the player is still on the ground and has walked 4 to 5 units along
        // z.
        Assert.InRange(_player.transform.position.z, 4f, 5f);
        Assert.True(particles.isPlaying);
        Assert.True(_player.Animator.GetBool("Move"));

        Play.Lines("40");
        // After 40 frames with no input, the body has landed again.
        Assert.Equal(0f, body.localPosition.y);
        Play.Lines("10 Horizontal=1");
        // Horizontal on its own leaves the facing unchanged. Only together with Vertical does it
        // swing the player round.
        Assert.Equal(1f, _player.transform.forward.z, 3);
        Play.Lines("10 Vertical=-1 Horizontal=1");
        Assert.True(_player.transform.forward.x < -0.5f);

        _player.Stamina = 50f;
        Play.Lines("60");
        // Stamina regenerates 20 per second, so 50 becomes 70 after 60 frames.
        Assert.Equal(70f, _player.Stamina, 1);
        Play.Lines("120");
        // 70 plus 40 would be 110, so this checks that stamina is capped at 100.
        Assert.Equal(100f, _player.Stamina);
    }

    [Fact]
    public void Fire1DashesForASecondAtTheCostOfTenStamina()
    {
        var dash = _player.GetComponent<DashController>();
        Play.Lines("60");

        // A dash takes 10 stamina at once.
        Play.Lines("1 Fire1");
        Assert.Equal(90f, _player.Stamina, 3);
        Assert.True(dash.DashAudio.isPlaying);
        Play.Lines("30 Fire1");
        Assert.True(dash.Dashing);
        Assert.True(_player.Animator.GetBool("Dash"));
        Assert.True(_player.TranslationSpeed > 10f);

        // 62 frames after the press the dash has ended, so it lasts about one second.
        Play.Lines("31");
        Assert.False(dash.Dashing);
        Assert.False(_player.Animator.GetBool("Dash"));
    }

    [Fact]
    public void ADashOrAnEggIsRefusedBelowItsStaminaCost()
    {
        Play.Lines("1");
        // 9.5 is just below the cost of 10.
        _player.Stamina = 9.5f;

        Play.Lines("1 Fire1 Fire2");

        Assert.False(_player.GetComponent<DashController>().Dashing);
        Assert.False(_player.GetComponent<EggMineThrower>().EffectAudio.isPlaying);
        Assert.Empty(Object.FindObjectsOfType<Egg>());
        // Neither action spends anything, and the frame only regenerates 20/60.
        Assert.Equal(9.5f + 20f / 60f, _player.Stamina, 3);
    }

    [Fact]
    public void Fire2TurnsGravityOffWhileJumpingAndBackOnWhenReleased()
    {
        // This player in an empty world has only an Animator, Player and JumpController.
        Host.Reset();
        var player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<Animator>();
        Player component = player.AddComponent<Player>();
        player.AddComponent<JumpController>();

        Play.Lines("1", "1 Fire2");
        Assert.False(component.ApplyGravity);
        Play.Lines("10 Fire2");
        Assert.False(component.ApplyGravity);
        Play.Lines("1");

        // Releasing Fire2 turns gravity back on within one frame.
        Assert.True(component.ApplyGravity);
    }

    [Fact]
    public void HoldingFire2PlacesAnEggThatPopsIntoAnArmedYolk()
    {
        var thrower = _player.GetComponent<EggMineThrower>();
        Play.Lines("1");

        // Two frames of Fire2 place an egg and stop the player moving.
        Play.Lines("1 Fire2", "1 Fire2");
        Egg egg = Object.FindObjectOfType<Egg>();
        Assert.True(thrower.EffectAudio.isPlaying);
        Assert.False(_player.CanMove);
        Assert.True(_player.Animator.GetBool("Egg"));
        Assert.True(egg.normal.activeSelf);
        Assert.False(egg.yolk.activeSelf);

        // After about 1.5 s of holding, the egg pops. The player can move again, and stamina lands
        // between 90 and 91.
        Play.Lines("89 Fire2");
        Assert.True(thrower.PopAudio.isPlaying);
        Assert.InRange(_player.Stamina, 90f, 91f);
        Assert.True(_player.CanMove);
        Assert.False(_player.Animator.GetBool("Egg"));
        Play.Lines("2");
        // Two frames later the yolk shows, and it grows over the next 10 frames.
        Assert.True(egg.yolk.activeSelf);
        float yolkScale = egg.yolk.transform.localScale.x;
        Play.Lines("10");

        Assert.True(egg.yolk.transform.localScale.x > yolkScale);
        Transform trigger = Play.Get<Transform>(egg.GetComponent<EggMine>(), "_colliderTransform");
        Assert.True(trigger.gameObject.activeSelf);
        Assert.Equal("BrokenEgg", trigger.tag);
        // The armed trigger is tagged BrokenEgg and is scaled to the egg's Scale.
        Assert.Equal(egg.Scale, trigger.localScale.x);
    }

    [Fact]
    public void AnEggLetGoEarlyIsRemoved()
    {
        Play.Lines("1", "30 Fire2");
        Egg egg = Object.FindObjectOfType<Egg>();

        Play.Lines("1");

        // Letting go after half a second destroys the egg, frees the player and leaves stamina at
        // 100.
        Assert.True(egg == null);
        Assert.True(_player.CanMove);
        Assert.Equal(100f, _player.Stamina);
    }
}
