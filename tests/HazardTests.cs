/*
 * Drives the level that Scenes.MainGame lays out through Host.Step, using typed input strings and
 * frame counts, then reads the scene directly to check its hazards: the squirrel, the checkpoint
 * and deathplane, the mushroom and the moving platforms. Each test begins with Play.Level,
 * searches its returned output for the "sound: …" lines that AudioSource.PlayOneShot prints, and
 * finds the current player through Play.Player. Expected numbers follow from that layout and the
 * stub physics at 60 frames per second.
 */
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using UnityEngine;
using Xunit;
using static UnityEngine.GameObject;
using static UnityEngine.Object;

public class HazardTests
{
    [Fact]
    public void SquirrelKillsThePlayerAndANewOneSpawnsThatTheCameraFollows()
    {
        var output = Play.Level();
        var first = Play.Player();
        Play.Touch(FindObjectOfType<SquirrelController>().transform.position);
        Assert.Contains("sound: hit", output.ToString());
        // The first player is destroyed, so its implicit bool is false.
        Assert.False(first);
        // -4.50 is where a 1-unit box rests on the main floor, whose top is at -5.
        Assert.Contains("player (0.00, -4.50)", Host.Step(""));
        Assert.Equal(Play.Player().transform, FindObjectOfType<CinemachineVirtualCameraBase>().Follow);
    }

    [Fact]
    public void CheckpointDropsADeathPlaneIntoTheGapAndRespawnsThePlayerThere()
    {
        Play.Level();
        // 300 frames of full right input take the player past the checkpoint at x 24.
        Host.Step("Horizontal=1 300");
        Assert.False(FindObjectOfType<CheckpointController>());
        var plane = FindObjectOfType<DeathplaneController>().transform.position;
        Assert.Equal((24f, -9.5f), (plane.x, plane.y));
        Play.Touch(new Vector3(29f, -7f));
        // Sixty frames later, the player stands at the checkpoint's x, resting on the floor.
        Assert.Contains("player (24.00, -4.50)", Host.Step("60"));
    }

    [Fact]
    public void MushroomSquashesThrowsThePlayerUpAndStretchesBack()
    {
        var output = Play.Level();
        var mushroom = FindObjectOfType<MushroomController>().transform;
        Play.Touch(mushroom.position);
        Host.Step("4");
        // At rest the mushroom's centre is at -4.5, so below -4.6 means it has sunk as it
        // squashes.
        Assert.True(mushroom.localScale.y < 0.8f && mushroom.position.y < -4.6f);
        Host.Step("16");
        Assert.True(Play.Player().transform.position.y > -3.5f);
        Assert.InRange(mushroom.localScale.y, 0.85f, 1.15f);
        Assert.Contains("sound: bounce", output.ToString());
    }

    [Fact]
    public void PlayerLandingOnAPlatformRidesItUntilSteppingOffUnlessItIsAnEnemy()
    {
        var output = Play.Level();
        var platform = FindObjectOfType<PlatformController>().transform;
        Play.Touch(platform.position + Vector3.up);
        Host.Step("30");
        Assert.Equal(platform, Play.Player().transform.parent);
        var offset = Play.Player().transform.position.x - platform.position.x;
        Host.Step("30");
        // While the player rides, its x offset from the platform holds to two decimals.
        Assert.Equal(offset, Play.Player().transform.position.x - platform.position.x, 2);
        Host.Step("Horizontal=1 30");
        Assert.Null(Play.Player().transform.parent);
        platform.gameObject.tag = "Enemy";
        var player = Play.Player();
        Play.Touch(platform.position + Vector3.up);
        Host.Step("30");
        Assert.Null(player.transform.parent);
        Assert.Contains("sound: hit", output.ToString());
    }

    [Fact]
    public void PlatformsTurnAtBothBounds()
    {
        Play.Level();
        var platforms = FindObjectsOfType<PlatformController>();
        var xs = new List<float>();
        var ys = new List<float>();
        for (int i = 0; i < 420; i++)
        {
            Host.Step("");
            xs.Add(platforms[0].transform.position.x);
            ys.Add(platforms[1].transform.position.y);
        }
        // Bounds of 2 around the starting x of 29 and y of -3.25 give 27 to 31 and -5.25 to -1.25,
        // with a few hundredths allowed past each bound.
        Assert.InRange(xs.Min(), 26.97f, 27f);
        Assert.InRange(xs.Max(), 31f, 31.03f);
        Assert.InRange(ys.Min(), -5.28f, -5.25f);
        Assert.InRange(ys.Max(), -1.25f, -1.22f);
        Assert.True(xs.Last() > 28f && ys.Last() > -4.25f);
    }

    [Fact]
    public void SquirrelWalksTheLedgeAndTurnsAtEitherEdge()
    {
        Play.Level();
        var squirrel = FindObjectOfType<SquirrelController>();
        Assert.True(squirrel.isFacingRight);
        var xs = new List<float>();
        for (int i = 0; i < 600; i++)
        {
            Host.Step("");
            xs.Add(squirrel.transform.position.x);
            Assert.Equal(squirrel.isFacingRight ? 1f : -1f, squirrel.transform.localScale.x);
        }
        // The squirrel turns when its groundCheck, 0.6 ahead and mirrored by the -1 x scale,
        // leaves the ledge at -12 or -6. That puts its centre near -11.4 and -6.6.
        Assert.InRange(xs.Min(), -11.6f, -11.3f);
        Assert.InRange(xs.Max(), -6.7f, -6.4f);
        Assert.Equal(squirrel.speed, Mathf.Abs(squirrel.rb.velocity.x));
    }
}
