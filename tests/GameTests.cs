/*
 * xUnit tests that drive the game through Program.Command and check the status line it returns.
 * xUnit builds a new instance per test, so the constructor resets Score, GameStarted, AdCounter,
 * the ad counter and the stub engine with its saved prefs before booting; without that, static
 * state would leak between tests. Each test thus starts at time zero on the boot screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Globals.Score = Globals.GameStarted = Globals.AdCounter = 0;
        AdmobAd.Instance().interstitials = 0;
        Engine.Reset();
        Program.Boot();
    }

    /// <summary>
    /// Only the last command's status is returned; the earlier ones still run in order.
    /// </summary>
    static string Run(params string[] commands) => commands.Aggregate("", (_, command) => Program.Command(command));

    [Fact]
    public void BootScreenLoadsTheGameAfterThreeAndAHalfSeconds()
    {
        // 3.4 s is 170 frames and still Boot; 0.2 s more passes the boot screen's 3.5 s.
        Assert.StartsWith("Boot", Run("wait 3.4"));
        Assert.StartsWith("Game", Run("wait 0.2"));
    }

    [Fact]
    public void PlayShowsOnlyTheScore()
    {
        // wait 3.6 is the usual way past the boot screen into the game.
        Assert.Contains("GameStarted=0 shown=[Title, Play]", Run("wait 3.6"));
        Assert.Contains("GameStarted=1 shown=[Score: 0]", Run("play"));
    }

    [Fact]
    public void TheBallRunsAndScoresAPointASecond()
    {
        Assert.Contains("[Score: 3] ball x=7.56", Run("wait 3.6", "play", "wait 2.5"));
    }

    [Fact]
    public void AClickJumpsOnlyFromTheGround()
    {
        Assert.Contains("vy=0.00", Run("wait 3.6", "click"));
        // Two clicks still give 10, so the one made in the air adds nothing; touching Ground
        // allows another jump.
        Assert.Contains("vy=10.00", Run("play", "click", "click"));
        Assert.True(Program.Find("Ball").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("vy=10.00", Run("touch Ground", "click"));
    }

    [Fact]
    public void ASpikePopsTheBallAndStopsTheScore()
    {
        Assert.Contains("GameStarted=2 shown=[Score: 1] ball popped at x=3.06", Run("wait 3.6", "play", "wait 1", "touch Spike"));
        Assert.Contains("[Score: 1,", Run("wait 2"));
    }

    [Fact]
    public void GameOverShowsTheScoresAndKeepsTheBest()
    {
        Assert.Contains("[Score: 2]", Run("wait 3.6", "play", "wait 1.5", "touch Spike", "wait 0.9"));
        Assert.Contains("[Score: 2, Best Score: 2, GameOver, Share, Rate, Restart]", Run("wait 0.2"));
        Assert.Contains("[Score: 1, Best Score: 2,", Run("restart", "play", "touch BallKiller", "wait 1.1"));
    }

    [Fact]
    public void EverySecondGameOverAsksForAnInterstitial()
    {
        Assert.Contains("ads=0", Run("wait 3.6", "play", "touch Spike", "wait 1.1"));
        // The first game over asks for no ad and the second asks for one.
        Assert.Contains("ads=1", Run("restart", "play", "touch Spike", "wait 1.1"));
    }

    [Fact]
    public void RestartGoesBackToTheTitleWithANewBall()
    {
        Assert.Contains("GameStarted=0 shown=[Title, Play] ball x=0.00", Run("wait 3.6", "play", "wait 1", "touch Spike", "wait 1.1", "restart"));
        Assert.Equal(0, Globals.Score);
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Assert.EndsWith("url=market://details?id=com.example.game", Run("wait 3.6", "rate"));
    }

    [Fact]
    public void OnlyTheBallSetsOffTheTrapWhoseSpikesFallOneByOne()
    {
        Run("wait 3.6");
        // A contact from Ground must not set off the trap; only touching the ball does.
        Engine.Contact(Program.Find("Ground"), Program.Find("FallSpike"));
        Assert.Contains("spikes=0", Run("wait 2", "touch FallSpike"));
        Assert.Contains("spikes=1", Run("wait 0.5"));
        // Spikes fall one at a time: one after half a second, all three 1.1 s later.
        Assert.Contains("spikes=3", Run("wait 1.1"));
    }

    [Fact]
    public void SpawnNextMovesTheSpawnerOnAndAddsASection()
    {
        Assert.Contains("spawner x=32.00 sections=2", Run("wait 3.6", "touch SpawnNext"));
    }

    [Fact]
    public void OnlyTheKillWallRemovesASection()
    {
        Run("wait 3.6");
        Engine.Contact(Program.Find("Ball"), Program.Sections()[0]);
        Assert.Contains("sections=1", Run("wait 0.1"));
        Assert.Contains("sections=0", Run("sweep"));
    }

    [Fact]
    public void TheCameraFollowsTheBallUntilTheGameIsOver()
    {
        Assert.Contains("ball x=0.00 vy=0.00 camera x=2.00", Run("wait 4.6"));
        Assert.Contains("ball x=7.56 vy=0.00 camera x=9.32", Run("play", "wait 2.5"));
        // After the pop the camera stays where it was.
        Assert.Contains("camera x=9.32", Run("touch Spike", "wait 1"));
    }

    [Fact]
    public void OneMusicGoesFromBootIntoTheGameAndFollowsTheSetting()
    {
        var music = Program.Find("Music");
        Run("wait 3.6");
        Assert.Same(music, GameObject.FindGameObjectsWithTag("Music").Single());
        Assert.Contains("music=0.00", Run("music Off"));
        Assert.Contains("music=0.60", Run("music On"));
        // Boot rebuilds Engine.levels in the constructor, so this rename doesn't carry into other
        // tests.
        Engine.levels[1].name = "Race";
        Assert.Contains("music=-", Run("touch Spike", "wait 1.1", "restart"));
    }
}
