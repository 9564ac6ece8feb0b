/*
 * Pause-menu button handlers. Hover and click play one-shot sounds, and GoBackToMenu clears the
 * pause state (audio, time scale, flag, panel) and locks the cursor before loading MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitButtonScript : MonoBehaviour
{
    public AudioSource sourcePauseMenu;
    public AudioClip hoverSound, clickSound;

    public gameManagerScript gameManager;

    public void HoverOverButton()
    {
        sourcePauseMenu.PlayOneShot(hoverSound);
    }

    public void clickButton()
    {
        sourcePauseMenu.PlayOneShot(clickSound);
    }

    public void GoBackToMenu()
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
        gameManager.gameIsPaused = false;
        gameManager.pauseMenuUI.SetActive(false);
        Cursor.lockState = CursorLockMode.Locked;
        AudioListener.pause = false;
        SceneManager.LoadScene("MainMenu");
    }

}
