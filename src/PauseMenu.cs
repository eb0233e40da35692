using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Static so Shooting can block fire while paused, because input is still read when timeScale
    /// is 0.
    /// </summary>
    public static bool GameIsPaused;
    public GameObject pauseMenuUI;
    public GameObject settingsMenuUI;

    //Pause the game when pressed escape
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPaused)
            {
                Resume();
            }

            else
            {
                Pause();
            }
        }
    }

    //Resume the game and hide pause menu and settings menu
    public void Resume()
    {
        // Also hides settings, so resuming from the settings screen doesn't leave it open.
        pauseMenuUI.SetActive(false);
        settingsMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    //Pause the game and display pause menu
    private void Pause()
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
    }

    //When clicked to quit menu button, resume and load the menu scene
    public void QuitMenu()
    {
        // timeScale persists across scene loads, so it must be reset before loading the menu or
        // the menu would stay frozen.
        Time.timeScale = 1f;
        GameIsPaused = false;
        SceneManager.LoadScene("Menu");
    }

    //Display settings menu
    public void Settings()
    {
        settingsMenuUI.SetActive(true);
    }

}
