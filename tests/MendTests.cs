/*
 * Follows flows that span scenes: choosing a mode with music on, ending three-point and freestyle
 * games in the high-score table, and sorting a missed ball into brick or air ball. Static
 * GameScript fields hold the results across frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MendTests
{
    [Fact]
    public void ModeChoiceFadesTheMusicOutThenLoadsTheGame()
    {
        Play.Scene("GameMode_Scene", ("music_setting", 1));
        Engine.Run(2f);
        // Click reports whether a button with that text took the click; 3 POINT CHALLENGE stores
        // mode 1.
        Assert.True(Engine.Click("3 POINT CHALLENGE"));
        Assert.Equal(1, PlayerPrefs.GetInt("gameMode"));
        Engine.Run(1f);
        Assert.Equal("GameMode_Scene", Engine.Scene);
        // One second after the choice the scene is unchanged and the music is near half volume, so
        // it is fading before the load.
        Assert.InRange(GameObject.Find("GameModeScript").audio.volume, 0.4f, 0.6f);
        Engine.Run(1.1f);
        Assert.Equal("Game_Scene1", Engine.Scene);
    }

    [Fact]
    public void ThreePointScoresGoToTheirOwnTableHighlighted()
    {
        Play.Scene("Game_Scene1", ("gameMode", 1), ("music_setting", 1));
        Engine.Run(10f);
        Play.GrabAndThrow();
        Play.Basket();
        Engine.Frame();
        Assert.Equal(300, GameScript.gameScore);
        Engine.Run(1f);
        Play.Basket();
        Engine.Frame();
        // The first basket gives 300 and the second adds 350.
        Assert.Equal(650, GameScript.gameScore);
        Engine.Run(90f);
        Assert.Equal("HiScore_Scene", Engine.Scene);
        // Three-point scores have their own table, and the new 650 is highlighted with
        // customSkin2.
        Assert.Equal(new[] { "THREE POINT CHALLENGE ", "1)    000650" }, Play.Labels.Take(2));
        Assert.Equal("customSkin2", Engine.Drawn.Single(d => d.Text == "1)    000650").Skin.name);

        // Play.Scene clears PlayerPrefs, so this shows that a game without a basket stores no
        // score and returns to the main menu.
        Play.Scene("Game_Scene1", ("gameMode", 1), ("music_setting", 1));
        Engine.Run(100f);
        Assert.Equal("MainMenu_Scene", Engine.Scene);
        Assert.DoesNotContain(Engine.Prefs.Keys, key => key.StartsWith("THREE POINT") || key == "currentscore");
    }

    [Fact]
    public void AQuickFirstGrabInAFreestyleGameSavesTheGameScoreNotTheRunOfHits()
    {
        Play.Scene("Game_Scene1", ("gameMode", 4), ("music_setting", 1));
        // The throw comes at 6.02 s, just after the ball appears.
        Engine.Run(6.02f);
        Play.GrabAndThrow();
        Play.Basket();
        Engine.Frame();
        Engine.Run(1f);
        Play.Basket();
        Engine.Frame();
        int score = GameScript.gameScore;
        Engine.Run(92f);
        Assert.Equal("HiScore_Scene", Engine.Scene);
        // The table and currentscore hold the game score, not the count of consecutive hits.
        Assert.Equal(new[] { " Your Best Scores ", "1)    " + score.ToString("000000"), "2)    000000" }, Play.Labels.Take(3));
        Assert.Equal(score, PlayerPrefs.GetInt("currentscore"));
    }

    [Fact]
    public void ABallThatHitTheRimIsABrickAndOneThatHitNothingIsAnAirBall()
    {
        Assert.Equal((true, false), Miss("hit rim", "hit floor"));
        Assert.Equal((false, true), Miss("hit floor"));
    }

    [Fact]
    public void ABallThatScoredIsNoMissWhenItIsDisabled()
    {
        Play.Scene("Game_Scene1", ("gameMode", 3));
        Engine.Run(6.1f);
        Play.Basket();
        Engine.Run(2f);
        Object.Destroy(Play.Ball);
        Engine.Frame();
        Assert.Equal((1, 0, 0), (GameScript.consecutiveHits, GameScript.consecutiveMisses, GameScript.totalMissCounter));
    }

    /// <summary>The ball's contacts, then the ball disabled: (brick, air ball).</summary>
    static (bool, bool) Miss(params string[] contacts)
    {
        Play.Scene("Game_Scene1", ("gameMode", 3));
        Engine.Run(6.1f);
        // The flags are static and outlive scene loads, so they are cleared before the contacts.
        GameScript.toProcessBrick = GameScript.toProcessAirBall = false;
        foreach (string contact in contacts)
            Program.Run(contact);
        Object.Destroy(Play.Ball);
        Engine.Frame();
        return (GameScript.toProcessBrick, GameScript.toProcessAirBall);
    }
}
