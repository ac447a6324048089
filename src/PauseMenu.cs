/*
 * Pauses and resumes the game and switches the panels shown while paused. Update toggles between
 * PauseGame and ResumeGame on Escape or P. Those methods show or hide the pause menu root and set
 * Time.timeScale to 0 or 1. Each GoTo method shows one of four sub-panels inside it and hides the
 * other three.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    /// <summary>
    /// isPaused must stay in step with timeScale, because Update picks resume or pause from it
    /// alone.
    /// </summary>
    public bool isPaused;
    public GameObject pauseM, optionsM, volumeM, creditsM;

    // Start is called before the first frame update
    void Start()
    {
        pauseMenu.SetActive(false);
    }
    void Update()
    {
        // Update still runs at timeScale 0, so this key check works while paused.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P))
        {
            if (isPaused)
            {
                ResumeGame();
            }
            else
            {
                PauseGame();
            }
        }
    }
    public void PauseGame()
    {
        pauseMenu.SetActive(true);
        // Zero timeScale stops FixedUpdate and makes Time.deltaTime 0, which halts deltaTime-based
        // movement, fades and footstep timing.
        Time.timeScale = 0;
        isPaused = true;
    }

    public void ResumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
        isPaused = false;
    }

    public void GoToOptionsMenu()
    {
        pauseM.SetActive(false);
        creditsM.SetActive(false);
        volumeM.SetActive(false);
        optionsM.SetActive(true);
    }

    public void GoToVolumeMenu()
    {
        pauseM.SetActive(false);
        creditsM.SetActive(false);
        optionsM.SetActive(false);
        volumeM.SetActive(true);
    }

    public void GoToCreditsMenu()
    {
        volumeM.SetActive(false);
        pauseM.SetActive(false);
        optionsM.SetActive(false);
        creditsM.SetActive(true);
    }

    public void GoToPauseMenu()
    {
        creditsM.SetActive(false);
        volumeM.SetActive(false);
        optionsM.SetActive(false);
        pauseM.SetActive(true);
    }

    public void BackToMain()
    {
        // Loads build index 0 and restarts time, as ResumeGame does, since timeScale survives the load.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
}
