/*
 * Moves the ball and scores points. FixedUpdate steps the ball by speed and bounces it off the
 * camera's top and bottom edges. A paddle trigger reverses horizontal speed and sets vertical
 * speed from where the ball hit the paddle. Update watches for x passing ±10.5, which scores for
 * the opposite side, recentres the ball, and freezes it until resetSpeed runs.
 */
using UnityEngine;

public class BallScript : MonoBehaviour {

    private Camera c;
    public Vector2 speed;
    private Renderer ballRend;
    private Vector2 ballMax;
    private Vector2 bottomleft;
    private Vector2 defaultSpeed;
    private AudioSource hit;
    private AudioSource score;

    private void resetSpeed(){
        speed = defaultSpeed;
    }

    // Use this for initialization
    void Start () 
    {
        c = Camera.main;
        // The world point of the viewport's bottom-left corner gives the lower and left edges. Its
        // negated y serves as the top edge, which holds while the camera is centred on y = 0.
        bottomleft = c.ViewportToWorldPoint(new Vector3(0f, 0f, c.nearClipPlane));

        transform.position = new Vector2(0f, 0f);
        
        ballRend = GetComponent<Renderer>();
        // This is the offset from the centre to the upper-right corner of the sprite bounds, i.e.
        // its half-size.
        ballMax = ballRend.bounds.max - transform.position;
        
        AudioSource[] audios = GetComponents<AudioSource>();
        // Relies on component order: the first AudioSource is the hit sound and the second is the
        // score sound.
        hit = audios[0];
        score = audios[1];
        
        // Keeps the speed set in the Inspector so every serve restarts with it.
        defaultSpeed = speed;
    }     

    // Update is called once per frame
    void Update () 
    {
        if ( transform.position.x >= 10.5){
            score.Play();
            ScoreScript.leftScore = ScoreScript.leftScore + 1;
            leftPaddleScript.anim.Play();
            transform.position = new Vector3(0f, 0f, 0.0f);
            speed = new Vector2(0f, 0f);
            // resetSpeed runs 3.5 seconds later.
            Invoke("resetSpeed", 3.5f); 
        }
        if ( transform.position.x <= -10.5){
            score.Play();
            ScoreScript.rightScore = ScoreScript.rightScore + 1;
            rightPaddleScript.anim.Play();
            transform.position = new Vector3(0f, 0f, 0.0f);
            speed = new Vector2(0f, 0f);
            Invoke("resetSpeed", 3.5f); 
        }

    }

    void FixedUpdate()
    {
        if (transform.position.y + ballMax.y >= -bottomleft.y)
        {
            speed.y = -speed.y;
        }
        else if (transform.position.y - ballMax.y <= bottomleft.y)
        {
            speed.y = -speed.y;
        }

        transform.position += new Vector3(speed.x, speed.y, 0f) * Time.deltaTime;
    }

    void OnTriggerEnter2D (Collider2D item)
    {
        if ((item.name.Equals("PaddleLeft")) || (item.name.Equals("PaddleRight")))
        {
            Vector2 paddlePos = item.gameObject.GetComponent<PaddleScript>().returnPos();
            float dif = transform.position.y - paddlePos.y;
            
            // For example, a ball 0.2 above the paddle centre leaves with speed.y = 2.1.
            speed.y = dif * 10.5f;
            speed.x = -speed.x;
            hit.Play();

        }
    }
}
