/*
 * Destroys its own object with the brick sound on any collision, provided the object is tagged
 * Brick.
 */
using UnityEngine;

public class brickScript : MonoBehaviour
{
    private int score;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        

        if (this.gameObject.tag == "Brick")
        {
            SoundManagerScript.PlaySound("brick");
            Destroy(this.gameObject);
        }
    }
}
