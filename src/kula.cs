/*
 * A falling ball that checks, when it passes the fence height, whether a white ball's lane matches
 * the oldest queued touch. A match scores a point, and a mismatch or empty queue ends the game.
 */
using UnityEngine;

public class kula : MonoBehaviour 
{
    public static int points = 0;
    public static bool gameOver;
    public int miejsce;
	// Use this for initialization
	void Start () 
    {
        // Each ball falls straight down at a random speed between 3 and 9.7 units per second.
        rigidbody2D.velocity = Vector2.up * -UnityEngine.Random.Range(3f, 9.7f);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Below y = -3.5 counts as reaching the fence.
        if (transform.position.y < -3.5f)
        {
            // Any ball whose colour is exactly white is judged, including white balls from the
            // random-colour spawner. Balls of other colours are only destroyed.
            if (renderer.material.color == Color.white)
            {
                // The matched touch is removed, so each touch can pay for only one white ball.
                if (inputManager.order.Count > 0 && inputManager.order[0] == miejsce)
                {
                    points++;
                    inputManager.order.RemoveAt(0);
                   
                }
                else
                {
                    gameOver = true;
                    gameOverMenu.menu = gameOverMenu.menus.gameOver;
                }
            }

            Object.Destroy(this.gameObject);
        }

        
    }
}
