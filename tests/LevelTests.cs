/*
 * Plays the main level through the shared Play helpers and checks the text each Host.Step returns,
 * along with captured console output and live component state. Each test loads a fresh scene, so
 * its steps build only on earlier steps in the same test.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.GameObject;
using static UnityEngine.Object;

public class LevelTests
{
    [Fact]
    public void PlayerRunsTurnsAndJumpsOnlyFromTheGround()
    {
        var output = Play.Level();
        var anim = Play.Player().GetComponent<Animator>();
        Host.Step("Horizontal=1 30");
        Assert.True(anim.GetBool("isRunning") && Play.Player().transform.position.x > 2f);
        Host.Step("HorizontalStick=-1");
        Assert.Equal(-1f, Play.Player().transform.localScale.x);
        Host.Step("Space 20");
        Assert.False(anim.GetBool("isGrounded"));
        Host.Step("W 60");
        // Splitting on "jump" gives two parts only when it was logged exactly once, so pressing W
        // while airborne must not start a second jump.
        Assert.Equal(2, output.ToString().Split("jump").Length);
        // Sixty more frames let the player come down, and the returned text is then expected to
        // hold the coordinate -4.50.
        Assert.Contains("-4.50)", Host.Step("60"));
        Assert.True(anim.GetBool("isGrounded") && !anim.GetBool("isRunning"));
    }

    [Fact]
    public void NutsCountUpAndTurnGoldWhenAllAreTaken()
    {
        var output = Play.Level();
        // Read before any pickup, while all three nuts still exist, so Touch can later reach the
        // one that running and jumping never collect.
        var last = FindGameObjectsWithTag("Nut").Last().transform.position;
        Assert.Contains("| 1 / 3 |", Host.Step("Horizontal=1 60"));
        Assert.Contains("sound: pickup", output.ToString());
        Assert.Contains("| 2 / 3 |", Host.Step("Space 30"));
        Play.Touch(last);
        // Taking the third nut changes the counter's colour to (1, 0.8, 0).
        Assert.Contains("| 3 / 3 (1, 0.8, 0) |", Host.Step(""));
    }

    [Fact]
    public void TimerShowsMinutesSecondsAndHundredths()
    {
        Play.Open("MainGame");
        // The expected values fit each frame adding 1/60 s: 11.50 plus one frame is about 11.517,
        // shown as 11.52, and 2909 more frames add 48.483 s to reach exactly 60 s, shown as
        // 1:00.00.
        Assert.EndsWith("| 0:01.00", Host.Step("60"));
        Assert.EndsWith("| 0:01.50", Host.Step("30"));
        Assert.EndsWith("| 0:11.50", Host.Step("600"));
        Assert.EndsWith("| 0:11.52", Host.Step(""));
        Assert.EndsWith("| 1:00.00", Host.Step("2909"));
    }

    [Fact]
    public void PauseStopsTimeAndJumpsAndSelectLeavesForTheIntro()
    {
        var output = Play.Level();
        var bgm = FindObjectOfType<AudioManager>().bgm;
        var paused = Host.Step("Escape");
        Assert.EndsWith("| Paused", paused);
        // Identical text after 30 frames with Space held means nothing moved and no jump happened
        // while paused.
        Assert.Equal(paused, Host.Step("Space 30"));
        Assert.False(bgm.isPlaying);
        Assert.DoesNotContain("Paused", Host.Step("StartButton"));
        Assert.True(bgm.isPlaying && Time.timeScale == 1f);
        Assert.DoesNotContain("jump", output.ToString());
        Host.Step("Escape");
        // Select is pressed from the pause state here and must still restore the time scale on
        // leaving.
        Assert.Equal("IntroScreen", Host.Step("XboxSelect"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(1, "Neutral Ending", "NeutralEndScreen")]
    [InlineData(3, "Best Ending", "GoodEndScreen")]
    public void GoalStopsTheRunAndEndsByTheNutsTaken(int nuts, string log, string ending)
    {
        var output = Play.Level();
        foreach (var nut in FindGameObjectsWithTag("Nut").Take(nuts))
        {
            Play.Touch(nut.transform.position);
        }
        var goal = FindObjectOfType<GoalController>();
        // The player is placed just left of the goal so that running right for ten frames carries
        // it in.
        Play.Touch(goal.transform.position + Vector3.left);
        Assert.Contains("(0, 255, 0)", Host.Step("Horizontal=1 10"));
        Assert.Null(Play.Player().GetComponent<PlayerController>());
        // With the controller removed, Escape no longer pauses, and these frames give the fade
        // time to build.
        Assert.DoesNotContain("Paused", Host.Step("Escape 120"));
        Assert.True(goal.fade.color.a > 0.9f);
        // Another 120 frames pass before the ending screen chosen by the nut count loads.
        Assert.StartsWith(ending, Host.Step("120"));
        Assert.Contains(log, output.ToString());
    }
}
