/*
 * Provides the Play helpers that the level tests share, and checks the title menu, its buttons and
 * the timed transition screens. Play.Open resets the host before loading a scene, and Level also
 * routes Console output into a StringWriter so tests can search logged events. Test
 * parallelization is turned off because every test drives the same static Host, Console and Time
 * state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.GameObject;
using static UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static void Open(string scene)
    {
        Host.Open();
        SceneManager.LoadScene(scene);
        // One step after loading lets the new scene's objects exist before a test looks them up.
        Host.Step("");
    }

    public static StringWriter Level()
    {
        Open("MainGame");
        var output = new StringWriter();
        // Console.SetOut replaces the process-wide writer, so each call drops the capture of the
        // previous test.
        Console.SetOut(output);
        Host.Step("");
        return output;
    }

    public static GameObject Player()
    {
        return FindGameObjectWithTag("Player");
    }

    public static void Touch(Vector3 position)
    {
        // Moving the player and then stepping once lets anything at that spot react before the
        // caller checks.
        Player().transform.position = position;
        Host.Step("");
    }
}

public class MenuTests
{
    [Fact]
    public void TitleMenuOpensTheChosenScreenAndItsBackButtonReturns()
    {
        Host.Open();
        Assert.Equal("TitleScreen | cursor Controls", Host.Step("DownArrow"));
        Assert.Equal("ControlsScreen", Host.Step("Return"));
        Assert.Equal("TitleScreen | cursor Start", Host.Step("XBoxA"));
    }

    [Fact]
    public void CursorWrapsAtBothEndsAndMovesOnceWhileHeld()
    {
        Host.Open();
        // Holding W for two frames still moves the cursor only once, wrapping from Start to Quit.
        Assert.Equal("TitleScreen | cursor Quit", Host.Step("W 2"));
        Assert.Equal("TitleScreen | cursor Start", Host.Step("S 2"));
        Assert.Equal("TitleScreen | cursor Quit", Host.Step("VerticalStick=-1"));
        Host.Step("");
        Assert.Equal("TitleScreen | cursor Start", Host.Step("VerticalPad=-1 30"));
    }

    [Theory]
    [InlineData("XBoxA", "IntroScreen", false)]
    [InlineData("DownArrow 2|DownArrow 2|Space", "CreditsScreen", false)]
    [InlineData("UpArrow 2|Return", "TitleScreen | cursor Quit", true)]
    public void EachButtonLeadsWhereItShould(string lines, string screen, bool quits)
    {
        Host.Open();
        string shown = null;
        // Inputs separated by '|' run as separate steps, and only the last returned text is
        // compared.
        foreach (var line in lines.Split('|'))
        {
            shown = Host.Step(line);
        }
        Assert.Equal(screen, shown);
        // Only the Quit row, reached by wrapping up from Start, sets Engine.quit while the title
        // stays shown.
        Assert.Equal(quits, Engine.quit);
    }

    [Theory]
    [InlineData("IntroScreen", "MainGame")]
    [InlineData("NeutralEndScreen", "TitleScreen")]
    public void TransitionLeavesAfterItsWaitTimeOrOnAPress(string scene, string next)
    {
        Play.Open(scene);
        // After 600 frames the scene is still showing, and the very next step leaves for the
        // target.
        Assert.Equal(scene, Host.Step("600"));
        Assert.StartsWith(next, Host.Step(""));
        Play.Open(scene);
        // A fresh load then leaves on the first press instead of waiting.
        Assert.StartsWith(next, Host.Step("Space"));
    }
}
