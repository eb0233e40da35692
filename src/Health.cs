/*
 * Costs one life per asteroid collision by calling the HealthBar on the object named Health Bar,
 * which Start finds.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    private HealthBar healthBar;

    //Declare healthbar game object
    void Start()
    {
        healthBar = GameObject.Find("Health Bar").GetComponent<HealthBar>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Asteroid")
        {
            healthBar.TakeDamage();
        }
    }
}
