/*
 * Runs the coal grabber station. Each frame one camera ray decides which control the player is
 * aiming at, and clicks then move through a fixed cycle: take a round from the pile, insert it,
 * pull the lever, wait out the arming delay, then fire. Once the game manager enables the grabber,
 * ReactionBlip runs on its own timer and opens a short window in PlayerMustNowReact. A shot inside
 * that window goes through CoalSuccessfullyGrabbed and adds coal to the shovel pile. A shot
 * outside it only plays the failure cue, and LeverResetAfterFire then empties the breech for the
 * next cycle.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class NewCoalGrabber : MonoBehaviour
{
    public gameManagerScript gameManager;
    public DifficultyManager difficultyManager;
    public shoveling coalPileScript;
    /// <summary>
    /// Latch that makes Update start ReactionBlip once, on the first frame coalGrabbedEnabled is
    /// true; without it a new coroutine would start every frame.
    /// </summary>
    public bool CoalGrabberFailSafed;
    public bool GameJustStarted;
    /// <summary>
    /// Loop flag for ReactionBlip: it is cleared during the first-start wait and from each blip
    /// until the pass ends, then set again so the loops keep going.
    /// </summary>
    public bool HaveBlipped;
    private bool WaitingForSignalLoopEternity = true;
    /// <summary>
    /// True only during ReactionBlip's reaction window; the two fire branches in Update choose
    /// success or failure by it.
    /// </summary>
    public bool PlayerMustNowReact;
    public DrawerInteraction drawerInteractionScript;
    public CoffeeCupScript coffeeCupScript;

    public float RayCastDistance;
    public Camera PlayerCamera;

    public Animator leverAnimation;
    public Animator AmmoEngageAnimation;
    public Animator latchAnimation;

    public TMP_Text textArmed;
    public TMP_Text textReloading;
    public TMP_Text textUnarmed;
    public TMP_Text textWaitingForSignal;

    public AudioSource breechSource;
    public AudioSource leverSource;
    public AudioSource speakerSource;
    public AudioSource explosionSource;

    public AudioClip leverPull_leverpart;
    public AudioClip leverPull_machinepart;
    public AudioClip ammoInsertionSound;
    public AudioClip warningSound;
    public AudioClip explosionSound;
    public AudioClip blip;
    public AudioClip reaction;
    public AudioClip success;
    public AudioClip failure;

    /// <summary>
    /// Renderers for the visible round: grabbing shows it in the hand, inserting moves it to the
    /// breech, and LeverResetAfterFire hides the breech one.
    /// </summary>
    public MeshRenderer AmmoInGrabber;
    public MeshRenderer AmmoInHand;

    public bool playerCanGrabFromAmmoPile;

    public bool playerHasAmmo;
    public bool playerCanInsertAmmo;

    public bool playerCanUseLever;
    /// <summary>
    /// Reasserted every frame while AmmoIsLoaded, so clearing it on a pull lasts only until the
    /// next frame.
    /// </summary>
    public bool playerCanOperateLever;
    /// <summary>
    /// This is the flag that actually blocks a second lever pull: the insert step and
    /// LeverResetAfterFire set it, and the pull clears it.
    /// </summary>
    public bool playerIsAllowedToUseLever;

    public bool playerCanPressButton;
    /// <summary>
    /// Set by AmmoIsEngaged when arming finishes and cleared by either shot, so one armed cycle
    /// allows exactly one shot.
    /// </summary>
    public bool playerCanOperateButton;


    public bool AmmoIsLoaded;
    public bool AmmoIsLoadedAndEngaged;

    /// <summary>
    /// Only AmmoIsEngaged sets this here and no step in this class clears it, so shots are limited
    /// by playerCanOperateButton instead.
    /// </summary>
    public bool CoalGrabberIsReadyToFire;
    public bool CoalGrabberIsWaitingForSignal;

    public bool playerCanPressCoalGrabberPowerButton;
    public bool playerIsAllowedToPressCoalGrabberPowerButton;
    public bool playerHasPressedCoalGrabberPowerButton;

    public AudioSource dialogueSpeaker;
    public AudioClip mc_playerusedthecoalgrabber;

    public TMP_Text hintMainText;
    public TMP_Text hintLowerText;
    public Animator objectiveGrabHeadset;



    // Start is called before the first frame update
    void Start()
    {
        CoalGrabberIsWaitingForSignal = true;
        AmmoIsLoaded = false;
        textArmed.text = ("");
        textReloading.text = ("");
        textUnarmed.text = ("GRABBER IS UNARMED FIRE BUTTON COLD");
    }

    // Update is called once per frame
    void Update()
    {
        // GameJustStarted makes the loop begin with the longer first-start delay.
        if (gameManager.coalGrabbedEnabled && !CoalGrabberFailSafed)
        {
            CoalGrabberFailSafed = true;
            GameJustStarted = true;
            HaveBlipped = true;
            StartCoroutine(ReactionBlip());
        }

        if (!CoalGrabberIsWaitingForSignal)
        {
            textWaitingForSignal.text = ("COAL IN PROXIMITY!");
        }

        if (CoalGrabberIsWaitingForSignal)
        {
            textWaitingForSignal.text = ("WAITING FOR SIGNAL...");
        }

        // coal grabber power button
        RaycastHit hit;
        // Every control check uses the same camera ray. A hit on another tag, or no hit, clears
        // the flag, so after the five checks at most one flag is true and it matches what is aimed
        // at this frame.
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {

            if (hit.collider.tag == "coal grabber power button")
            {

                playerCanPressCoalGrabberPowerButton = true;

            }
            else
            {
                playerCanPressCoalGrabberPowerButton = false;
            }
        }
        else
        {
            if (playerCanPressCoalGrabberPowerButton == true)
            {
                playerCanPressCoalGrabberPowerButton = false;
            }
        }


        // coal grabber fire button
        // raycast for fire button
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {

            if (hit.collider.tag == "coal grabber fire button")
            {

                playerCanPressButton = true;

            }
            else
            {
                playerCanPressButton = false;
            }
        }
        else
        {
            if (playerCanPressButton == true)
            {
                playerCanPressButton = false;
            }
        }

        // raycast for ammo pile
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {

            if (hit.collider.tag == "coal grabber ammo pile")
            {

                playerCanGrabFromAmmoPile = true;

            }
            else
            {
                playerCanGrabFromAmmoPile = false;
            }
        }
        else
        {
            if (playerCanGrabFromAmmoPile == true)
            {
                playerCanGrabFromAmmoPile = false;
            }
        }

        // raycast for ammo into grabber
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {

            if (hit.collider.tag == "coal grabber ammo inside")
            {

                playerCanInsertAmmo = true;

            }
            else
            {
                playerCanInsertAmmo = false;
            }
        }
        else
        {
            if (playerCanInsertAmmo == true)
            {
                playerCanInsertAmmo = false;
            }
        }

        // raycast for lever
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {

            if (hit.collider.tag == "coal grabber lever")
            {

                playerCanUseLever = true;

            }
            else
            {
                playerCanUseLever = false;
            }
        }
        else
        {
            if (playerCanUseLever == true)
            {
                playerCanUseLever = false;
            }
        }

        // player can press a button with enough clearance
        if (Input.GetButtonDown("Fire1") && playerCanPressCoalGrabberPowerButton == true && playerIsAllowedToPressCoalGrabberPowerButton == true)
        {
            FindObjectOfType<AudioManager>().Play("coffee machine button");
            playerHasPressedCoalGrabberPowerButton = true;
        }

        // player can grab ammo from the clean and green box
        if (Input.GetButtonDown("Fire1") && playerCanGrabFromAmmoPile == true && playerHasAmmo == false && gameManager.coalGrabbedEnabled == true)
        {
            FindObjectOfType<AudioManager>().Play("ammo pickup");
            playerHasAmmo = true;

            drawerInteractionScript.playerIsHoldingCoffee = false;
            drawerInteractionScript.playerIsHoldingFilter = false;
            drawerInteractionScript.playerCanGrabCoffee = true;
            drawerInteractionScript.playerCanGrabFilter = true;
            drawerInteractionScript.showCoffeeInHand.enabled = false;
            drawerInteractionScript.showFilterInHand.enabled = false;

            coffeeCupScript.playerCanGrabCup = true;
            coffeeCupScript.playerIsHoldingCup = false;
            coffeeCupScript.playerIsHoldingCupWithCoffee = false;
            coffeeCupScript.showCoffeeContents.enabled = false;
            coffeeCupScript.showCoffeeCupWithCoffeeInHand.enabled = false;
            coffeeCupScript.showCoffeeCupInHand.enabled = false;

            AmmoInHand.enabled = true;
        }

        // player inserts ammo when it has ammo
        if (Input.GetButtonDown("Fire1") && playerCanInsertAmmo == true && playerHasAmmo == true && AmmoIsLoaded == false && AmmoIsLoadedAndEngaged == false && gameManager.coalGrabbedEnabled == true)
        {
            breechSource.PlayOneShot(ammoInsertionSound);
            playerIsAllowedToUseLever = true;
            AmmoIsLoaded = true;
            playerHasAmmo = false;
            AmmoInHand.enabled = false;
            AmmoInGrabber.enabled = true;
        }

        if (AmmoIsLoaded)
        {
            playerCanOperateLever = true;
        }

        // player can pull the lever after inserting the ammo
        // engages a few functions and doesn't allow ammo retrieval
        // resets if fired or recalled!
        if (Input.GetButtonDown("Fire1") && playerCanUseLever == true && playerCanOperateLever == true && AmmoIsLoaded == true && gameManager.coalGrabbedEnabled == true & playerIsAllowedToUseLever)
        {
            playerIsAllowedToUseLever = false;
            playerCanOperateLever = false;
            AmmoIsLoadedAndEngaged = true;

            textArmed.text = ("");
            textReloading.text = ("GRABBER IS RELOADING CONSIDER EAR PROTECTION");
            textUnarmed.text = ("");
            leverSource.PlayOneShot(leverPull_leverpart);
            breechSource.PlayOneShot(leverPull_machinepart);
            leverAnimation.SetBool("leverIsPulled", true);
            StartCoroutine(LeverHasBeenPulled());
            StartCoroutine(AmmoIsEngaged());
        }

        // Click feedback for any press on the fire button while the grabber is enabled, armed or
        // not; a real shot plays this and the explosion together.
        if (Input.GetButtonDown("Fire1") && playerCanPressButton == true && gameManager.coalGrabbedEnabled == true)
        {
            FindObjectOfType<AudioManager>().Play("coffee machine button");
        }
        // player can press the button on top that engages the shovel animation & sound
        if (Input.GetButtonDown("Fire1") && CoalGrabberIsReadyToFire == true && playerCanPressButton == true && PlayerMustNowReact == false && playerCanOperateButton == true)
        {
            explosionSource.PlayOneShot(explosionSound);
            AmmoIsLoadedAndEngaged = false;
            playerCanOperateButton = false;
            StartCoroutine(LeverResetAfterFire());
            StartCoroutine(CoalFailfullyGrabbed());
        }

        // Shot inside the window: the only path that sets playerHasGottenMoreCoal on the shovel
        // pile.
        if (Input.GetButtonDown("Fire1") && CoalGrabberIsReadyToFire == true && playerCanPressButton == true && PlayerMustNowReact == true && playerCanOperateButton == true)
        {
            explosionSource.PlayOneShot(explosionSound);
            StartCoroutine(CoalSuccessfullyGrabbed());
            coalPileScript.playerHasGottenMoreCoal = true;
            AmmoIsLoadedAndEngaged = false;
            playerCanOperateButton = false;
            StartCoroutine(LeverResetAfterFire());
        }
    }

    /// <summary>
    /// The first-start branch runs once and waits a random time between the FirstFrame bounds. Each
    /// inner pass then works like this: wait a random delay, blip and show coal in proximity, wait
    /// TimeToMoveThere plus a random wait-before-fire, play the reaction cue, hold
    /// PlayerMustNowReact for FinalReactionTime, then wait WaitUntilNextBlip. For example, with
    /// TimeToMoveThere 2, a drawn wait of 3 and FinalReactionTime 1.5, a shot counts only between 5
    /// and 6.5 s after the blip.
    /// </summary>
    public IEnumerator ReactionBlip()
    {
        while (HaveBlipped)
        {
            if (GameJustStarted)
            {

                HaveBlipped = false;

                // Each random draw is stored in the DifficultyManager's matching True field before
                // it is waited on.
                difficultyManager.CoalGrabber_TimeBeforeBlip_FirstFrameTrue = Random.Range(difficultyManager.CoalGrabber_TimeBeforeBlip_FirstFrame1, difficultyManager.CoalGrabber_TimeBeforeBlip_FirstFrame2);

                yield return new WaitForSeconds(difficultyManager.CoalGrabber_TimeBeforeBlip_FirstFrameTrue);

                HaveBlipped = true;

            }

            while (HaveBlipped)
            {
                difficultyManager.CoalGrabber_TimeBeforeBlip_DuringGameTrue = Random.Range(difficultyManager.CoalGrabber_TimeBeforeBlip_DuringGame1, difficultyManager.CoalGrabber_TimeBeforeBlip_DuringGame2);

                yield return new WaitForSeconds(difficultyManager.CoalGrabber_TimeBeforeBlip_DuringGameTrue);

                speakerSource.PlayOneShot(blip);
                CoalGrabberIsWaitingForSignal = false;
                HaveBlipped = false;
                yield return new WaitForSeconds(difficultyManager.CoalGrabber_TimeToMoveThere);

                difficultyManager.CoalGrabber_WaitBeforeYouHaveToFireTrue = Random.Range(difficultyManager.CoalGrabber_WaitBeforeYouHaveToFire1, difficultyManager.CoalGrabber_WaitBeforeYouHaveToFire2);

                yield return new WaitForSeconds(difficultyManager.CoalGrabber_WaitBeforeYouHaveToFireTrue);


                speakerSource.PlayOneShot(reaction);
                PlayerMustNowReact = true;
                yield return new WaitForSeconds(difficultyManager.CoalGrabber_FinalReactionTime);
                PlayerMustNowReact = false;
                CoalGrabberIsWaitingForSignal = true;
                yield return new WaitForSeconds(difficultyManager.CoalGrabber_WaitUntilNextBlip);
                // Setting the flag here, before the inner while re-checks it, keeps the inner loop
                // running, so the first-start branch never runs again.
                HaveBlipped = true;

            }

        }
    }

    public IEnumerator LeverHasBeenPulled()
    {
        yield return new WaitForSeconds(0.5f);
        AmmoEngageAnimation.SetBool("ammoHasEngaged", true);
        latchAnimation.SetBool("latchIsClosed", true);
    }

    public IEnumerator AmmoIsEngaged()
    {
        yield return new WaitForSeconds(3);
        playerCanOperateButton = true;
        speakerSource.PlayOneShot(warningSound);
        CoalGrabberIsReadyToFire = true;
        textArmed.text = ("CAUTION!!! GRABBER IS ARMED");
        textReloading.text = ("");
        textUnarmed.text = ("");
    }

    /// <summary>
    /// The 'player first time coal grabber' key chooses the path. A value of 1 runs the longer
    /// branch, 0 only plays the success cue after 1 s, and any other value does nothing. A missing
    /// key reads as 0. The key is reset to 0 before the first wait, so another success during the
    /// next 12 s takes the short path.
    /// </summary>
    public IEnumerator CoalSuccessfullyGrabbed()
    {
        
        if (PlayerPrefs.GetInt("player first time coal grabber") == 1)
        {
            PlayerPrefs.SetInt("player first time coal grabber", 0);
            Debug.Log("testing testing 123");
            // The objective animator bool goes false now and true again 12 s later (1 s to the
            // cue, 2 s to the dialogue, 9 s to the new objective), together with the new hint
            // text.
            objectiveGrabHeadset.SetBool("FindTheHeadset", false);
            yield return new WaitForSeconds(1f);
            speakerSource.PlayOneShot(success, 0.3f);
            yield return new WaitForSeconds(2f);
            dialogueSpeaker.PlayOneShot(mc_playerusedthecoalgrabber);
            yield return new WaitForSeconds(9f);
            FindObjectOfType<AudioManager>().Play("new objective");
            hintMainText.text = "Get ready for departure!";
            hintLowerText.text = "shovel the rest of the coal & press the ignition button on the console.";
            objectiveGrabHeadset.SetBool("FindTheHeadset", true);

        } else if (PlayerPrefs.GetInt("player first time coal grabber") == 0)
        {
            Debug.Log("testing testing boom bang bong");
            yield return new WaitForSeconds(1f);
            speakerSource.PlayOneShot(success, 0.3f);
        }
        
    }

    public IEnumerator CoalFailfullyGrabbed()
    {
        yield return new WaitForSeconds(1f);
        speakerSource.PlayOneShot(failure, 0.3f);
    }

    public IEnumerator LeverResetAfterFire()
    {
        // The breech only clears after 1 s. AmmoIsLoaded stays true until then, so no new round
        // can go in before the reset, and the lever is allowed again only with the breech empty.
        yield return new WaitForSeconds(1f);
        playerIsAllowedToUseLever = true;
        latchAnimation.SetBool("latchIsClosed", false);
        leverAnimation.SetBool("leverIsPulled", false);
        AmmoEngageAnimation.SetBool("ammoHasEngaged", false);
        AmmoInGrabber.enabled = false;
        // This flag lasts only until the next Update re-runs the insert ray check.
        playerCanInsertAmmo = true;
        AmmoIsLoaded = false;
        textArmed.text = ("");
        textReloading.text = ("");
        textUnarmed.text = ("GRABBER IS UNARMED FIRE BUTTON COLD");
    }
}
