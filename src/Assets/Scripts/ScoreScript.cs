using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour 
{
    //score for player1 - Paddle(left), score for player2 - Paddle(right)
    public static int leftScore;
    /// <summary>
    /// Static, so BallScript can increment these without holding a reference.
    /// </summary>
    public static int rightScore;
    private Text score;
	// Use this for initialization
	void Start () 
    {
	    score = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Shows the score as "left - right", e.g. "3 - 1".
        score.text = leftScore + " - " + rightScore;
	}
}
