/*
 * Plays the example's levels through the stub frame loop and checks moving, tilting, power,
 * firing, box spawning, scoring, game over and quitting. The constructor resets the static
 * quitting flag, the played sounds and the score, then rebuilds the levels and plays one frame, so
 * the scene's scripts have had their Start before a test holds any input. Each test then drives
 * frames with Play and finds objects by name in Engine.objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job played on the example's levels through the stand-in's frame loop.
// One class, so the tests never run in parallel over the shared score and scene.
public class JobTests
{
    public JobTests()
    {
        Application.quitting = false;
        AudioSource.played.Clear();
        // The score has no reset here, so adding its own negative brings it back to zero.
        Score.addScore(-Score.getScore());
        Program.SetUp();
        Play(1);
    }

    private static Transform Cannon => Named("Cannon")[0].transform;

    /// <summary>
    /// Matching is on the exact name, so clones, named "(Clone)" by Instantiate, are looked up
    /// apart from the prefab's name.
    /// </summary>
    private static List<GameObject> Named(string name) => Engine.objects.Where(o => o.name == name).ToList();

    private static void Play(int frames, params string[] held) => Play(frames, 0, held);

    private static void Play(int frames, float wheel, params string[] held)
    {
        for (int i = 0; i < frames; i++)
        {
            // The same held set is passed every frame, so a key held across frames is a key-down
            // only on the first of them.
            Engine.Frame(held, wheel);
        }
    }

    [Fact]
    public void MovesWithinBounds()
    {
        Play(90, "right");
        Assert.Equal(5, Cannon.position.x);
        Play(200, "LEFT");
        Assert.Equal(-5, Cannon.position.x);
    }

    [Theory]
    [InlineData("up", 1)]
    [InlineData("w", 1)]
    [InlineData("UP", 1)]
    [InlineData("down", -1)]
    [InlineData("s", -1)]
    [InlineData("DOWN", -1)]
    public void Tilts(string held, int raise)
    {
        float before = Cannon.up.y;
        Play(10, held);
        Assert.Equal(raise, Math.Sign(Cannon.up.y - before));
    }

    [Fact]
    public void SetsPowerWithinBounds()
    {
        Play(1, 0.5f);
        Assert.Contains("Velocity: 30", GUI.labels);
        Play(60, "+");
        Assert.Contains("Velocity: 50", GUI.labels);
        // The first frame still carries the + held before
        Play(2, -1f);
        Assert.Contains("Velocity: 0.1", GUI.labels);
    }

    [Theory]
    [InlineData("f")]
    [InlineData("space")]
    [InlineData("Fire!")]
    public void FiresOnce(string held)
    {
        Play(5, held);
        GameObject ball = Assert.Single(Named("Sphere"));
        Assert.Equal(Cannon.up.z * 20, ball.GetComponent<Rigidbody>().velocity.z, 3);
        Assert.Equal(new[] { "cannonShot" }, AudioSource.played);
    }

    [Theory]
    [InlineData("b")]
    [InlineData("Box!")]
    public void SpawnsBox(string held)
    {
        // Three frames of holding must still give a single clone, since only the first is a
        // key-down.
        Play(3, held);
        Assert.Equal(new Vector3(0, 10, 10), Assert.Single(Named("Box(Clone)")).transform.position);
    }

    [Fact]
    public void BallSmashesBoxesOnly()
    {
        Play(3, "f");
        // The ball touches the cannon first
        Assert.Single(Named("Cannon"));
        Assert.Equal(0, Score.getScore());
        Play(80);
        Assert.Empty(Named("Box"));
        Assert.Equal(100, Score.getScore());
        Assert.Contains("crateSmash", AudioSource.played);
    }

    [Fact]
    public void FallenBallIsRemoved()
    {
        Play(1, "f");
        Assert.Single(Named("Sphere"));
        Play(240);
        Assert.Empty(Named("Sphere"));
    }

    [Fact]
    public void GameOverAt300UnlessDebug()
    {
        Play(1, "Debug");
        Score.addScore(300);
        Play(2);
        Assert.Single(Named("Score"));
        Play(1, "Debug");
        // Two frames are needed because a level asked for during a frame loads at that frame's
        // end, and its scripts first run and draw on the next.
        Play(2);
        Assert.Single(Named("GameOver"));
        Assert.Contains("Game Over!\nYour score was: 300", GUI.labels);
    }

    [Theory]
    [InlineData("q", false)]
    [InlineData("escape", false)]
    [InlineData("q", true)]
    [InlineData("escape", true)]
    public void Quits(string key, bool gameOver)
    {
        // Adding 0 leaves the score below the game-over total, so the Play level stays loaded.
        Score.addScore(gameOver ? 300 : 0);
        Play(1);
        Assert.Equal(gameOver, Named("GameOver").Any());
        Play(1, key);
        Assert.True(Application.quitting);
    }
}
