/*
 * Runs the cockpit mission sequence from the player's view: each frame it casts one ray from the
 * camera to see whether the headset, the latch or the big red ignition button is being looked at,
 * and then handles Fire1 clicks on whichever is hit. The ignition button opens only while fuel is
 * exactly 100 and no start is in progress. A press saves the game and launches a startup
 * coroutine, which after 8.3 seconds starts the survival coroutine for the first unfinished stage.
 * Each stage coroutine waits out its time from DifficultyManager, shuts the thruster down, resets
 * switchboard and energy flags, plays dialogue, then posts the next objective and reopens the
 * button. State is shared through public flags on the game manager, switchboard and energy
 * scripts, and through PlayerPrefs keys that choose which startup path runs.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionControlPanel : MonoBehaviour
{

    public gameManagerScript gameManager;
    public DifficultyManager difficultyManager;
    public PlayerDataHolder playerDataHolderScript;
    public Energy energyScript;
    public SwitchBoardEngage switchBoardScript;
    public PlayerDataHolder playerDataScript;
    public BinarySwitches binarySwitchesScript;
    public KeyPad keyPadScript;
    public Animator animGameSaved;

    /// <summary>
    /// Incremented once each time a startup coroutine finishes its 8.3 second wait, so it counts
    /// engine starts rather than naming a stage.
    /// </summary>
    public int playerHasStartedFirstStage;
    public int playerHasStartedSecondStage;

    public Camera PlayerCamera;
    /// <summary>
    /// Maximum reach of the three view raycasts in Update; anything farther away cannot be grabbed,
    /// opened or pressed.
    /// </summary>
    public float RayCastDistance;

    public Animator latchAnimation;
    /// <summary>
    /// True only while this frame's camera ray hits a collider tagged "latch trigger".
    /// </summary>
    bool playerCanOpenLatch;
    bool isLatchOpened;
    /// <summary>
    /// The open and close branches in Update write this buffer, and isLatchOpened is copied from it
    /// only after both have run. If the open branch set isLatchOpened directly, the close branch in
    /// the same frame would see true and undo the open on the same click.
    /// </summary>
    bool isLatchOpenedBuffer;
    bool playerCanPressBigRedButton;
    /// <summary>
    /// Gate for the ignition button: Update ties it to the fuel level while no start is in
    /// progress, and the startup and stage coroutines set it directly.
    /// </summary>
    public bool playerIsAllowedToPressBigRedButton;
    public bool playerIsAllowedToOpenLatch;

    public bool playerCanGrabHeadset;
    public bool  playerIsAllowedToGrabHeadset;
    public bool headsetHasBeenGrabbed;

    public bool playerHasStartedUpEngine;
    /// <summary>
    /// Stage completion flags, set only at the end of the matching survival coroutine; the startup
    /// coroutines start the first stage whose flag is still false.
    /// </summary>
    public bool playerHasFinished_stage1;
    public bool playerHasFinished_stage2;
    public bool playerHasFinished_stage3;
    public bool playerHasFinished_stage4;
    public bool playerHasSolvedSwitchboardAfterStageOne;
    /// <summary>
    /// Set when the ignition button fires and cleared by the stage one to three coroutines once the
    /// next objective is shown; it is the guard that stops repeat presses while a sequence runs.
    /// </summary>
    public bool blockingButton;
    public Animator objectiveGrabHeadset;
    public AudioSource dialogueSource;
    public AudioSource musicSource;
    public AudioClip mc_andoffwego;
    public AudioClip mc_bootingupthenavandtransit;
    public AudioClip mc_afterbootingupnavandtransit;
    public AudioClip mc_weareauthorized;
    public AudioClip mc_badnews;

    public AudioSource sourceLatchOpen;
    public AudioSource sourceLatchClose;
    public AudioSource sourceHeadset;
    public AudioSource sourceThruster;
    public AudioSource sourceClicking;
    public AudioSource sourceHumming;
    public MeshRenderer headsetVisible;
    public Light thrusterLight;

    public TMP_Text hintMainText;
    public TMP_Text hintLowerText;

    public bool playerHasSolvedTheSwitchBoardFirstTime;

    // Start is called before the first frame update
    void Start()
    {
        // Resets latch and button-blocking state when the component starts; the stage flags keep
        // whatever values they were given before this.
        isLatchOpened = false;
        isLatchOpenedBuffer = false;
        playerHasSolvedSwitchboardAfterStageOne = false;
        blockingButton = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Debug key: logs the button gating state and the two PlayerPrefs flags. The TRUE or FALSE
        // in each label is the value that flag needs for the ignition button to fire.
        if (Input.GetKeyDown("y"))
        {
            Debug.Log(string.Format(" (TRUE)playerCanPressBigRedButton:{0}      ", playerCanPressBigRedButton));
            Debug.Log(string.Format(" (TRUE)playerIsAllowedToPressBigRedButton:{0}      ", playerIsAllowedToPressBigRedButton));
            Debug.Log(string.Format(" (FALSE)playerHasAgreedToStartGame:{0}      ", gameManager.playerHasAgreedToStartGame));
            Debug.Log(string.Format(" (FALSE)blockingButton:{0}      ", blockingButton));

            Debug.Log(string.Format(" PlayerPrefs: first time using ignition button:{0}      ", PlayerPrefs.GetInt("first time using ignition button")));
            Debug.Log(string.Format(" PlayerPrefs: first time using nav transit:{0}      ", PlayerPrefs.GetInt("first time using nav transit")));
        }

        // Hides the headset every frame once it has been grabbed, so the grab stays visible as
        // permanent.
        if (headsetHasBeenGrabbed == true)
        {
            headsetVisible.enabled = false;
        }

        RaycastHit hitHeadset;
        // The three raycasts below use the same origin, direction and distance, so they report the
        // same first collider. Because the tags differ, at most one of the three "can" flags is
        // true in any frame.
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitHeadset, RayCastDistance))
        {
            if (hitHeadset.collider.tag == "headset trig")
            {
                playerCanGrabHeadset = true;
            }
            else
            {
                playerCanGrabHeadset = false;
            }
        }
        else
        {
            // Nothing was hit, so looking away from an object ends the ability to use it.
            if (playerCanGrabHeadset == true)
                playerCanGrabHeadset = false;
        }

        RaycastHit hitLatchTrigger;
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitLatchTrigger, RayCastDistance))
        {
            if (hitLatchTrigger.collider.tag == "latch trigger")
            {
                playerCanOpenLatch = true;
            }
            else
            {
                playerCanOpenLatch = false;
            }
        }
        else
        {
            if (playerCanOpenLatch == true)
                playerCanOpenLatch = false;
        }

        RaycastHit hitBigRedButton;
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitBigRedButton, RayCastDistance))
        {
            if (hitBigRedButton.collider.tag == "big red button")
            {
                playerCanPressBigRedButton = true;
            }
            else
            {
                playerCanPressBigRedButton = false;
            }
        }
        else
        {
            if (playerCanPressBigRedButton == true)
                playerCanPressBigRedButton = false;
        }

        //grab headset logic
        if (Input.GetButtonDown("Fire1") && (playerCanGrabHeadset == true) && (headsetHasBeenGrabbed == false) && (playerIsAllowedToGrabHeadset == true))
        {
            sourceHeadset.Play();
            headsetVisible.enabled = false;
            gameManager.headSetHasBeenGrabbed = true;
            headsetHasBeenGrabbed = true;
        }

        //open latch logic
        if (Input.GetButtonDown("Fire1") & (playerCanOpenLatch == true) & (isLatchOpened == false))
        {
            latchAnimation.SetBool("isLatchOpen", true);
            sourceLatchOpen.Play();
            isLatchOpenedBuffer = true;
        }

        //close latch logic
        if (Input.GetButtonDown("Fire1") & (playerCanOpenLatch == true) & (isLatchOpened == true))
        {
            latchAnimation.SetBool("isLatchOpen", false);
            sourceLatchClose.Play();
            isLatchOpenedBuffer = false;
        }

        if (isLatchOpenedBuffer == true)
        {
            isLatchOpened = true;
        }

        if (isLatchOpenedBuffer == false)
        {
            isLatchOpened = false;
        }

        //enable button logic
        if ((difficultyManager.Fuel_FuelValue != 100) && (gameManager.playerHasAgreedToStartGame == false))
        {
            playerIsAllowedToPressBigRedButton = false;
        }

        //disable button sound
        if ((Input.GetButtonDown("Fire1") && (playerCanPressBigRedButton == true) && (difficultyManager.Fuel_FuelValue != 100)))
        {
            FindObjectOfType<AudioManager>().Play("coffee machine button");
        }

        // This re-enables the button every frame during the 8.3 second startup wait, because
        // playerHasAgreedToStartGame is still false then. That is why blockingButton, not this
        // flag, stops a second press.
        if ((difficultyManager.Fuel_FuelValue == 100) && (gameManager.playerHasAgreedToStartGame == false))
        {
            playerIsAllowedToPressBigRedButton = true;
        }


        //big red button
        if ((Input.GetButtonDown("Fire1") && (playerCanPressBigRedButton == true) && (playerIsAllowedToPressBigRedButton == true) && (gameManager.playerHasAgreedToStartGame == false) && (blockingButton == false) && (PlayerPrefs.GetInt("first time using ignition button") == 1)))
        {
            playerDataHolderScript.SaveTheGame();
            // Set in the same frame as the press, so clicks in the following frames fail the guard
            // above.
            blockingButton = true;
            playerHasStartedUpEngine = true;
            StartCoroutine(StartingUpThrusterFirstTime());
            animGameSaved.SetTrigger("checkPointTrigger");
        }
        else if ((Input.GetButtonDown("Fire1") && (playerCanPressBigRedButton == true) && (playerIsAllowedToPressBigRedButton == true) && (gameManager.playerHasAgreedToStartGame == false) && (blockingButton == false) && (PlayerPrefs.GetInt("player died during stage 1") == 1) && (playerHasFinished_stage1 == false)))
        {
            playerDataHolderScript.SaveTheGame();
            blockingButton = true;
            playerHasStartedUpEngine = true;
            StartCoroutine(StartingUpThruster());
            animGameSaved.SetTrigger("checkPointTrigger");
        }
        else if ((Input.GetButtonDown("Fire1") && (playerCanPressBigRedButton == true) && (playerIsAllowedToPressBigRedButton == true) && (gameManager.playerHasAgreedToStartGame == false) && (blockingButton == false) && (PlayerPrefs.GetInt("first time using ignition button") == 0) && (PlayerPrefs.GetInt("first time using nav transit") == 0)))
        {
            playerDataHolderScript.SaveTheGame();
            blockingButton = true;
            playerHasStartedUpEngine = true;
            StartCoroutine(StartingUpThruster());
            animGameSaved.SetTrigger("checkPointTrigger");
        }


    }

    /// <summary>
    /// First-ignition startup. It writes the PlayerPrefs key to 0, so later presses take the other
    /// branches. It plays the startup sounds and, after 8.3 seconds, marks the game started and
    /// starts the survival coroutine for the first unfinished stage among one to three; this path
    /// has no stage-four branch. It then plays the voice line after 1 second and the objective
    /// after 5 more. The survival coroutine runs alongside, so its timer starts at the 8.3 second
    /// mark.
    /// </summary>
    public IEnumerator StartingUpThrusterFirstTime()
    {
        Debug.Log("FIRST TIME COROUTINE");

        FindObjectOfType<AudioManager>().Play("coffee machine button");
        PlayerPrefs.SetInt("first time using ignition button", 0);

        objectiveGrabHeadset.SetBool("FindTheHeadset", false);
        playerIsAllowedToPressBigRedButton = false;
            sourceClicking.Play();
            sourceHumming.Play();
            sourceThruster.Play();
       

        yield return new WaitForSeconds(8.3f);

        // A light range of 21 shows the thruster as running; the stage-end coroutines set it back
        // to 0.
        thrusterLight.range = 21;

        // Setting this true stops Update's fuel gating and closes all three ignition branches
        // until a stage end resets it.
        gameManager.playerHasAgreedToStartGame = true;
        playerHasStartedFirstStage++;
        gameManager.playerCanLoseTheGame = true;
        gameManager.playerHasStartedUpTheEngine = true;

        if (playerHasFinished_stage1 == false)
        {
            // The displayed time is the stage length minus one, while FirstStageSurvival waits the
            // full length. For example, a FirstStageSurvivalTime of 120 shows 119.
            energyScript.TimeLeftValue = difficultyManager.FirstStageSurvivalTime - 1;
            energyScript.TimeLeftText.text = energyScript.TimeLeftValue.ToString();
            StartCoroutine(FirstStageSurvival());
        }
        else if ((playerHasFinished_stage1 == true) && (playerHasFinished_stage2 == false))
        {
            energyScript.TimeLeftValue = difficultyManager.SecondStageSurvivalTime - 1;
            energyScript.TimeLeftText.text = energyScript.TimeLeftValue.ToString();
            StartCoroutine(SecondStageSurvival());
        }
        else if ((playerHasFinished_stage1 == true) && (playerHasFinished_stage2 == true) && (playerHasFinished_stage3 == false))
        {
            energyScript.TimeLeftValue = difficultyManager.ThirdStageSurvivalTime - 1;
            energyScript.TimeLeftText.text = energyScript.TimeLeftValue.ToString();
            StartCoroutine(ThirdStageSurvival());
        }


        //voice
        yield return new WaitForSeconds(1f);
        dialogueSource.PlayOneShot(mc_andoffwego);

        //instructions voice
        yield return new WaitForSeconds(5f);
        FindObjectOfType<AudioManager>().Play("new objective");
        hintMainText.text = "KEEP ALL SYSTEMS ONLINE";
        hintLowerText.text = "";
        objectiveGrabHeadset.SetBool("FindTheHeadset", true);
    }

    /// <summary>
    /// Regular startup, used after the first ignition. It runs the same sounds, wait and flags as
    /// the first-time version but writes no PlayerPrefs and plays no voice or objective afterwards.
    /// It can also start stage four. The four stage checks exclude each other through the finished
    /// flags, so at most one survival coroutine starts, and none once all four stages are finished.
    /// </summary>
    public IEnumerator StartingUpThruster()
    {
        Debug.Log("MAIN COROUTINE NOT FIRST TIME");

        FindObjectOfType<AudioManager>().Play("coffee machine button");

        playerIsAllowedToPressBigRedButton = false;
        objectiveGrabHeadset.SetBool("FindTheHeadset", false);
        sourceClicking.Play();
        sourceHumming.Play();
        sourceThruster.Play();



        yield return new WaitForSeconds(8.3f);
        thrusterLight.range = 21;
        gameManager.playerHasAgreedToStartGame = true;
        playerHasStartedFirstStage++;
        gameManager.playerCanLoseTheGame = true;
        gameManager.playerHasStartedUpTheEngine = true;

        if (playerHasFinished_stage1 == false)
        {

            energyScript.TimeLeftValue = difficultyManager.FirstStageSurvivalTime - 1;
            energyScript.TimeLeftText.text = energyScript.TimeLeftValue.ToString();
            StartCoroutine(FirstStageSurvival());

        }
        else if ((playerHasFinished_stage1 == true) && (playerHasFinished_stage2 == false))
        {
            energyScript.TimeLeftValue = difficultyManager.SecondStageSurvivalTime - 1;
            energyScript.TimeLeftText.text = energyScript.TimeLeftValue.ToString();
            StartCoroutine(SecondStageSurvival());
        }

        if ((playerHasFinished_stage1 == true) && (playerHasFinished_stage2 == true) && (playerHasFinished_stage3 == false))
        {
            energyScript.TimeLeftValue = difficultyManager.ThirdStageSurvivalTime - 1;
            energyScript.TimeLeftText.text = energyScript.TimeLeftValue.ToString();
            StartCoroutine(ThirdStageSurvival());
        }

        if ((playerHasFinished_stage1 == true) && (playerHasFinished_stage2 == true) && (playerHasFinished_stage3 == true) && (playerHasFinished_stage4 == false))
        {
            energyScript.TimeLeftValue = difficultyManager.FourthStageSurvivalTime - 1;
            energyScript.TimeLeftText.text = energyScript.TimeLeftValue.ToString();
            StartCoroutine(FourthStageSurvival());
        }
    }


    /// <summary>
    /// Ends stage one after its survival time: it stops losing, clears the switchboard alarm and
    /// problems, and shuts the thruster sound and light. It then runs the nav transit briefing (2 +
    /// 7 + 4 + 1 + 18 = 32 seconds) before enabling nav transit and the switchboard and reopening
    /// the ignition button.
    /// </summary>
    public IEnumerator FirstStageSurvival()
    {
        //reached end of stage one
        yield return new WaitForSeconds(difficultyManager.FirstStageSurvivalTime);

        gameManager.playerCanLoseTheGame = false;
        playerHasFinished_stage1 = true;
        objectiveGrabHeadset.SetBool("FindTheHeadset", false);
        switchBoardScript.switchboardHasEngaged = false;
        switchBoardScript.switchBoardSpeakerAlarm.Stop();
        switchBoardScript.playerHasToFigureOutProblem = false;
        switchBoardScript.playerHasToFigureOutProblem2 = false;
        gameManager.sourceShutDownThruster.Play();
        FindObjectOfType<AudioManager>().Play("thruster shut down whine");
        sourceThruster.Stop();
        thrusterLight.range = 0;



        // With this false again, Update's fuel gating resumes. The button set allowed at the end
        // of this coroutine is therefore forced back off the next frame unless fuel is 100.
        gameManager.playerHasAgreedToStartGame = false;
        playerHasStartedUpEngine = false;

        energyScript.EnergyFailSafed = false; //reset the failsafe
        yield return new WaitForSeconds(2);


        //voice
        dialogueSource.PlayOneShot(mc_bootingupthenavandtransit);
        yield return new WaitForSeconds(7f);

        //start loading the nav transit
        gameManager.sourceNavTransitBepBep.Play();
        gameManager.sourceNavTransitStartup.Play();
        yield return new WaitForSeconds(4f);

        //make the nav transit pc visible
        gameManager.navTransitTextScaler.transform.localScale = new Vector3(0.001736309f, 0.001736309f, 0.001736309f);


        yield return new WaitForSeconds(1f);

        //afterbootingupnavandtransit voice
        dialogueSource.PlayOneShot(mc_afterbootingupnavandtransit);
        yield return new WaitForSeconds(18f);


        //setting a new objective
        FindObjectOfType<AudioManager>().Play("new objective");
        hintMainText.text = "Operate the NAV & TRANSIT computer";
        hintLowerText.text = "use the scroll wheel to flick switches. make sure to swipe your keycard after you set the correct channel";
        objectiveGrabHeadset.SetBool("FindTheHeadset", true);


        //engage the switchboard
        gameManager.navTransitEnabled = true;
        switchBoardScript.SwitchBoardHasTurnedOn = true;
        switchBoardScript.SwitchBoardHasTurrnedOn_afterstagetwo_FAILSAFE = false;
        playerIsAllowedToPressBigRedButton = true;
        // Clearing the block last keeps the ignition button unusable for the whole 32 second
        // briefing.
        blockingButton = false;
    }

    /// <summary>
    /// Posts the stage-two objective at once, since the regular startup shows none. After the
    /// survival time it ends the stage like stage one and also resets the switchboard failsafe
    /// flags. The next objective appears after 3 + 17 = 20 seconds.
    /// </summary>
    public IEnumerator SecondStageSurvival()
    {
        FindObjectOfType<AudioManager>().Play("new objective");
        hintMainText.text = "KEEP ALL SYSTEMS ONLINE";
        hintLowerText.text = "good luck!";
        objectiveGrabHeadset.SetBool("FindTheHeadset", true);


        yield return new WaitForSeconds(difficultyManager.SecondStageSurvivalTime);

        gameManager.playerCanLoseTheGame = false;
        playerHasFinished_stage2 = true;
        switchBoardScript.switchboardHasEngaged = false;
        switchBoardScript.switchBoardSpeakerAlarm.Stop();
        switchBoardScript.playerHasToFigureOutProblem = false;
        switchBoardScript.playerHasToFigureOutProblem2 = false;
        gameManager.sourceShutDownThruster.Play();
        FindObjectOfType<AudioManager>().Play("thruster shut down whine");
        objectiveGrabHeadset.SetBool("FindTheHeadset", false);
        sourceThruster.Stop();
        thrusterLight.range = 0;


        gameManager.playerHasAgreedToStartGame = false;
        playerHasStartedUpEngine = false;
        // Allowed at once, but blockingButton stays set until the end of this coroutine, so the
        // button remains locked through the voice line.
        playerIsAllowedToPressBigRedButton = true;

        energyScript.EnergyFailSafed = false; //reset the failsafe
        switchBoardScript.SwitchBoardEngageFailSafed = false; //reset switchboard failsafe
        switchBoardScript.SwitchBoardHasTurrnedOn_afterstagetwo_FAILSAFE = false; //reset switchboard failsafe

        yield return new WaitForSeconds(3);

        //weareauthorized voice
        dialogueSource.PlayOneShot(mc_weareauthorized);
        yield return new WaitForSeconds(17f);

        //setting a new objective
        FindObjectOfType<AudioManager>().Play("new objective");
        hintMainText.text = "A 20,000 gigaton surprise";
        hintLowerText.text = "reach the end of the asteroid belt and launch the NS24 bomb";
        objectiveGrabHeadset.SetBool("FindTheHeadset", true);


        blockingButton = false;
    }

    /// <summary>
    /// Ends stage three after its survival time with the same shutdown and resets as stage two. The
    /// final objective follows after 3 + 48 = 51 seconds, and only then is the ignition button
    /// unblocked.
    /// </summary>
    public IEnumerator ThirdStageSurvival()
    {
     


        yield return new WaitForSeconds(difficultyManager.ThirdStageSurvivalTime);

        gameManager.playerCanLoseTheGame = false;
        playerHasFinished_stage3 = true;
        switchBoardScript.switchboardHasEngaged = false;
        switchBoardScript.switchBoardSpeakerAlarm.Stop();
        switchBoardScript.playerHasToFigureOutProblem = false;
        switchBoardScript.playerHasToFigureOutProblem2 = false;
        gameManager.sourceShutDownThruster.Play();
        FindObjectOfType<AudioManager>().Play("thruster shut down whine");
        sourceThruster.Stop();
        thrusterLight.range = 0;


        gameManager.playerHasAgreedToStartGame = false;
        playerHasStartedUpEngine = false;
        playerIsAllowedToPressBigRedButton = true;

        energyScript.EnergyFailSafed = false; //reset the failsafe
        switchBoardScript.SwitchBoardEngageFailSafed = false; //reset switchboard failsafe
        switchBoardScript.SwitchBoardHasTurrnedOn_afterstagetwo_FAILSAFE = false; //reset switchboard failsafe

        yield return new WaitForSeconds(3);

        //other guys announce voice
        dialogueSource.PlayOneShot(mc_badnews);
        yield return new WaitForSeconds(48f);

        //setting a new objective
        FindObjectOfType<AudioManager>().Play("new objective");
        hintMainText.text = "Save humanity";
        hintLowerText.text = "Say your final prayers and hit the ignition button";
        objectiveGrabHeadset.SetBool("FindTheHeadset", true);

        blockingButton = false;
    }

    /// <summary>
    /// Final stage: it shows the closing objective and starts the music at once, then loads the
    /// "Outro" scene when the survival time ends. blockingButton is not cleared here.
    /// </summary>
    public IEnumerator FourthStageSurvival()
    {
        objectiveGrabHeadset.SetBool("FindTheHeadset", true);
        FindObjectOfType<AudioManager>().Play("new objective");
        hintMainText.text = "Thank you for your service";
        hintLowerText.text = "a crew is a small price to pay for the rest of humanity";

        musicSource.Play();

        yield return new WaitForSeconds(difficultyManager.FourthStageSurvivalTime);

        gameManager.playerCanLoseTheGame = false;
        // Unity finishes loading a scene loaded this way in the following frame, so the resets
        // below still run in this step before the current scene is unloaded.
        SceneManager.LoadScene("Outro");
        switchBoardScript.switchboardHasEngaged = false;
        switchBoardScript.playerHasToFigureOutProblem = false;
        switchBoardScript.playerHasToFigureOutProblem2 = false;
        objectiveGrabHeadset.SetBool("FindTheHeadset", false);

        thrusterLight.range = 0;


        gameManager.playerHasAgreedToStartGame = false;
        playerHasStartedUpEngine = false;
        playerIsAllowedToPressBigRedButton = true;

        energyScript.EnergyFailSafed = false; //reset the failsafe
        switchBoardScript.SwitchBoardEngageFailSafed = false; //reset switchboard failsafe
        switchBoardScript.SwitchBoardHasTurrnedOn_afterstagetwo_FAILSAFE = false; //reset switchboard failsafe
    }

}
