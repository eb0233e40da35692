using UnityEngine;

public class Shooting : MonoBehaviour
{
    public Transform RightFirePoint;
    public Transform LeftFirePoint;

    public GameObject bulletPrefab;

    public float bulletForce = 20f;
    public bool extraShoot;

    private PauseMenu pause;

    public int _numberOfProjectiles;
    public float projectileSpeed;
    private Vector2 startPoint;
    const float radius = 1f;

    [SerializeField] private AudioSource shoot;
    
    //If click fire button or left click the mouse, play shoot sound and fire bullet
    void Update()
    {
        if(Input.GetButtonDown("Fire1"))
        {
            // Input is still read while timeScale is 0, so this check is what stops shots while
            // paused.
            if(PauseMenu.GameIsPaused == false)
            {
                // extraShoot is switched on for 5 seconds by a palladium pickup.
                if (extraShoot)
                {
                    shoot.Play();
                    RightRadialFire(_numberOfProjectiles);
                    LeftRadialFire(_numberOfProjectiles);
                }

                else
                {
                    shoot.Play();
                    ShootRight();
                    ShootLeft();
                }
            }
        }
    }

    //Fire bullet out of gun on right side of the fighter
    void ShootRight()
    {
        GameObject bullet = Instantiate(bulletPrefab, RightFirePoint.position, RightFirePoint.rotation);
        Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
        // Impulse sets the bullet's speed once, based on its mass; nothing pushes it after that.
        rb.AddForce(RightFirePoint.up * bulletForce, ForceMode2D.Impulse);  //Give bullet a force

    }

    //Fire bullet out of gun on left side of the fighter
    void ShootLeft()
    {
        GameObject bullet = Instantiate(bulletPrefab, LeftFirePoint.position, LeftFirePoint.rotation);
        Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
        rb.AddForce(LeftFirePoint.up * bulletForce, ForceMode2D.Impulse);  //Give bullet a force
    }

    //Fire bullets in circular shape when collects the palladium mineral
    //Bullets will be fired out of both guns
    void RightRadialFire(float _numberOfProjectiles)    //Starting with the right side
    {
        // The float parameter makes this float division, e.g. 8 projectiles give 45° steps. With
        // 0, the loop doesn't run.
        float angleStep = 360 / _numberOfProjectiles;
        float angle = 0;

        for (int i = 0; i <= _numberOfProjectiles - 1; i++)
        {
            // Angle 0 points straight up (sin 0, cos 1), and angles increase clockwise because x
            // uses sin.
            float positionX = Mathf.Sin((angle * Mathf.PI) / 180) * radius;
            float positionY = Mathf.Cos((angle * Mathf.PI) / 180) * radius;


            Vector2 projectileVector = new Vector2(positionX, positionY);
            // Normalizing cancels radius, so each bullet's speed is projectileSpeed.
            Vector2 projectileMoveDirection = (projectileVector).normalized * projectileSpeed;


            GameObject bullet = Instantiate(bulletPrefab, RightFirePoint.position, Quaternion.identity);
            // Radial bullets get a set velocity instead of bulletForce, so their speed doesn't
            // depend on mass.
            bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(projectileMoveDirection.x, projectileMoveDirection.y);

            angle += angleStep;
        }
    }

    void LeftRadialFire(float _numberOfProjectiles) //Then left side
    {
        float angleStep = 360 / _numberOfProjectiles;
        float angle = 0;

        for (int i = 0; i <= _numberOfProjectiles - 1; i++)
        {
            float positionX = Mathf.Sin((angle * Mathf.PI) / 180) * radius;
            float positionY = Mathf.Cos((angle * Mathf.PI) / 180) * radius;


            Vector2 projectileVector = new Vector2(positionX, positionY);
            Vector2 projectileMoveDirection = (projectileVector).normalized * projectileSpeed;


            GameObject bullet = Instantiate(bulletPrefab, LeftFirePoint.position, Quaternion.identity);
            bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(projectileMoveDirection.x, projectileMoveDirection.y);

            angle += angleStep;
        }
    }
}
