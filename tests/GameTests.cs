/*
 * Plays Game_Scene1 games through the host. Engine.Run and Engine.Frame advance frames,
 * Engine.Finger feeds touches, and "exit" and "hit" commands stand for ball contacts. Results are
 * read from the digit textures, the static GameScript fields, PlayerPrefs and the scene name. Each
 * test's timings count from the frame that Play.Scene runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// The object is looked up on each use, because every test loads a new scene with new objects.
    /// </summary>
    static GameScript Game { get { return GameObject.Find("GameScript").GetComponent<GameScript>(); } }

    [Fact]
    public void PracticeGameGrabThrowScoreCountDownAndEnd()
    {
        Play.Scene("Game_Scene1", ("gameMode", 3));
        // The ball is absent at 5.9 s and present at 6.1 s, so play begins between the two.
        Engine.Run(5.9f);
        Assert.Null(Play.Ball);
        Engine.Run(0.2f);
        Rigidbody ball = Play.Ball.rigidbody;
        // The clock digits are minutes, tens and ones, so this reads one minute thirty.
        Assert.Equal("130", Play.Clock);
        Vector2 grab = Play.BallOnScreen;
        Engine.Finger(TouchPhase.Began, grab);
        Assert.True(ball.isKinematic);
        Assert.Equal(7.6f, ball.transform.position.y, 3);
        Assert.Equal(15.2f, ball.transform.position.z, 3);
        // Ending the touch 200 pixels higher throws the ball with 7.5 up, 7.5 forward and nothing
        // sideways.
        Engine.Finger(TouchPhase.Ended, grab + new Vector2(0, 200));
        Assert.False(ball.isKinematic);
        Assert.Equal((0f, 7.5f, 7.5f), (ball.velocity.x, (float) System.Math.Round(ball.velocity.y, 3), (float) System.Math.Round(ball.velocity.z, 3)));

        Play.Basket();
        Engine.Frame();
        Assert.Equal("01", Play.Digit("ScoreTensRenderer") + Play.Digit("ScoreOnesRenderer"));
        Engine.Run(1f);
        Assert.Equal("129", Play.Clock);

        Transform hoop = GameObject.Find("hoop").transform;
        // The hoop stays at z 25 through 35.9 s and has moved by 36.1 s.
        Engine.Run(28.8f);
        Assert.Equal(25f, hoop.position.z);
        Engine.Run(0.2f);
        Assert.NotEqual(25f, hoop.position.z);

        // By 96.1 s the clock reads 000, and the single basket's score of 1 is stored both in best
        // slot 0 and in currentscore.
        Engine.Run(60f);
        Assert.Equal("000", Play.Clock);
        Assert.Equal(1, PlayerPrefs.GetInt(" Your Best Scores score0"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentscore"));
        // The high-score scene loads between 98.8 s and 99 s.
        Engine.Run(2.7f);
        Assert.Equal("Game_Scene1", Engine.Scene);
        Engine.Run(0.2f);
        Assert.Equal("HiScore_Scene", Engine.Scene);
    }

    [Fact]
    public void IntroPansTheCameraToFirstCameraAndGoes()
    {
        Play.Scene("Game_Scene1", ("gameMode", 3));
        Engine.Run(6f);
        Assert.Equal(GameObject.Find("firstCamera").transform.position, Camera.main.transform.position);
        Assert.Null(GameObject.Find("intro"));
    }

    [Fact]
    public void BackLeavesForTheMenu()
    {
        Play.Scene("Game_Scene1", ("gameMode", 3));
        Engine.Click("BACK");
        Assert.Equal("MainMenu_Scene", Engine.Scene);
    }

    [Fact]
    public void ShootBallThrowsFromAbovePlayerCubeWithTheModesVelocityAndBackspin()
    {
        Play.Scene("Game_Scene1", ("gameMode", 1));
        Program.Run("send GameScript shootBall");
        GameObject shot = Play.Ball;
        Assert.Equal("basketballPrefab(Clone)", shot.name);
        Assert.Equal(new Vector3(0, 8, -20), shot.transform.position);
        float power = Game.genShootPower();
        // The expected velocity comes from the game's own helpers, with 0.1 allowed on each axis;
        // the spin is about x only and is three times the power.
        Vector3 aim = Game.genShootingVelocity(power, 0, Game.genShootAngle());
        Vector3 jitter = shot.rigidbody.velocity - aim;
        Assert.All(new[] { jitter.x, jitter.y, jitter.z }, d => Assert.InRange(d, -0.1f, 0.1f));
        Assert.Equal(new Vector3(3 * power, 0, 0), shot.rigidbody.angularVelocity);
    }

    [Fact]
    public void RandomPlayerPositionStaysInTheModesBoundsAndTimeReadsAsMinutesAndSeconds()
    {
        Play.Scene("Game_Scene1", ("gameMode", 1));
        for (int i = 0; i < 20; i++)
        {
            Program.Run("send GameScript genRandomPlayerPosition");
            Vector3 p = GameObject.Find("playerCube").transform.position;
            Assert.InRange(p.x, -20f, 20f);
            Assert.InRange(p.z, -27f, -18f);
            Assert.Equal(7f, p.y);
        }
        // 125.7 s is 2 minutes and 5 seconds, and the fraction is dropped.
        Assert.Equal("02:05", Game.secondsToTimeString(125.7f));
    }

    [Fact]
    public void FreestyleScoresByDistanceAndTheRunOfHits()
    {
        Play.Scene("Game_Scene1", ("gameMode", 4));
        Engine.Run(6.1f);
        // The cast applies before the multiply, so a distance of 12.9 gives 12 × 20 = 240.
        int points = (int) Game.shootDistance() * 20;
        Play.Basket();
        Engine.Frame();
        Assert.Equal(points, GameScript.gameScore);
        Engine.Run(1f);
        Play.Basket();
        Engine.Frame();
        // A second basket in a row earns the same points again, plus 100.
        Assert.Equal(2 * points + 100, GameScript.gameScore);
    }

    [Fact]
    public void FloorBetweenTheScoreZonesCancelsThePass()
    {
        Play.Scene("Game_Scene1", ("gameMode", 3));
        Engine.Run(6.1f);
        // A floor hit between leaving score1 and score2 breaks the sequence, so no point is given
        // and the run of hits resets.
        foreach (string command in new[] { "exit aboveRim", "exit score1", "hit floor", "exit score2" })
            Program.Run(command);
        Engine.Frame();
        Assert.Equal(0, GameScript.consecutiveHits);
        Assert.Equal("0", Play.Digit("ScoreOnesRenderer"));
    }

    [Fact]
    public void TouchesThatMissOrRestTooLongHoldNoBall()
    {
        Play.Scene("Game_Scene1", ("gameMode", 3));
        Engine.Run(6.1f);
        Rigidbody ball = Play.Ball.rigidbody;
        // A touch far from the ball does not grab it, and the clock still reads 130 after 1.1 s.
        Engine.Finger(TouchPhase.Began, new Vector2(5, 5));
        Engine.Run(1.1f);
        Assert.False(ball.isKinematic);
        Assert.Equal("130", Play.Clock);

        Vector2 grab = Play.BallOnScreen;
        Engine.Finger(TouchPhase.Began, grab);
        // Holding still for 101 frames gives the ball back to gravity, and ending the touch
        // afterwards throws nothing.
        for (int i = 0; i <= 100; i++)
            Engine.Finger(TouchPhase.Stationary, grab);
        Assert.False(ball.isKinematic);
        Assert.True(ball.useGravity);
        Engine.Finger(TouchPhase.Ended, grab + new Vector2(0, 200));
        Assert.Equal(new Vector3(0, 0, 0), ball.velocity);
    }
}
