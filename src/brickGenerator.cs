/*
 * Refills the field with bricks once the game manager's bricksLeft reaches zero. spawnPoint starts
 * true and is cleared at the end of every Update, and each zero-count frame starts a waitTime
 * coroutine that sets it true again 1.5 seconds later, so the next zero-count Update spawns
 * another set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class brickGenerator : MonoBehaviour
{
    public GameObject bricksToGenerate;
    public int amountOfBricks = 4;
    public int amountOfRows = 2;
    public Vector2 myVec;
    public float brickDistanceY = 0.4f;
    public bool spawnPoint = true;

    private int bricksLeft;

    IEnumerator waitTime()
    {
        Debug.Log("I WAIT IN COROUTINE");
        yield return new WaitForSeconds(1.5f);
        spawnPoint = true;
    }

    // Update is called once per frame
    void Update()
    {
        bricksLeft = GameObject.Find("GameManager").GetComponent<gameManager>().bricksLeft;
        if (bricksLeft == 0)
        {
            StartCoroutine(waitTime());
            if (spawnPoint)
            {
                Debug.Log("CALLING BRICKS");
                callBricks();
            }
        }
        spawnPoint = false;
    }

    /// <summary>
    /// Lays out columns at x·myVec.x and −x·myVec.x, with rows stepping down brickDistanceY from
    /// myVec.y; the defaults 4 and 2 give 7 columns by 2 rows, 14 bricks.
    /// </summary>
    public void callBricks()
    {
        for (int x = 0; x < amountOfBricks; x++)
        {
            Instantiate(bricksToGenerate, new Vector2(x * myVec.x, myVec.y), Quaternion.identity);
            if (x > 0)
            {
                Instantiate(bricksToGenerate, new Vector2(x * -myVec.x, myVec.y), Quaternion.identity);
            }
            for (int y = 1; y < amountOfRows; y++)
            {
                Instantiate(bricksToGenerate, new Vector2(x * myVec.x, myVec.y - brickDistanceY * y), Quaternion.identity);
                if (x > 0)
                {
                    Instantiate(bricksToGenerate, new Vector2(x * -myVec.x, myVec.y - brickDistanceY * y), Quaternion.identity);
                }
            }
        }
    }
}
