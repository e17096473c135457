/*
 * Drives the Outdoors scene through host commands and checks player movement, animator flags,
 * rising in water and health text. Each test reloads the scene, sends axis, set, click, call and
 * wait commands, then reads the Transform, Animator flags and UI text.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class PlayerTests
{
    [Fact]
    public void AxesMoveThePlayerAndDriveTheAnimator()
    {
        Load("Outdoors");
        Transform player = Obj("Player").transform;
        var anim = Get<Animator>("Model");
        var control = Get<AnimControl>("Player");
        // Holding Vertical for 0.4 s must carry the player about 2 units along z; the 1.8 to 2.2
        // range allows roughly 4.5 to 5.5 units per second.
        Run("axis Vertical 1", "wait 0.4");
        Assert.InRange(player.position.z, 1.8f, 2.2f);
        Assert.True(anim.bools["IsRunning"]);
        Assert.False(anim.bools["IsFalling"]);
        // Horizontal alone keeps IsRunning set, and releasing both axes clears it within 0.1 s.
        Run("axis Vertical 0", "axis Horizontal 1", "wait 0.1");
        Assert.True(anim.bools["IsRunning"]);
        Run("axis Horizontal 0", "wait 0.1");
        Assert.False(anim.bools["IsRunning"]);

        // Dropping from y 8 sets IsFalling; after 2 s the player must have landed at y about 1.
        Run("set Player Transform position 0,8,0", "wait 0.1");
        Assert.True(anim.bools["IsFalling"]);
        Run("wait 2");
        Assert.False(anim.bools["IsFalling"]);
        Assert.InRange(player.position.y, 0.99f, 1.01f);

        // A click shows the slider at about 0.55 to 0.6 and hides it within 0.7 s.
        Run("click Ground");
        Assert.Contains("Attack", anim.triggers);
        Assert.True(control.slider.gameObject.activeSelf);
        Assert.InRange(control.slider.value, 0.55f, 0.6f);
        Run("wait 0.7");
        Assert.False(control.slider.gameObject.activeSelf);
    }

    [Fact]
    public void WaterAndLadderLetThePlayerRise()
    {
        Load("Outdoors");
        var move = Get<FirstPersonMovement>("Player");
        Transform player = move.transform;
        float surface = Obj("Water").transform.position.y;
        // Three units below the surface counts as underwater, and 0.3 s of Jump raises the player
        // 0.8 to 1 unit.
        Run($"set Player Transform position 0,{surface - 3},0", "wait 0.1");
        Assert.True(move.IsUnderwater);
        float y = player.position.y;
        Run("axis Jump 1", "wait 0.3");
        Assert.InRange(player.position.y, y + 0.8f, y + 1f);
        Run($"set Player Transform position 0,{surface + 5},0", "wait 0.1");
        Assert.False(move.IsUnderwater);

        // After a stop on the ground, the spot -3,1,-2.5 also reports IsUnderwater and lets Jump
        // lift the player above 1.8.
        Run("axis Jump 0", "set Player Transform position 0,1,0", "wait 0.1", "set Player Transform position -3,1,-2.5", "wait 0.1");
        Assert.True(move.IsUnderwater);
        Run("axis Jump 1", "wait 0.3");
        Assert.True(player.position.y > 1.8f);
        Run("set Player Transform position 0,1,0", "wait 0.1");
        Assert.False(move.IsUnderwater);
    }

    [Fact]
    public void DamageShowsInTheHpTextAndZeroTriggersDie()
    {
        Load("Outdoors");
        var hp = Get<Text>("HP");
        var anim = Get<Animator>("Model");
        // Damage of 25, then 74.5, leaves 0.5 without Die; only the last 0.5, reaching 0.0, fires
        // Die.
        Run("call Player playerHealth TakeDamage 25", "wait 0.02");
        Assert.Equal("75.0", hp.text);
        Run("call Player playerHealth TakeDamage 74.5", "wait 0.02");
        Assert.Equal("0.5", hp.text);
        Assert.DoesNotContain("Die", anim.triggers);
        Run("call Player playerHealth TakeDamage 0.5", "wait 0.02");
        Assert.Equal("0.0", hp.text);
        Assert.Contains("Die", anim.triggers);
    }
}
