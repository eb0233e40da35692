using UnityEngine;

public class Bullet : MonoBehaviour
{
    //Destroy mineral and asteroid game objects when bullet hit the collider
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only minerals and asteroids stop a bullet; it passes through anything else.
        Tag tag = collision.gameObject.GetComponent<Tag>();
        if (tag != null && tag.HasTag("Mineral"))
        {
            Destroy(gameObject);
        }

        if(collision.gameObject.tag == "Asteroid")
        {
            Destroy(gameObject);
        }
    }

    //Destroy bullet game object if it goes of the camera view
    private void OnBecameInvisible()
    {
        // Fires when no camera renders the bullet, so shots leaving the view don't pile up.
        Destroy(gameObject);
    }
}
