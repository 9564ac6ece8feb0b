/*
 * Drives a six-button channel selector and a keycard reader on a navigation panel, both used by
 * looking at them and clicking. Each frame Update casts rays from the player camera to find which
 * button, or the keycard slot, is under the view, and a Fire1 click on a button stores its number
 * in navButtonValue and lights only that button. A click on the keycard slot plays a swipe sound
 * and starts the SwipeKeycard coroutine, which compares navButtonValue with navButtonCombination.
 * A match sets NavSensor_CodeIsCorrect, flashes all lights and sets both disable flags; a mismatch
 * darkens the lights and locks the keycard for two seconds. Clicks only take effect while the game
 * manager's navTransitEnabled flag is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class NavSensor : MonoBehaviour
{
    /// <summary>
    /// Read every frame; its playerHasToFigureOutProblem flag is what switches the buttons and the
    /// keycard slot on.
    /// </summary>
    public SwitchBoardEngage switchBoardEngageScript;
    /// <summary>
    /// Its navTransitEnabled flag must be true for any click to act, on a button or on the keycard,
    /// even when the view is on target.
    /// </summary>
    public gameManagerScript gameManager;
    public Camera PlayerCamera;
    /// <summary>
    /// Maximum length of every look ray; anything farther away counts as not being looked at.
    /// </summary>
    public float RayCastDistance;

    // materials
    public Material blackLight;
    /// <summary>
    /// Lit state for a selected or flashing button; blackLight is the unlit state.
    /// </summary>
    public Material greenLight;

    // 6 nav buttons
    public GameObject navButtonA_light;
    public GameObject navButtonB_light;
    public GameObject navButtonC_light;
    public GameObject navButtonD_light;
    public GameObject navButtonE_light;
    public GameObject navButtonF_light;

    // nav channel letter shown on the screen indicator
    public TMP_Text navButtonChannelText;

    // Play animation for keycard
    public Animator keycardAnimator;

    // triggers for raycast and button
    public bool playerCanSwipeKeycard;
    /// <summary>
    /// Gates the keycard look test; set in Start, cleared by Update while the switchboard flag is
    /// up, and set again by SwipeKeycard after any swipe.
    /// </summary>
    public bool keyCardDisabled;

    /// <summary>
    /// Recomputed every frame from the look ray. One ray hits one collider with one tag, so at most
    /// one of these six flags and playerCanSwipeKeycard is true in a frame, and a single click acts
    /// on at most one target.
    /// </summary>
    public bool canPressButtonA;
    public bool canPressButtonB;
    public bool canPressButtonC;
    public bool canPressButtonD;
    public bool canPressButtonE;
    public bool canPressButtonF;

    // players button choices
    public bool navButtonA_engaged;
    public bool navButtonB_engaged;
    public bool navButtonC_engaged;
    public bool navButtonD_engaged;
    public bool navButtonE_engaged;
    public bool navButtonF_engaged;

    /// <summary>
    /// Set true only by a matching swipe in SwipeKeycard; nothing in this class sets it back to
    /// false.
    /// </summary>
    public bool NavSensor_CodeIsCorrect;

    /// <summary>
    /// Target channel, 1 to 6 for A to F; this class only reads it, to show its letter and to judge
    /// swipes.
    /// </summary>
    public int navButtonCombination;
    /// <summary>
    /// Number of the last button pressed, 1 to 6; it stays 0 until the first press, and
    /// SwipeKeycard replaces it after a wrong swipe.
    /// </summary>
    public int navButtonValue;

    /// <summary>
    /// Gates the six button look tests; it starts false, so before the switchboard flag is raised
    /// only the navTransitEnabled check holds the buttons back.
    /// </summary>
    public bool navControlsDisabled;

    // Start is called before the first frame update
    void Start()
    {
        // Keeps the keycard slot unresponsive from the first frame until Update sees the
        // switchboard flag.
        keyCardDisabled = true;

        // start says it is disabled because the systems are off
        keyCardDisabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        // nav controller should go live when the nav system is engaged
        if (switchBoardEngageScript.playerHasToFigureOutProblem == true)
        {
            // This runs on every frame the flag holds, so both controls are re-enabled for as long
            // as playerHasToFigureOutProblem is true, including on frames after SwipeKeycard has
            // set them disabled.
            keyCardDisabled = false;
            navControlsDisabled = false;
        }

        // Shows the letter of the target channel, for example a combination of 4 shows D; a value
        // outside 1 to 6 leaves the text as it was.
        if (navButtonCombination == 1)
        {
            navButtonChannelText.text = "A";
        }
        if (navButtonCombination == 2)
        {
            navButtonChannelText.text = "B";
        }
        if (navButtonCombination == 3)
        {
            navButtonChannelText.text = "C";
        }
        if (navButtonCombination == 4)
        {
            navButtonChannelText.text = "D";
        }
        if (navButtonCombination == 5)
        {
            navButtonChannelText.text = "E";
        }
        if (navButtonCombination == 6)
        {
            navButtonChannelText.text = "F";
        }



        // Shared by all seven look tests below. Each casts its own ray from the camera along its
        // forward axis, so all of them see the same hit within a frame.
        RaycastHit hitInfo;

        // On a hit, the flag follows the collider's tag and navControlsDisabled; on a miss it is
        // cleared, so looking at empty space ends the chance to press.
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitInfo, RayCastDistance))
        {
            if (hitInfo.collider.tag == "navbutton_a" && navControlsDisabled == false)
            {
                canPressButtonA = true;
            }
            else
            {
                canPressButtonA = false;
            }
        }
        else
        {
            if (canPressButtonA)
            {
                canPressButtonA = false;
            }
        }

        // GetButtonDown is true only on the frame the click begins, so holding Fire1 selects once;
        // the flag from the ray test just above decides whether this block reacts.
        if (Input.GetButtonDown("Fire1") && canPressButtonA && gameManager.navTransitEnabled)
        {
            // click the nav button
            FindObjectOfType<AudioManager>().Play("coffee machine button");

            // After any press exactly one engaged flag is true; they are written here but not read
            // in this class.
            navButtonA_engaged = true;
            navButtonB_engaged = false;
            navButtonC_engaged = false;
            navButtonD_engaged = false;
            navButtonE_engaged = false;
            navButtonF_engaged = false;
            //that's the lights
            navButtonValue = 1;
            // Only the pressed button turns green; the other five are set black so the previous
            // choice no longer shows.
            navButtonA_light.GetComponent<MeshRenderer>().material = greenLight;

            navButtonB_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = blackLight;
        }

        // BBBBBBBBBB

        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitInfo, RayCastDistance))
        {
            if (hitInfo.collider.tag == "navbutton_b" && navControlsDisabled == false)
            {
                canPressButtonB = true;
            }
            else
            {
                canPressButtonB = false;
            }
        }
        else
        {
            if (canPressButtonB)
            {
                canPressButtonB = false;
            }
        }

        if (Input.GetButtonDown("Fire1") && canPressButtonB && gameManager.navTransitEnabled)
        {
            // click the nav button
            FindObjectOfType<AudioManager>().Play("coffee machine button");

            navButtonA_engaged = false;
            navButtonB_engaged = true;
            navButtonC_engaged = false;
            navButtonD_engaged = false;
            navButtonE_engaged = false;
            navButtonF_engaged = false;
            // Same steps as button A with the value 2; blocks C to F store 3 to 6, matching the
            // letters the channel text uses.
            navButtonValue = 2;
            navButtonA_light.GetComponent<MeshRenderer>().material = blackLight;

            //that's the lights
            navButtonB_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = blackLight;
        }

        // CCCCCCCCCC

        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitInfo, RayCastDistance))
        {
            if (hitInfo.collider.tag == "navbutton_c" && navControlsDisabled == false)
            {
                canPressButtonC = true;
            }
            else
            {
                canPressButtonC = false;
            }
        }
        else
        {
            if (canPressButtonC)
            {
                canPressButtonC = false;
            }
        }

        if (Input.GetButtonDown("Fire1") && canPressButtonC && gameManager.navTransitEnabled)
        {
            // click the nav button
            FindObjectOfType<AudioManager>().Play("coffee machine button");

            navButtonA_engaged = false;
            navButtonB_engaged = false;
            navButtonC_engaged = true;
            navButtonD_engaged = false;
            navButtonE_engaged = false;
            navButtonF_engaged = false;
            navButtonValue = 3;

            //that's the lights
            navButtonA_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonB_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = blackLight;
        }

        // DDDDDDDDDD

        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitInfo, RayCastDistance))
        {
            if (hitInfo.collider.tag == "navbutton_d" && navControlsDisabled == false)
            {
                canPressButtonD = true;
            }
            else
            {
                canPressButtonD = false;
            }
        }
        else
        {
            if (canPressButtonD)
            {
                canPressButtonD = false;
            }
        }

        if (Input.GetButtonDown("Fire1") && canPressButtonD && gameManager.navTransitEnabled)
        {
            // click the nav button
            FindObjectOfType<AudioManager>().Play("coffee machine button");


            navButtonA_engaged = false;
            navButtonB_engaged = false;
            navButtonC_engaged = false;
            navButtonD_engaged = true;
            navButtonE_engaged = false;
            navButtonF_engaged = false;
            navButtonValue = 4;

            //that's the lights
            navButtonA_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonB_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = blackLight;
        }

        // EEEEEEEEEEE

        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitInfo, RayCastDistance))
        {
            if (hitInfo.collider.tag == "navbutton_e" && navControlsDisabled == false)
            {
                canPressButtonE = true;
            }
            else
            {
                canPressButtonE = false;
            }
        }
        else
        {
            if (canPressButtonE)
            {
                canPressButtonE = false;
            }
        }

        if (Input.GetButtonDown("Fire1") && canPressButtonE && gameManager.navTransitEnabled)
        {
            // click the nav button
            FindObjectOfType<AudioManager>().Play("coffee machine button");


            navButtonA_engaged = false;
            navButtonB_engaged = false;
            navButtonC_engaged = false;
            navButtonD_engaged = false;
            navButtonE_engaged = true;
            navButtonF_engaged = false;
            navButtonValue = 5;
            //that's the lights
            navButtonA_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonB_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = blackLight;
        }

        // FFFFFFFFFF
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitInfo, RayCastDistance))
        {
            if (hitInfo.collider.tag == "navbutton_f" && navControlsDisabled == false)
            {
                canPressButtonF = true;
            }
            else
            {
                canPressButtonF = false;
            }
        }
        else
        {
            if (canPressButtonF)
            {
                canPressButtonF = false;
            }
        }

        if (Input.GetButtonDown("Fire1") && canPressButtonF && gameManager.navTransitEnabled)
        {
            // click the nav button
            FindObjectOfType<AudioManager>().Play("coffee machine button");

            navButtonA_engaged = false;
            navButtonB_engaged = false;
            navButtonC_engaged = false;
            navButtonD_engaged = false;
            navButtonE_engaged = false;
            navButtonF_engaged = true;
            navButtonValue = 6;

            //that's the lights
            navButtonA_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonB_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = greenLight;
        }

        // keycard logic

        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitInfo, RayCastDistance))
        {
            // The keycard test checks keyCardDisabled rather than navControlsDisabled, so the slot
            // can be locked while the buttons still work, as after a wrong swipe.
            if (hitInfo.collider.tag == "keycard_trig" && keyCardDisabled == false)
            {
                playerCanSwipeKeycard = true;
            }
            else
            {
                playerCanSwipeKeycard = false;
            }
        }
        else
        {
            if (playerCanSwipeKeycard)
            {
                playerCanSwipeKeycard = false;
            }
        }

        // The swipe sound plays at once; the verdict comes from the coroutine after its delay.
        if (Input.GetButtonDown("Fire1") && playerCanSwipeKeycard && gameManager.navTransitEnabled)
        {
            FindObjectOfType<AudioManager>().Play("keycard swipe");
            StartCoroutine(SwipeKeycard());
        }
    }

    /// <summary>
    /// Runs across frames once a keycard click starts it, so Update keeps handling button presses
    /// while it waits.
    /// </summary>
    public IEnumerator SwipeKeycard ()
    {
        // Holds the keycardSwiped animator parameter true for 0.45 s, then lowers it so the next
        // swipe can raise it again.
        keycardAnimator.SetBool("keycardSwiped", true);

        yield return new WaitForSeconds(0.45f);

        keycardAnimator.SetBool("keycardSwiped", false);



        // The comparison happens after the wait, so a button pressed during those 0.45 s is the
        // one judged. For example, with combination 3 a value of 3 takes the success branch and a
        // value of 5 the failure branch.
        if (navButtonValue == navButtonCombination)
        {
            NavSensor_CodeIsCorrect = true;
            FindObjectOfType<AudioManager>().Play("correct channel");
            // All six lights go green, black, green and black in 0.1 s steps, about 0.3 s in all,
            // and end dark.
            navButtonA_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonB_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = greenLight;

            yield return new WaitForSeconds(0.1f);

            navButtonA_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonB_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = blackLight;

            yield return new WaitForSeconds(0.1f);

            navButtonA_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonB_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = greenLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = greenLight;

            yield return new WaitForSeconds(0.1f);

            navButtonA_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonB_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = blackLight;

            
            // Locks the buttons and the keycard after a success; Update clears both again on any
            // frame where the switchboard flag is still true.
            navControlsDisabled = true;
            keyCardDisabled = true;
            
        }
        else
        {
            // A wrong swipe drops the current selection: the failure sound plays, all lights go
            // dark and navButtonValue is replaced.
            FindObjectOfType<AudioManager>().Play("wrong channel");
            navButtonA_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonB_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonC_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonD_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonE_light.GetComponent<MeshRenderer>().material = blackLight;
            navButtonF_light.GetComponent<MeshRenderer>().material = blackLight;

            // No button press writes 69, so the old choice is discarded and a new press is needed
            // before the value can equal a combination from 1 to 6.
            navButtonValue = 69;
            // Locks the slot for 2 s before unlocking it; during this window Update also unlocks
            // it on any frame the switchboard flag is still set.
            keyCardDisabled = true;


            yield return new WaitForSeconds(2);
            keyCardDisabled = false;
        }
    }
}
