/*
 * Shows the ready, set and go objects in turn (1 s, 1 s, then 0.8 s) whenever the static played
 * flag is cleared. Countdown.Restart clears it through NewScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReadySetGo : MonoBehaviour
{
    public GameObject ready;
    public GameObject set;
    public GameObject go;
    public static bool played;

    public static void NewScene()
    {
        played = false;
    }

    void Update()
    {
        if (!played)
        {
            StartCoroutine (Scene());
            // The flag is static, so one clear starts the sequence only once, even if several
            // instances exist.
            played = true;
        }
    }

    IEnumerator Scene ()
    {
        ready.SetActive(true);
        yield return new WaitForSeconds(1);
        ready.SetActive(false);
        set.SetActive(true);
        yield return new WaitForSeconds(1);
        set.SetActive(false);
        go.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        go.SetActive(false);
    }
}
