/*
 * Drives the main menu. Each GoTo method activates one of four panels and deactivates the other
 * three, so exactly one is left visible. PlayGame loads the scene at build index 1, and QuitGame
 * ends the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    [SerializeField] private GameObject mainM, optionsM, volumeM, creditsM;
    /// <summary>
    /// The scene is chosen by build settings index, not by name, so reordering the build list
    /// changes what loads.
    /// </summary>
    public void PlayGame()
    {
        SceneManager.LoadScene(1);
    }

    public void GoToOptionsMenu()
    {
        mainM.SetActive(false);
        creditsM.SetActive(false);
        volumeM.SetActive(false);
        optionsM.SetActive(true);
    }

    public void GoToVolumeMenu()
    {
        mainM.SetActive(false);
        creditsM.SetActive(false);
        optionsM.SetActive(false);
        volumeM.SetActive(true);
    }

    public void GoToCreditsMenu()
    {
        volumeM.SetActive(false);
        mainM.SetActive(false);
        optionsM.SetActive(false);
        creditsM.SetActive(true);
    }

    public void GoToMainMenu()
    {
        optionsM.SetActive(false);
        creditsM.SetActive(false);
        volumeM.SetActive(false);
        mainM.SetActive(true);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
