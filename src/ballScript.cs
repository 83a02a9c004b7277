/*
 * Holds the ball until a single touch begins, then frees and launches it diagonally; each brick
 * hit recolours every remaining brick and adds 100 to the game manager's score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ballScript : MonoBehaviour
{

    public float ballVelocity = 15f;
    
    private int score;
    private Vector2 ballPos;
    private Rigidbody2D rb;
    private bool ballInplay;
    private bool collided;
    private GameObject[] bricks;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 1 && !ballInplay)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // Unparenting stops the ball following its parent, and turning off kinematic hands
                // its motion to physics.
                transform.parent = null;
                ballInplay = true;
                rb.isKinematic = false;
                // With the default 15 this is 15 right and 15 up, about 21.2 units per second.
                rb.velocity = new Vector2(ballVelocity, ballVelocity);
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Brick")
        {
            bricks = GameObject.FindGameObjectsWithTag("Brick");
            foreach (GameObject brick in bricks)
            {
                Color randomColor = new Color(Random.value, Random.value, Random.value, 1f);
                brick.GetComponent<Renderer>().material.color = randomColor;
            }
            // The local score is the running total copied into myScore, so after three brick hits
            // both read 300.
            score = GameObject.Find("GameManager").GetComponent<gameManager>().myScore = score + 100;
        }
    }
}
