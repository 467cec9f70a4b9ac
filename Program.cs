// The start: builds the Pong scene, as Unity's editor does, then plays frames from the keys read on standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
    public static void Build()
    {
        // Tests call Build again and again, so the old scene is dropped first; Find returns the
        // first name match and would otherwise see old objects.
        Engine.objects.Clear();
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject ball = new("Ball");
        ball.AddComponent<Renderer>().size = new Vector3(0.3f, 0.3f, 0f);
        ball.AddComponent<Collider2D>();
        // The two sources keep the order they were added in, so GetComponents<AudioSource>() gives
        // the hit clip first and the score clip second.
        ball.AddComponent<AudioSource>().clip = "hit";
        ball.AddComponent<AudioSource>().clip = "score";
        ball.AddComponent<BallScript>().speed = new Vector2(6f, 3f);
        Paddle("PaddleLeft", "left").AddComponent<leftPaddleScript>();
        Paddle("PaddleRight", "right").AddComponent<rightPaddleScript>();
        GameObject score = new("Score");
        score.AddComponent<Text>();
        score.AddComponent<ScoreScript>();
        Engine.Start();
    }

    static GameObject Paddle(string name, string side)
    {
        GameObject paddle = new(name);
        paddle.AddComponent<Renderer>().size = new Vector3(0.3f, 2f, 0f);
        paddle.AddComponent<Collider2D>();
        paddle.AddComponent<Animation>();
        paddle.AddComponent<PaddleScript>().side = side;
        return paddle;
    }

    public static void Play(int frames, params string[] keys)
    {
        // Keys stay held for all frames of this call; none given means none held.
        Input.held = new(keys);
        for (; frames > 0; frames--)
        {
            Engine.Step();
        }
    }

    static void Main()
    {
        Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Each input line is a frame count and then the keys to hold: "10 w down" plays ten
            // frames with w and down held.
            Play(int.Parse(words[0]), words[1..]);
            // After each line it prints the score text, then each object's x and y to two
            // decimals.
            Console.WriteLine(GameObject.Find("Score").GetComponent<Text>().text + string.Concat(new[] { "Ball", "PaddleLeft", "PaddleRight" }
                .Select(GameObject.Find).Select(o => $" | {o.name} {o.transform.position.x:F2} {o.transform.position.y:F2}")));
        }
    }
}
