/*
 * Records which of ten minerals the player has touched, and announces each one the first time it
 * is collected. OnCollisionEnter2D matches the other object's tag, starts that mineral's
 * notification coroutine, and then sets the mineral's static flag. The flags are static, so
 * Collection and Countdown.EndGame read them without a reference, and nothing here resets them.
 * Each coroutine checks its flag before the flag is set. That order is what limits the sound and
 * the two-second popup to the first pickup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Collecting : MonoBehaviour
{
    //Declare notification game objects
    public GameObject ironNotificationUI;
    public GameObject nickelNotificationUI;
    public GameObject cobaltNotificationUI;
    public GameObject goldNotificationUI;
    public GameObject platinumNotificationUI;
    public GameObject iridiumNotificationUI;
    public GameObject palladiumNotificationUI;
    public GameObject osmiumNotificationUI;
    public GameObject rutheniumNotificationUI;
    public GameObject manganeseNotificationUI;

    //Identify the minerals that were collected 
    public static bool iron;
    /// <summary>
    /// In this class a flag only ever goes from false to true; picking up the same mineral again
    /// leaves it true.
    /// </summary>
    public static bool nickel;
    public static bool cobalt;
    public static bool gold;
    public static bool platinum;
    public static bool iridium;
    public static bool palladium;
    public static bool osmium;
    public static bool ruthenium;
    public static bool manganese;

    //Play the new sound when a new mineral is collected
    [SerializeField] private AudioSource newSound;

    //Find game objects
    void Start()
    {
        // Start overwrites any values set in the Inspector. GameObject.Find returns only active
        // objects and takes a path from the root Canvas, so each notification must be active when
        // the scene loads. A notification that is not found stays null until its coroutine tries
        // to show it.
        ironNotificationUI = GameObject.Find("Canvas/Notifications/Notification Iron");
        nickelNotificationUI = GameObject.Find("Canvas/Notifications/Notification Nickel");
        cobaltNotificationUI = GameObject.Find("Canvas/Notifications/Notification Cobalt");
        goldNotificationUI = GameObject.Find("Canvas/Notifications/Notification Gold");
        platinumNotificationUI = GameObject.Find("Canvas/Notifications/Notification Platinum");
        iridiumNotificationUI = GameObject.Find("Canvas/Notifications/Notification Iridium");
        palladiumNotificationUI = GameObject.Find("Canvas/Notifications/Notification Palladium");
        osmiumNotificationUI = GameObject.Find("Canvas/Notifications/Notification Osmium");
        rutheniumNotificationUI = GameObject.Find("Canvas/Notifications/Notification Ruthenium");
        manganeseNotificationUI = GameObject.Find("Canvas/Notifications/Notification Manganese");
    }

    /// <summary>
    /// Each object has one tag, so at most one branch runs per collision. A tag with no branch
    /// here, such as Asteroid, does nothing.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        //When collect the mineral, display the notification UI of the relevant mineral
        if (collision.gameObject.tag == "Iron")
        {
            // StartCoroutine runs ShowIronNotification up to its first yield before returning, so
            // the coroutine still sees iron as false on the first pickup. Setting the flag first
            // would suppress every notification. Example: the first Iron hit plays the sound and
            // shows the popup, then iron becomes true. On the next Iron hit the coroutine finds
            // iron true and ends at once.
            StartCoroutine(ShowIronNotification());
            iron = true;
        }

        if (collision.gameObject.tag == "Nickel")
        {
            StartCoroutine(ShowNickelNotification());
            // Same order as iron: the coroutine starts first and the flag is set second.
            nickel = true;
        }

        if (collision.gameObject.tag == "Cobalt")
        {
            StartCoroutine(ShowCobaltNotification());
            cobalt = true;
        }

        if (collision.gameObject.tag == "Gold")
        {
            StartCoroutine(ShowGoldNotification());
            gold = true;
        }

        if (collision.gameObject.tag == "Platinum")
        {
            StartCoroutine(ShowPlatinumNotification());
            platinum = true;
        }

        if (collision.gameObject.tag == "Iridium")
        {
            StartCoroutine(ShowIridiumNotification());
            iridium = true;
        }

        if (collision.gameObject.tag == "Palladium")
        {
            StartCoroutine(ShowPalladiumNotification());
            palladium = true;
        }

        if (collision.gameObject.tag == "Osmium")
        {
            StartCoroutine(ShowOsmiumNotification());
            osmium = true;
        }

        if (collision.gameObject.tag == "Ruthenium")
        {
            StartCoroutine(ShowRutheniumNotification());
            ruthenium = true;
        }

        if (collision.gameObject.tag == "Manganese")
        {
            StartCoroutine(ShowManganeseNotification());
            manganese = true;
        }

    }

    //Play sound and display iron notification UI
    IEnumerator ShowIronNotification()
    {
        // False only before the first iron pickup; after that the coroutine ends immediately with
        // no sound or popup.
        if (!iron)
        {
            newSound.Play();
            ironNotificationUI.SetActive(true);
            // WaitForSeconds counts scaled time. While Time.timeScale is 0 (pause or win screen),
            // the popup stays visible until time runs again.
            yield return new WaitForSeconds(2);
            // If this object is destroyed or deactivated during the wait, the coroutine stops and
            // this line never runs, so the popup stays shown.
            ironNotificationUI.SetActive(false);
        }

    }

    //Play sound and display nickel notification UI
    IEnumerator ShowNickelNotification()
    {
        // Every other Show coroutine follows the iron pattern: check the flag, play the shared
        // newSound, show its own UI for two seconds, then hide it.
        if (!nickel)
        {
            newSound.Play();
            nickelNotificationUI.SetActive(true);
            yield return new WaitForSeconds(2);
            nickelNotificationUI.SetActive(false);
        }
    }

    //Play sound and display cobalt notification UI
    IEnumerator ShowCobaltNotification()
    {
        if (!cobalt)
        {
            newSound.Play();
            cobaltNotificationUI.SetActive(true);
            yield return new WaitForSeconds(2);
            cobaltNotificationUI.SetActive(false);
        }
    }

    //Play sound and display gold notification UI
    IEnumerator ShowGoldNotification()
    {
        if (!gold)
        {
            newSound.Play();
            goldNotificationUI.SetActive(true);
            yield return new WaitForSeconds(2);
            goldNotificationUI.SetActive(false);
        }
    }

    //Play sound and display platinum notification UI
    IEnumerator ShowPlatinumNotification()
    {
        if (!platinum)
        {
            newSound.Play();
            platinumNotificationUI.SetActive(true);
            yield return new WaitForSeconds(2);
            platinumNotificationUI.SetActive(false);
        }
    }

    //Play sound and display iridium notification UI
    IEnumerator ShowIridiumNotification()
    {
        if (!iridium)
        {
            newSound.Play();
            iridiumNotificationUI.SetActive(true);
            yield return new WaitForSeconds(2);
            iridiumNotificationUI.SetActive(false);
        }
    }

    //Play sound and display palladium notification UI
    IEnumerator ShowPalladiumNotification()
    {
        if (!palladium)
        {
            newSound.Play();
            palladiumNotificationUI.SetActive(true);
            yield return new WaitForSeconds(2);
            palladiumNotificationUI.SetActive(false);
        }
    }

    //Play sound and display osmium notification UI
    IEnumerator ShowOsmiumNotification()
    {
        if (!osmium)
        {
            newSound.Play();
            osmiumNotificationUI.SetActive(true);
            yield return new WaitForSeconds(2);
            osmiumNotificationUI.SetActive(false);
        }
    }

    //Play sound and display ruthenium notification UI
    IEnumerator ShowRutheniumNotification()
    {
        if (!ruthenium)
        {
            newSound.Play();
            rutheniumNotificationUI.SetActive(true);
            yield return new WaitForSeconds(2);
            rutheniumNotificationUI.SetActive(false);
        }
    }

    //Play sound and display manganese notification UI
    IEnumerator ShowManganeseNotification()
    {
        if (!manganese)
        {
            newSound.Play();
            manganeseNotificationUI.SetActive(true);
            yield return new WaitForSeconds(2);
            manganeseNotificationUI.SetActive(false);
        }
    }


}
