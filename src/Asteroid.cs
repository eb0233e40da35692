using UnityEngine;

/// <summary>
/// Falls at a fixed speed, spins around the target, and is removed once it drops well below the
/// screen.
/// </summary>
public class Asteroid : MonoBehaviour
{
    public float speed = 10f; //Speed when the asteroid is falling down

    private Rigidbody2D rb;
    private Vector2 screenBounds;
    public GameObject target;
    public Animator animator;
    [SerializeField] private AudioSource explode;
    private bool clockwise; //Spin direction, picked once in Start

    //Moving the asteroid down and define the screen bounds
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(0, -speed);
        clockwise = Random.Range(0, 100) < 50;
        // Screen.width/Screen.height is the top-right corner, so screenBounds holds the half-width
        // and half-height in world units.
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
    }

    //Declare game object as a target and rotate around it
    //Destroy object if its position is below screen bounds
    private void Update()
    {
        // The cut-off is twice the half-height below centre, matching the spawn height of twice
        // the half-height above it.
        if (transform.position.y < -screenBounds.y * 2)
        {
            Destroy(this.gameObject);
        }

        // The direction picked in Start is kept, so the asteroid spins one way around the target.
        if (clockwise)
        {
            transform.RotateAround(target.transform.position, Vector3.back, 50 * Time.deltaTime);
        }
        else
        {
            transform.RotateAround(target.transform.position, Vector3.forward, 50 * Time.deltaTime);
        }

    }

    //Triggering destroy animation and play audio
    //Destroy asteroid game object
    public void OnCollisionEnter2D(Collision2D collision)
    {
        explode.Play();
        animator.SetTrigger("Destroyed");
        // The 1.5 second delay leaves time for the explosion animation and sound before the object
        // goes.
        Destroy(this.gameObject, 1.5f);
    }

}
