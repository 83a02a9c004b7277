/*
 * Plays the hit sound when the ball collides with a wall; a wall marked exitWall also reveals the
 * loss screen's image, text and button when the ball enters its trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class wallScript : MonoBehaviour
{
    public bool exitWall;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "ball")
        {
            SoundManagerScript.PlaySound("hit");
        }
    }

    private void OnTriggerEnter2D(Collider2D triggerCollision)
    {
        if (triggerCollision.tag == "ball" && exitWall)
        {
            // These objects must already be active, because GameObject.Find only finds active
            // objects.
            GameObject.Find("LossScreen").GetComponent<Image>().enabled = true;
            GameObject.Find("LossText").GetComponent<Text>().enabled = true;
            GameObject.Find("LossButton").GetComponent<Image>().enabled = true;
            GameObject.Find("LossButton").GetComponent<Button>().enabled = true;
            GameObject.Find("LossButtonText").GetComponent<Text>().enabled = true;

        }
    }
}
