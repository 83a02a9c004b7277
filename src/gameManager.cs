/*
 * Each frame counts objects tagged Brick into bricksLeft, which brickGenerator reads, and shows
 * myScore, which ballScript writes, in the Score text.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameManager : MonoBehaviour
{
    private GameObject[] bricks;
    private Text scoreText;
    public int bricksLeft;
    public int myScore;

    private void Update()
    {
        bricks = GameObject.FindGameObjectsWithTag("Brick");
        Debug.Log(bricks.Length);
        bricksLeft = bricks.Length;
        scoreText = GameObject.Find("Score").GetComponent<Text>();
        scoreText.text = "Score: " + myScore;
    }
}
