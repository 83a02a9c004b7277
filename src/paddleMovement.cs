using UnityEngine;

public class paddleMovement : MonoBehaviour
{

    public float speed = 1.0f;

    private Vector2 playerPosition;

    // Update is called once per frame
    void Update()
    {
        float paddleSpeed = 5f;
        // Axis input moves up to 5 units per second, scaled by frame time.
        float x = transform.position.x + Input.GetAxis("Horizontal") * paddleSpeed * Time.deltaTime;
        // Keeps the paddle within x of -2.3 to 2.3 at a fixed height of -3.5.
        playerPosition = new Vector3(Mathf.Clamp(x, -2.3f, 2.3f), -3.5f);
        transform.position = playerPosition;

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // A z of 10 gives the world depth for the conversion from screen point.
            Vector3 touchedPos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 10f));
            Vector3 targetPos = transform.position;
            targetPos.x = touchedPos.x;
            // Eases toward the touch x; this runs after the clamp, so touch can take the paddle
            // past the limits.
            transform.position = Vector3.Lerp(transform.position, targetPos, paddleSpeed * Time.deltaTime);
        }
    }
}
