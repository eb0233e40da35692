using UnityEngine;
using TMPro;

/// <summary>
/// Falls at a fixed speed and scores when the player touches it.
/// </summary>
public class Mineral : MonoBehaviour
{
    public float speed = 10f;   //Speed when the mineral is falling down
    private Rigidbody2D rb;
    private Vector2 screenBounds;
    private TextMeshProUGUI scoreText;

    /// <summary>
    /// Static, so the score carries across level scenes.
    /// </summary>
    public static int score = 0;

    //Moving the mineral down, define screen bounds, and find score text game object
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(0, -speed);
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));

        // Needs exactly one active object named "Text" with a TextMeshProUGUI.
        scoreText = GameObject.Find("Text").GetComponent<TextMeshProUGUI>();
    }

    //Destroy object if its position is below screen bounds
    private void Update()
    {
        if (transform.position.y < -screenBounds.y * 2)
        {
            Destroy(this.gameObject);
        }
    }

    //Add 100 point every collect and change score text
    public void AddPoint()
    {
        score += 100;
        scoreText.text = "Score: " + score;
    }

    //Add point and destroy mineral game object if the player collided
    //If the mineral was hit by player bullet, destroy mineral game object
    public void OnCollisionEnter2D(Collision2D collision)
    {
        // Matched by name, not tag, so the player object must be named exactly "Player".
        if(collision.gameObject.name == "Player")
        {
            ScoreManager.instance.AddPoint();
            Destroy(this.gameObject);
        }

        if(collision.gameObject.tag == "Bullet")
        {
            Destroy(this.gameObject);
        }
    }
}
