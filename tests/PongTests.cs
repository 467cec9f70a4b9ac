/*
 * Drives the Pong scene through Program.Build and Program.Play, a fixed 0.02 s per frame, and
 * checks positions, speeds, scores and printed sounds. xUnit builds a new instance per test, so
 * the constructor rebuilds the scene each time, but the static scores carry over and are set by
 * the tests that read them. Console output is captured so that played clips and animations can be
 * matched as text.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PongTests
{
    StringWriter output = new();
    GameObject ball;
    BallScript ballScript;

    public PongTests()
    {
        Console.SetOut(output);
        Program.Build();
        ball = GameObject.Find("Ball");
        ballScript = ball.GetComponent<BallScript>();
    }

    static void Frames(int count, params string[] keys) => Program.Play(count, keys);

    static float Y(string name) => GameObject.Find(name).transform.position.y;

    [Fact]
    public void PaddlesMoveWithTheirKeysAndStopAtTheEdge()
    {
        ballScript.speed = new Vector2(0f, 0f);
        Frames(10, "w", "down");
        Frames(10, "w", "s", "up", "down");
        // Ten frames reach 1.8, which is 0.18 a frame; the ten frames with both keys of each pair
        // held left the paddles still.
        Assert.Equal(1.8f, Y("PaddleLeft"), 3);
        Assert.Equal(-1.8f, Y("PaddleRight"), 3);
        Frames(100, "s", "up");
        // Each paddle's end, 1 from its centre, may pass the view edge at ±5 by at most one 0.18
        // step.
        Assert.InRange(Y("PaddleLeft") - 1f, -5.18f, -5f);
        Assert.InRange(Y("PaddleRight") + 1f, 5f, 5.18f);
    }

    [Fact]
    public void BallFliesAndTurnsBackAtTopAndBottom()
    {
        ballScript.speed = new Vector2(0f, 10f);
        Frames(1);
        Assert.Equal(0.2f, ball.transform.position.y, 3);
        Frames(30);
        Assert.Equal(-10f, ballScript.speed.y);
        Frames(50);
        Assert.Equal(10f, ballScript.speed.y);
    }

    [Fact]
    public void BallReturnsOffAPaddleByWhereItHit()
    {
        ball.transform.position = new Vector3(-6f, 0.5f, 0f);
        ballScript.speed = new Vector2(-6f, 0f);
        Frames(20);
        // With no keys the paddle stays at y 0, so the y speed is the ball's 0.5 offset times
        // 10.5, and x is reversed.
        Assert.Equal((6f, 0.5f * 10.5f), (ballScript.speed.x, ballScript.speed.y));
        Assert.Contains("Ball plays hit", output.ToString());
    }

    [Fact]
    public void BallPastAnEdgeScoresForTheOtherSideAndIsServedAgain()
    {
        (ScoreScript.leftScore, ScoreScript.rightScore) = (0, 0);
        ball.transform.position = new Vector3(10.5f, 0f, 0f);
        Frames(1);
        Assert.Equal((1, 0), (ScoreScript.leftScore, ScoreScript.rightScore));
        Assert.Contains("Ball plays score\nPaddleLeft animation plays", output.ToString());
        Assert.Equal((0f, 0f, 0f, 0f), (ball.transform.position.x, ball.transform.position.y, ballScript.speed.x, ballScript.speed.y));
        // Speed stays zero through 1 + 173 frames, and the serve sets it on the next.
        Frames(173);
        Assert.Equal(0f, ballScript.speed.x);
        Frames(1);
        Assert.Equal((6f, 3f), (ballScript.speed.x, ballScript.speed.y));
        ball.transform.position = new Vector3(-10.7f, 0f, 0f);
        Frames(1);
        Assert.Equal((1, 1), (ScoreScript.leftScore, ScoreScript.rightScore));
    }

    [Fact]
    public void ScoreTextReadsLeftDashRight()
    {
        (ScoreScript.leftScore, ScoreScript.rightScore) = (1, 0);
        Frames(1);
        Assert.Equal("1 - 0", GameObject.Find("Score").GetComponent<Text>().text);
    }
}
