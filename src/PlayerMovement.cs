using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Horizontal-only movement, plus the effects of each collected mineral.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 5f;

    public Animator animator;
    public Rigidbody2D rb;

    private Countdown countdown;

    Vector2 movement;

    [SerializeField] private AudioSource collected;

    //Declare countdown game object
    void Start()
    {
        countdown = GameObject.Find("Main Camera").GetComponent<Countdown>();
    }

    //Update the animator of player fighter based on player input
    void Update()
    {
        // Only x is read; y stays 0, so the ship never moves vertically.
        movement.x = Input.GetAxisRaw("Horizontal");

        // The animation follows the D and A keys only, so moving with other Horizontal keys plays
        // Idle.
        if (Input.GetKey(KeyCode.D))      //Moving right
        {
            animator.SetTrigger("Flying Right");
        }

        else if (Input.GetKey(KeyCode.A))    //Moving left
        {
            animator.SetTrigger("Flying Left");
        }

        else      //No input
        {
            animator.SetTrigger("Idle");
        }
    }

    //Adding physics to move player based on player input
    private void FixedUpdate()
    {
        // Scaling by fixedDeltaTime makes moveSpeed a speed in world units per second.
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
    }

    //Increase the life bar by one if the player collects the gold mineral
    //Triggers additional skills when collects the specific mineral
    //End the game or go to next level if collects the specific mineral
    //Play collecting sound if the player collects any minerals
    public void OnCollisionEnter2D(Collision2D collision)
    {
        Tag tag = collision.gameObject.GetComponent<Tag>();

        // The sound depends on the Tag component; the effects below go by Unity's tag instead.
        if (tag != null && tag.HasTag("Mineral"))
        {
            collected.Play();
        }

        if (collision.gameObject.tag == "Gold")
        {
            // Gold adds one life, up to a maximum of 4.
            if(HealthBar.life < 4)
            {
                HealthBar.life += 1;
            }
        }

        if(collision.gameObject.tag == "Platinum")
        {
            StartCoroutine(Speed());
        }

        if(collision.gameObject.tag == "Iridium")
        {
            StartCoroutine(Shield());
        }

        if(collision.gameObject.tag == "Palladium")
        {
            StartCoroutine(Shoot());
        }

        if(collision.gameObject.tag == "Osmium")
        {
            // Osmium refills life straight to 4.
            if(HealthBar.life < 4)
            {
                HealthBar.life = 4;
            }
        }

        if(collision.gameObject.tag == "Ruthenium")
        {
            animator.SetTrigger("Iridium");     //Trigger animator of fighter
            StartCoroutine(Asteroid());
        }

        if(collision.gameObject.tag == "Manganese")
        {
            // Manganese skips straight to the next scene without the level-complete menu; on the
            // last scene it ends the game.
            if(SceneManager.GetActiveScene().buildIndex < 5)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            }

            else
            {
                countdown.EndGame();
            }
        }
    }

    //Add 5 points of player speed
    IEnumerator Speed()
    {
        // Overlapping pickups each add 5 and later take 5 away, so speed returns to its base
        // value.
        moveSpeed += 5;
        yield return new WaitForSeconds(5);
        moveSpeed -= 5;
    }

    //Player don't get damage from asteroids
    IEnumerator Shield()
    {
        // With overlapping shields, the first one to expire turns damage back on.
        GameObject.Find("Health Bar").GetComponent<HealthBar>().getsdamage = false;
        yield return new WaitForSeconds(5);
        GameObject.Find("Health Bar").GetComponent<HealthBar>().getsdamage = true;

    }

    //Stop deploying asteroids
    IEnumerator Asteroid()
    {
        GameObject.Find("Main Camera").GetComponent<DeployAsteroids>().asteroidDeploy = false;
        yield return new WaitForSeconds(5);
        GameObject.Find("Main Camera").GetComponent<DeployAsteroids>().asteroidDeploy = true;
    }

    //Shoot bullets in circular shape
    IEnumerator Shoot()
    {
        // Each Find call needs the object active and named exactly as written.
        GameObject.Find("Player").GetComponent<Shooting>().extraShoot = true;
        yield return new WaitForSeconds(5);
        GameObject.Find("Player").GetComponent<Shooting>().extraShoot = false;
    }
}
