using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Level timer: when it runs out it shows the level-complete menu, or on the last scene decides the
/// final win or loss.
/// </summary>
public class Countdown : MonoBehaviour
{
    public GameObject winMenuUI;
    private float countdown;
    public GameObject winGameMenu;
    public GameObject loseGameMenu;
    public GameObject creditsMenu;
    private bool canPlaySound = true;

    [SerializeField] private AudioSource levelDone;
    [SerializeField] private AudioSource gameWon;
    [SerializeField] private AudioSource gameLost;
    [SerializeField] private AudioSource music;
    [SerializeField] private AudioSource creditsMusic;

    //Restart the game scene
    void Start()
    {
        Restart();
    }

    //Set timer to 2 mins and reset time scale
    private void Restart()
    {
        // 122 seconds is two minutes plus two seconds.
        countdown = 122;
        // Win sets timeScale to 0 and Unity keeps it across scene loads, so it must be set back
        // here.
        Time.timeScale = 1f;
        // Clears the static played flag so the ready-set-go sequence runs again in this scene.
        ReadySetGo.NewScene();
    }

    //Decrease the countdown
    private void Update()
    {
        countdown -= Time.deltaTime;

        // With timeScale at 0 the countdown stays at or below zero, so Win runs every frame after
        // time is up.
        if (countdown <= 0)
        {
            Win();
        }

    }

    //If the player survive, go to the next level
    //If the player complete the last level, complete the game
    private void Win()
    {
        // Build indices below 5 are ordinary levels; index 5 and above counts as the last one.
        if (SceneManager.GetActiveScene().buildIndex < 5)
        {
            // canPlaySound keeps the sound from restarting on every frame Win runs.
            if (canPlaySound)
            {
                levelDone.Play();
                canPlaySound = false;
            }

            winMenuUI.SetActive(true);
            Time.timeScale = 0f;
        }

        else
        {
            EndGame();
            Time.timeScale = 0f;
        }

    }

    //Go next level and restart game
    public void NextLevel()
    {
        // LoadScene finishes later in the frame, so Restart acts on the old scene; the new scene's
        // Countdown calls Restart again from Start.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        Restart();
    }

    //If the player collected all minerals, won the game
    //Else lose the game
    public void EndGame()
    {
        music.Stop();

        // The win needs all ten static flags, which may have been set on any level.
        if (Collecting.iron && Collecting.nickel && Collecting.cobalt && Collecting.gold
            && Collecting.platinum && Collecting.iridium && Collecting.palladium && Collecting.osmium
            && Collecting.ruthenium && Collecting.manganese)
        {
            if (canPlaySound)
            {
                gameWon.Play();
                canPlaySound = false;
            }

            winGameMenu.SetActive(true);
        }

        else
        {
            if (canPlaySound)
            {
                gameLost.Play();
                canPlaySound = false;
            }

            loseGameMenu.SetActive(true);
        }
    }

    //After the game, scroll the credits
    public void Credits()
    {
        creditsMusic.Play();
        creditsMenu.SetActive(true);
    }
}
