using UnityEngine;

public class leftPaddleScript : MonoBehaviour 
{
    /// <summary>
    /// Static, so BallScript plays it when the left player scores.
    /// </summary>
    public static Animation anim;
	// Use this for initialization
	void Start () 
    {
        anim = gameObject.GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () 
    {
       
	}
}
