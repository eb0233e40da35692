/*
 * Spawns a random asteroid prefab above the screen on a repeating timer. Every respawnTime
 * seconds, if asteroidDeploy is set, a Wait coroutine places one asteroid three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeployAsteroids : MonoBehaviour
{
    public GameObject[] myObjects; //Array for asteroids game objects

    public bool asteroidDeploy;
    public float respawnTime = 1.0f;
    private Vector2 screenBounds;
    private int asteroid;

    //Declare screen bounds and coroutines
    void Start()
    {
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        StartCoroutine(asteroidWave());
        asteroidDeploy = true;
    }

    //Start deploy asteroid coroutine
    void spawnEnemy()
    {
        // The flag is checked only at tick time, so a spawn that is already waiting still happens
        // after asteroidDeploy is cleared.
        if (asteroidDeploy)
        {
            StartCoroutine(Wait());
        }
    }

    //Infinitely deploy the asteroids
    IEnumerator asteroidWave()
    {
        while (true)
        {
            yield return new WaitForSeconds(respawnTime);
            spawnEnemy();
        }
    }

    //Deploy one of the three asteroids randomly
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);

        // Example: a pick of 75 gives index 0, 50 gives 1, and 30 gives 2. Picks from 0 to 20
        // match no branch, so the previous index is reused (0 before any pick).
        int pick = Random.Range(0, 100);

        if(pick > 60)
        {
            asteroid = 0;
        }

        else if(pick > 40)
        {
            asteroid = 1;
        }

        else if(pick > 20)
        {
            asteroid = 2;
        }


        Instantiate(myObjects[asteroid]).transform.position = new Vector2(Random.Range(-screenBounds.x, screenBounds.x),
            screenBounds.y * 2);
    }
}
