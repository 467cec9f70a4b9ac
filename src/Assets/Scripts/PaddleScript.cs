/*
 * Places a paddle near the left or right screen edge according to side, then moves it up and down
 * from keyboard input. The left paddle uses W/S and the right paddle uses the arrow keys. Each
 * physics step recomputes flags that block movement past the camera's top or bottom edge.
 * BallScript reads the paddle centre through returnPos to angle its bounce.
 */
using UnityEngine;

public class PaddleScript : MonoBehaviour {
    
    private Camera c;
    public string side;

    /// <summary>
    /// Movement in world units per second, scaled by Time.deltaTime.
    /// </summary>
    private int speed = 9;
    private Renderer paddleRend;
    private Vector2 paddleMax;
    private Vector2 bottomleft;
    private bool canMoveUp = true;
    private bool canMoveDown = true;
    // Use this for initialization
    void Start () 
    {
        c = Camera.main;
        bottomleft = c.ViewportToWorldPoint(new Vector3(0f, 0f, c.nearClipPlane));
        
        if (side.Equals("left"))
        {
            // Insets the paddle by one ninth of the half-width. For example, with bottomleft.x =
            // -9 the paddle sits at x = -8.
            transform.position = new Vector2(bottomleft.x + Mathf.Abs(bottomleft.x/9f), 0f);
        }else if (side.Equals("right"))
        {
            transform.position = new Vector2(-bottomleft.x - Mathf.Abs(bottomleft.x / 9f), 0f);
        }

        paddleRend = GetComponent<Renderer>();
        // Half-size of the paddle, used for the edge checks.
        paddleMax = paddleRend.bounds.max - transform.position;
        
    }     

    public Vector2 returnPos(){
        return getPos();
    }

    private Vector2 getPos(){
        return transform.position;
    }

    void FixedUpdate()
    {

        if (transform.position.y + paddleMax.y >= -bottomleft.y)
        {
            canMoveUp = false;
        }

        else if (transform.position.y - paddleMax.y <= bottomleft.y)
        {
            canMoveDown = false;
        }

        // These checks clear the flags again once the paddle is back inside the edges.
        if ( !(transform.position.y + paddleMax.y >= -bottomleft.y) ){
            canMoveUp = true;
        }
        if ( !(transform.position.y - paddleMax.y <= bottomleft.y) ){
            canMoveDown = true;
        }

        if (side.Equals("left"))
        {
            // Holding both keys cancels out, so the paddle stays put.
            if (Input.GetKey("s") && Input.GetKey("w"))
            {
                transform.position += new Vector3(0f, 0f, 0f);
            } else if (Input.GetKey("w"))
            {
                if (canMoveUp){
                    transform.position += new Vector3(0f, speed * Time.deltaTime, 0f);
                }
            }else if (Input.GetKey("s"))
            {   
                if (canMoveDown){
                    transform.position += new Vector3(0f, -speed * Time.deltaTime, 0f);
                }
            }   
        }else if (side.Equals("right"))
        {
            if (Input.GetKey("up") && Input.GetKey("down"))
            {
                transform.position += new Vector3(0f, 0f, 0f);
            }
            else if (Input.GetKey("up"))
            {
                if (canMoveUp){
                    transform.position += new Vector3(0f, speed * Time.deltaTime, 0f);
                }
            }else if (Input.GetKey("down"))
            {
                if (canMoveDown){
                    transform.position += new Vector3(0f, -speed * Time.deltaTime, 0f);
                }
            }   
        }        
    }

}
