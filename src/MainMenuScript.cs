using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main menu: sets the continue button from the saved flag and resets progress flags on a new game.
/// </summary>
public class MainMenuScript : MonoBehaviour {

    public AudioSource sourceMenu;
    public AudioSource sourceMenuMusic;

    public AudioClip hoverSound;
    public AudioClip clickSound;

    public GameObject continueButton;

    // Use this for initialization
    void Start () {
        Cursor.lockState = CursorLockMode.None;
        // A first launch creates the flag as 0, so the lookups below always have a value.
        if (!PlayerPrefs.HasKey("start new game?"))                             //Game was never previously played before
        {
            PlayerPrefs.SetInt("start new game?", 0);
        }

        // 1 means a new game was started; 0 means none was, and there is a game to continue only if
        // an ignition saved a checkpoint.
        if (PlayerPrefs.GetInt("start new game?") == 0){
        continueButton.SetActive(false);                                    //Continue Button inactive/unclickable
        }

        if (PlayerPrefs.GetInt("start new game?") == 1 || PlayerPrefs.HasKey("fuel level"))
        { //Game was played before
            continueButton.SetActive(true);                                 //Continue Button is active/clickable
        }
    }

    public void HoverOverButton()
    {
        sourceMenu.PlayOneShot(hoverSound);
    }

    public void clickButton()
    {
        sourceMenu.PlayOneShot(clickSound);
    }

    public void StartGameScene()
    {
        // Written before the scene load so the Intro scene reads fresh default progress flags.
        PlayerPrefs.SetInt("start new game?", 1);
        PlayerPrefs.SetInt("player first time coal grabber", 1);
        PlayerPrefs.SetInt("first time using ignition button", 1);
        PlayerPrefs.SetInt("nav transit enabled", 0);               //Starting off player has nav transit button locked. Throttle only
        PlayerPrefs.SetInt("coal grabber enabled", 0);              //Starting off player has Coal Grabber (FE) disabled
        PlayerPrefs.SetInt("first time using nav transit", 1);      //Starting Off player has never used Nav Transit Gear before
        PlayerPrefs.SetInt("shoveling enabled", 0);                 //Starting off shoveling is disabled
        SceneManager.LoadScene("Intro");                            //Load level where player has not been before
        // Stop is called after LoadScene; the load completes at a later frame, so this still runs.
        sourceMenuMusic.Stop();                                     //Disable menu music
    }

    public void ContinueGameScene()
    {
        // Setting 0 makes StoryMode load the checkpoint rather than start afresh.
        PlayerPrefs.SetInt("start new game?", 0);
        SceneManager.LoadScene("StoryMode");
    }

    public void QuitTheGame()
    {
        Application.Quit();
    }
}
