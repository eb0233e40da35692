/*
 * Spawns one of ten mineral prefabs at a random x above the screen. mineralWave ticks every
 * respawnTime seconds forever. Each tick starts Wait, which spawns a mineral three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeployMineral : MonoBehaviour
{
    public GameObject[] myObjects;  //Array for minerals game objects
    private int mineral;
    public float respawnTime = 1.0f;
    private Vector2 screenBounds;

    //Declare screen bounds and coroutine
    void Start()
    {
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        StartCoroutine(mineralWave());
    }

    //Start deploy mineral coroutine
    void spawnMineral()
    {
        StartCoroutine(Wait());
    }

    //Generate random number and deploy the relevant mineral
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(3);

        // Out of 0 to 99: index 0 gets 81 to 99 (19 values), and 1 to 3 get 15 values each.
        // Indexes 4 and 5 get 10 each, 6 gets 7, and 7 gets 5. Indexes 8 and 9 get one value each.
        // Picks of 0 and 1 reuse the previous index.
        int pick = Random.Range(0, 100);

        if(pick > 80)
        {
            mineral = 0;
        }
        
        else if (pick > 65)
        {
            mineral = 1;
        }

        else if(pick > 50)
        {
            mineral = 2;
        }

        else if(pick > 35)
        {
            mineral = 3;
        }

        else if(pick > 25)
        {
            mineral = 4;
        }

        else if(pick > 15)
        {
            mineral = 5;
        }

        else if(pick > 8)
        {
            mineral = 6;
        }

        else if(pick > 3)
        {
            mineral = 7;
        }

        else if(pick > 2)
        {
            mineral = 8;
        }

        else if(pick > 1)
        {
            mineral = 9;
        }

        // The mineral is created at the spawner's pose, then moved to a height of twice the top
        // screen bound, at a random x within the screen width.
        Instantiate(myObjects[mineral], transform.position, transform.rotation).transform.position = new Vector2(Random.Range(-screenBounds.x, screenBounds.x),
            screenBounds.y * 2);

    }

    //Generate mineral waves infinitely
    IEnumerator mineralWave()
    {
        while (true)
        {
            yield return new WaitForSeconds(respawnTime);
            spawnMineral();
        }
    }
}
