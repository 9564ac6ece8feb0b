using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shared story state: the flags the other scripts read and write, the stations that open as the
/// story goes, losing (back to the last checkpoint) and the pause menu.
/// </summary>
public class gameManagerScript : MonoBehaviour
{
    public bool playerHasAgreedToStartGame;
    public bool playerCanLoseTheGame;
    public bool playerHasStartedUpTheEngine;
    public bool headSetHasBeenGrabbed;
    public bool startCoffeeDrank;
    public bool startPlayerHasShoveled;

    public bool coffeeMachineEnabled;
    public bool shovelingEnabled;
    public bool rackEnabled;
    public bool coalGrabbedEnabled;
    public bool navTransitEnabled;

    public bool gameIsPaused;

    public int playerHasDrankCoffee;
    public int playerHasShoveledCoal;

    public AudioSource sourceShutDownThruster;
    public AudioSource sourceNavTransitBepBep;
    public AudioSource sourceNavTransitStartup;

    public GameObject navTransitTextScaler;
    public GameObject pauseMenuUI;

    public PlayerDataHolder playerDataHolderScript;
    public MissionControlPanel missionControlScript;

    bool checkpointChecked;

    // Update is called once per frame
    void Update()
    {
        // Continue (and a restart after a loss) picks up at the checkpoint saved at the last
        // ignition. Done on the first frame, after every other script's Start has run.
        if (checkpointChecked == false)
        {
            checkpointChecked = true;
            if (PlayerPrefs.GetInt("start new game?") == 0)
            {
                playerDataHolderScript.LoadTheGame();
            }
        }

        // Each station opens once the step before it is done.
        if (headSetHasBeenGrabbed == true)
        {
            coffeeMachineEnabled = true;
        }
        if (playerHasDrankCoffee > 0)
        {
            startCoffeeDrank = true;
        }
        if (startCoffeeDrank == true)
        {
            shovelingEnabled = true;
            rackEnabled = true;
        }
        if (playerHasShoveledCoal > 0)
        {
            startPlayerHasShoveled = true;
        }
        if (startPlayerHasShoveled == true)
        {
            coalGrabbedEnabled = true;
        }

        // Escape pauses the game and shows the pause menu; Escape again resumes.
        if (Input.GetKeyDown("escape"))
        {
            SetPaused(!gameIsPaused);
        }
    }

    /// <summary>
    /// Called when energy or fuel runs out or a switchboard round is left unsolved. Records the
    /// death in the stage under way and restarts the story at the last checkpoint.
    /// </summary>
    public void EndGame()
    {
        if (playerCanLoseTheGame == false)
        {
            return;
        }

        int stage = 4;
        if (missionControlScript.playerHasFinished_stage1 == false) stage = 1;
        else if (missionControlScript.playerHasFinished_stage2 == false) stage = 2;
        else if (missionControlScript.playerHasFinished_stage3 == false) stage = 3;
        PlayerPrefs.SetInt("player died during stage " + stage, 1);

        PlayerPrefs.SetInt("start new game?", 0);
        SceneManager.LoadScene("StoryMode");
    }

    void SetPaused(bool paused)
    {
        gameIsPaused = paused;
        pauseMenuUI.SetActive(paused);
        Time.timeScale = paused ? 0f : 1f;
        AudioListener.pause = paused;
        Cursor.lockState = paused ? CursorLockMode.None : CursorLockMode.Locked;
    }
}
