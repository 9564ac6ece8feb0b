/*
 * Runs a five-lever puzzle in which the player aims at a lever and scrolls the mouse wheel to
 * throw it up (value 1) or down (value 0). The puzzle is solved when all five lever values equal
 * BinaryDigit1Value to BinaryDigit5Value. Update does all the work each frame: it first checks for
 * a solved code, then for each lever it raycasts from the camera, applies at most one move, sets
 * that lever's Animator bools and plays a sound through AudioManager. On a solve every lever is
 * locked and set neutral, and PlayerCantTouch unlocks them and resets their animations one second
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class BinarySwitches : MonoBehaviour
{
    /// <summary>
    /// These Animators receive the switchNanim_up, _up_from_down, _down_from_up and _reset bools
    /// that choose each lever's pose.
    /// </summary>
    public Animator switch1animator;
    public Animator switch2animator;
    public Animator switch3animator;
    public Animator switch4animator;
    public Animator switch5animator;
    public Camera playerCamera;

    public GameObject switch1;
    public GameObject switch2;
    public GameObject switch3;
    public GameObject switch4;
    public GameObject switch5;

    public TMP_Text BinaryDigit1text;
    public TMP_Text BinaryDigit2text;
    public TMP_Text BinaryDigit3text;
    public TMP_Text BinaryDigit4text;
    public TMP_Text BinaryDigit5text;

    /// <summary>
    /// These are the target digits. Nothing in this class writes them; they are only read in the
    /// solve check in Update.
    /// </summary>
    public int BinaryDigit1Value;
    public int BinaryDigit2Value;
    public int BinaryDigit3Value;
    public int BinaryDigit4Value;
    public int BinaryDigit5Value;

    /// <summary>
    /// True only while the camera ray hits that lever's switchN_trig collider. It is recomputed
    /// every frame.
    /// </summary>
    public bool playerCanFlickSwitch1;
    public bool playerCanFlickSwitch2;
    public bool playerCanFlickSwitch3;
    public bool playerCanFlickSwitch4;
    public bool playerCanFlickSwitch5;

    /// <summary>
    /// While true, scroll input on that lever is ignored. A solve sets it, and PlayerCantTouch
    /// clears it.
    /// </summary>
    public bool playerCanFlickSwitch1Cancelled;
    public bool playerCanFlickSwitch2Cancelled;
    public bool playerCanFlickSwitch3Cancelled;
    public bool playerCanFlickSwitch4Cancelled;
    public bool playerCanFlickSwitch5Cancelled;

    /// <summary>
    /// UP and DOWN record which side the lever is on, and a move is accepted only toward the other
    /// side, so repeating the same scroll does nothing. When both are false, either direction is
    /// allowed.
    /// </summary>
    public bool playerHasFlickedSwitch1_UP;
    public bool playerHasFlickedSwitch2_UP;
    public bool playerHasFlickedSwitch3_UP;
    public bool playerHasFlickedSwitch4_UP;
    public bool playerHasFlickedSwitch5_UP;

    public bool playerHasFlickedSwitch1_DOWN;
    public bool playerHasFlickedSwitch2_DOWN;
    public bool playerHasFlickedSwitch3_DOWN;
    public bool playerHasFlickedSwitch4_DOWN;
    public bool playerHasFlickedSwitch5_DOWN;

    /// <summary>
    /// A neutral lever has not been thrown since the last reset. The first throw from neutral uses
    /// the _up and _reset bools, and later throws use the _from_ bools.
    /// </summary>
    public bool Switch1Neutral;
    public bool Switch2Neutral;
    public bool Switch3Neutral;
    public bool Switch4Neutral;
    public bool Switch5Neutral;

    /// <summary>
    /// Current lever readings: 1 for up, 0 for down, and 69 when cleared. A move only ever writes 0
    /// or 1, so a cleared lever never holds a 0 or 1 reading.
    /// </summary>
    public int Switch1Value;
    public int Switch2Value;
    public int Switch3Value;
    public int Switch4Value;
    public int Switch5Value;

    /// <summary>
    /// Set once the code matches; nothing in this class clears it.
    /// </summary>
    public bool BinarySwitches_CodeIsCorrect;

    /// <summary>
    /// How far the aiming ray reaches, in world units.
    /// </summary>
    public float RayCastDistance;

    /// <summary>
    /// Runs one second after a solve. It unlocks the levers, forgets their sides and forces every
    /// Animator into its reset pose with all move bools off. The Neutral flags are already true by
    /// then, because Update set them.
    /// </summary>
    IEnumerator PlayerCantTouch()
    {
        yield return new WaitForSeconds (1);
        playerCanFlickSwitch1Cancelled = false;
        playerCanFlickSwitch2Cancelled = false;
        playerCanFlickSwitch3Cancelled = false;
        playerCanFlickSwitch4Cancelled = false;
        playerCanFlickSwitch5Cancelled = false;

        playerHasFlickedSwitch1_DOWN = false;
        playerHasFlickedSwitch1_UP = false;
        playerHasFlickedSwitch2_DOWN = false;
        playerHasFlickedSwitch2_UP = false;
        playerHasFlickedSwitch3_DOWN = false;
        playerHasFlickedSwitch3_UP = false;
        playerHasFlickedSwitch4_DOWN = false;
        playerHasFlickedSwitch4_UP = false;
        playerHasFlickedSwitch5_DOWN = false;
        playerHasFlickedSwitch5_UP = false;

        // Each lever's _reset bool stays true here until that lever's next throw from neutral
        // clears it.
        switch1animator.SetBool("switch1anim_up", false);
        switch1animator.SetBool("switch1anim_up_from_down", false);
        switch1animator.SetBool("switch1anim_reset", true);
        switch1animator.SetBool("switch1anim_down_from_up", false);

        switch2animator.SetBool("switch2anim_up", false);
        switch2animator.SetBool("switch2anim_up_from_down", false);
        switch2animator.SetBool("switch2anim_reset", true);
        switch2animator.SetBool("switch2anim_down_from_up", false);

        switch3animator.SetBool("switch3anim_up", false);
        switch3animator.SetBool("switch3anim_up_from_down", false);
        switch3animator.SetBool("switch3anim_reset", true);
        switch3animator.SetBool("switch3anim_down_from_up", false);

        switch4animator.SetBool("switch4anim_up", false);
        switch4animator.SetBool("switch4anim_up_from_down", false);
        switch4animator.SetBool("switch4anim_reset", true);
        switch4animator.SetBool("switch4anim_down_from_up", false);

        switch5animator.SetBool("switch5anim_up", false);
        switch5animator.SetBool("switch5anim_up_from_down", false);
        switch5animator.SetBool("switch5anim_reset", true);
        switch5animator.SetBool("switch5anim_down_from_up", false);
}
    void Start()
    {
    }

    void Update()
    {
        // While every lever is neutral, each value is held at 69, so the solve check below never
        // compares leftover 0 or 1 readings.
        if (Switch1Neutral == true && Switch2Neutral == true && Switch3Neutral == true && Switch4Neutral == true && Switch5Neutral == true)
        {
            Switch1Value = 69;
            Switch2Value = 69;
            Switch3Value = 69;
            Switch4Value = 69;
            Switch5Value = 69;
        }

        // The solve check runs before this frame's input, so a move made now is tested in the next
        // frame. For example, digits 1,0,1,1,0 match once levers 1, 3 and 4 are up and levers 2
        // and 5 are down.
        if (Switch1Value == BinaryDigit1Value && Switch2Value == BinaryDigit2Value && Switch3Value == BinaryDigit3Value && Switch4Value == BinaryDigit4Value && Switch5Value == BinaryDigit5Value)
        {
            // Cancelled flags lock every lever until PlayerCantTouch frees them a second later.
            playerCanFlickSwitch1Cancelled = true;
            playerCanFlickSwitch2Cancelled = true;
            playerCanFlickSwitch3Cancelled = true;
            playerCanFlickSwitch4Cancelled = true;
            playerCanFlickSwitch5Cancelled = true;
            StartCoroutine(PlayerCantTouch());

            // The clip name must match a Sound name in AudioManager; otherwise Play logs a warning
            // and plays nothing.
            FindObjectOfType<AudioManager>().Play("binary good job");

            // Clearing the values and marking every lever neutral stops this check from matching
            // on the 0/1 readings again. It also makes each lever's next throw go through its
            // neutral branch.
            Switch1Value = 69;
            Switch2Value = 69;
            Switch3Value = 69;
            Switch4Value = 69;
            Switch5Value = 69;

            Switch1Neutral = true;
            Switch2Neutral = true;
            Switch3Neutral = true;
            Switch4Neutral = true;
            Switch5Neutral = true;

            BinarySwitches_CodeIsCorrect = true;
        }
        
        // One hit record is reused by the five raycasts below. Each casts the same camera ray and
        // tests a different tag.
        RaycastHit hit;

        // Lever 1 counts as targeted only while the ray hits a collider tagged switch1_trig.
        if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, RayCastDistance))

        
        
        {
            if (hit.collider.tag == "switch1_trig") 
            {
                playerCanFlickSwitch1 = true;
            }
            else
            {
                // Without this else, the flag would stay true after the player looks at a
                // different collider.
                playerCanFlickSwitch1 = false;
            }
        }
        else if (playerCanFlickSwitch1)
        {
            playerCanFlickSwitch1 = false;
        }

        // Scroll up from neutral moves the lever from the reset pose to the up pose. Setting UP
        // here also stops the up-from-down branch below from firing in the same frame.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch1 && playerHasFlickedSwitch1_UP == false && Switch1Neutral == true && playerCanFlickSwitch1Cancelled == false)
        {
            switch1animator.SetBool("switch1anim_reset", false);
            switch1animator.SetBool("switch1anim_up", true);
            Switch1Neutral = false;
            playerHasFlickedSwitch1_DOWN = false;
            playerHasFlickedSwitch1_UP = true;
            Switch1Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
            
        }

        else if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch1 && playerHasFlickedSwitch1_DOWN == false && Switch1Neutral == true && playerCanFlickSwitch1Cancelled == false)
        {
            // Scroll down from neutral: clearing _reset while _up is false sends the Animator to
            // the down pose. DOWN becoming true stops the down-from-up branch from firing this
            // frame.
            switch1animator.SetBool("switch1anim_reset", false);
            switch1animator.SetBool("switch1anim_up", false);
            Switch1Neutral = false;
            playerHasFlickedSwitch1_DOWN = true;
            playerHasFlickedSwitch1_UP = false;
            Switch1Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
            
        }

        // The lever has been thrown and is currently down, so scrolling up plays the climb through
        // _up_from_down.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch1 && playerHasFlickedSwitch1_UP == false && Switch1Neutral == false && playerCanFlickSwitch1Cancelled == false)
        {
            switch1animator.SetBool("switch1anim_up_from_down", true);
            playerHasFlickedSwitch1_DOWN = false;
            playerHasFlickedSwitch1_UP = true;
            Switch1Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
        }

        // The lever has been thrown and is currently up, so scrolling down clears _up_from_down
        // and sets _down_from_up to leave the up pose.
        if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch1 && playerHasFlickedSwitch1_DOWN == false && Switch1Neutral == false && playerCanFlickSwitch1Cancelled == false)
        {
            switch1animator.SetBool("switch1anim_up_from_down", false);
            switch1animator.SetBool("switch1anim_down_from_up", true);
            playerHasFlickedSwitch1_DOWN = true;
            playerHasFlickedSwitch1_UP = false;
            Switch1Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
        }


         // Lever 2 repeats lever 1's targeting and four move branches, using the switch2 tag,
         // switch2 bools and Switch2Value.
         if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, RayCastDistance))

        
        
        {
            if (hit.collider.tag == "switch2_trig") 
            {
                playerCanFlickSwitch2 = true;
            }
            else
            {
                playerCanFlickSwitch2 = false;
            }
        }
        else if (playerCanFlickSwitch2)
        {
            playerCanFlickSwitch2 = false;
        }

        // Neutral-up and neutral-down form an if/else pair. The two non-neutral branches that
        // follow are separate ifs, and the UP/DOWN flags set here keep them from firing twice.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch2 && playerHasFlickedSwitch2_UP == false && Switch2Neutral == true && playerCanFlickSwitch2Cancelled == false)
        {
            switch2animator.SetBool("switch2anim_reset", false);
            switch2animator.SetBool("switch2anim_up", true);
            Switch2Neutral = false;
            playerHasFlickedSwitch2_DOWN = false;
            playerHasFlickedSwitch2_UP = true;
            Switch2Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
        }

        else if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch2 && playerHasFlickedSwitch2_DOWN == false && Switch2Neutral == true && playerCanFlickSwitch2Cancelled == false)
        {
            switch2animator.SetBool("switch2anim_reset", false);
            switch2animator.SetBool("switch2anim_up", false);
            Switch2Neutral = false;
            playerHasFlickedSwitch2_DOWN = true;
            playerHasFlickedSwitch2_UP = false;
            Switch2Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
        }

        // This is the same up-from-down move as lever 1's, for lever 2.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch2 && playerHasFlickedSwitch2_UP == false && Switch2Neutral == false && playerCanFlickSwitch2Cancelled == false)
        {
            switch2animator.SetBool("switch2anim_up_from_down", true);
            playerHasFlickedSwitch2_DOWN = false;
            playerHasFlickedSwitch2_UP = true;
            Switch2Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
        }

        if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch2 && playerHasFlickedSwitch2_DOWN == false && Switch2Neutral == false && playerCanFlickSwitch2Cancelled == false)
        {
            switch2animator.SetBool("switch2anim_up_from_down", false);
            switch2animator.SetBool("switch2anim_down_from_up", true);
            playerHasFlickedSwitch2_DOWN = true;
            playerHasFlickedSwitch2_UP = false;
            Switch2Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
        }

         // Lever 3 follows the same pattern, keyed by switch3_trig and Switch3Value.
         if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, RayCastDistance))

        
        
        {
            if (hit.collider.tag == "switch3_trig") 
            {
                playerCanFlickSwitch3 = true;
            }
            else
            {
                playerCanFlickSwitch3 = false;
            }
        }
        else if (playerCanFlickSwitch3)
        {
            playerCanFlickSwitch3 = false;
        }

        // A throw from neutral is accepted only while lever 3 is targeted and not locked by a
        // solve.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch3 && playerHasFlickedSwitch3_UP == false && Switch3Neutral == true && playerCanFlickSwitch3Cancelled == false)
        {
            switch3animator.SetBool("switch3anim_reset", false);
            switch3animator.SetBool("switch3anim_up", true);
            Switch3Neutral = false;
            playerHasFlickedSwitch3_DOWN = false;
            playerHasFlickedSwitch3_UP = true;
            Switch3Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
        }

        else if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch3 && playerHasFlickedSwitch3_DOWN == false && Switch3Neutral == true && playerCanFlickSwitch3Cancelled == false)
        {
            switch3animator.SetBool("switch3anim_reset", false);
            switch3animator.SetBool("switch3anim_up", false);
            Switch3Neutral = false;
            playerHasFlickedSwitch3_DOWN = true;
            playerHasFlickedSwitch3_UP = false;
            Switch3Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
        }

        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch3 && playerHasFlickedSwitch3_UP == false && Switch3Neutral == false && playerCanFlickSwitch3Cancelled == false)
        {
            switch3animator.SetBool("switch3anim_up_from_down", true);
            playerHasFlickedSwitch3_DOWN = false;
            playerHasFlickedSwitch3_UP = true;
            Switch3Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
        }

        if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch3 && playerHasFlickedSwitch3_DOWN == false && Switch3Neutral == false && playerCanFlickSwitch3Cancelled == false)
        {
            switch3animator.SetBool("switch3anim_up_from_down", false);
            switch3animator.SetBool("switch3anim_down_from_up", true);
            playerHasFlickedSwitch3_DOWN = true;
            playerHasFlickedSwitch3_UP = false;
            Switch3Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
        }

         // Lever 4 follows the same pattern, keyed by switch4_trig and Switch4Value.
         if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, RayCastDistance))

        
        
        {
            if (hit.collider.tag == "switch4_trig") 
            {
                playerCanFlickSwitch4 = true;
            }
            else
            {
                playerCanFlickSwitch4 = false;
            }
        }
        else if (playerCanFlickSwitch4)
        {
            playerCanFlickSwitch4 = false;
        }

        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch4 && playerHasFlickedSwitch4_UP == false && Switch4Neutral == true && playerCanFlickSwitch4Cancelled == false)
        {
            switch4animator.SetBool("switch4anim_reset", false);
            switch4animator.SetBool("switch4anim_up", true);
            Switch4Neutral = false;
            playerHasFlickedSwitch4_DOWN = false;
            playerHasFlickedSwitch4_UP = true;
            Switch4Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
        }

        else if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch4 && playerHasFlickedSwitch4_DOWN == false && Switch4Neutral == true && playerCanFlickSwitch4Cancelled == false)
        {
            switch4animator.SetBool("switch4anim_reset", false);
            switch4animator.SetBool("switch4anim_up", false);
            Switch4Neutral = false;
            playerHasFlickedSwitch4_DOWN = true;
            playerHasFlickedSwitch4_UP = false;
            Switch4Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
        }

        // Each accepted move plays "lever up" or "lever down" through AudioManager.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch4 && playerHasFlickedSwitch4_UP == false && Switch4Neutral == false && playerCanFlickSwitch4Cancelled == false)
        {
            switch4animator.SetBool("switch4anim_up_from_down", true);
            playerHasFlickedSwitch4_DOWN = false;
            playerHasFlickedSwitch4_UP = true;
            Switch4Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
        }

        if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch4 && playerHasFlickedSwitch4_DOWN == false && Switch4Neutral == false && playerCanFlickSwitch4Cancelled == false)
        {
            switch4animator.SetBool("switch4anim_up_from_down", false);
            switch4animator.SetBool("switch4anim_down_from_up", true);
            playerHasFlickedSwitch4_DOWN = true;
            playerHasFlickedSwitch4_UP = false;
            Switch4Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
        }
        
        // Lever 5 is handled last in the frame, keyed by switch5_trig and Switch5Value.
        if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, RayCastDistance))

        
        
        {
            if (hit.collider.tag == "switch5_trig") 
            {
                playerCanFlickSwitch5 = true;
            }
            else
            {
                playerCanFlickSwitch5 = false;
            }
        }
        else if (playerCanFlickSwitch5)
        {
            playerCanFlickSwitch5 = false;
        }

        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch5 && playerHasFlickedSwitch5_UP == false && Switch5Neutral == true && playerCanFlickSwitch5Cancelled == false)
        {
            switch5animator.SetBool("switch5anim_reset", false);
            switch5animator.SetBool("switch5anim_up", true);
            Switch5Neutral = false;
            playerHasFlickedSwitch5_DOWN = false;
            playerHasFlickedSwitch5_UP = true;
            Switch5Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
        }

        else if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch5 && playerHasFlickedSwitch5_DOWN == false && Switch5Neutral == true && playerCanFlickSwitch5Cancelled == false)
        {
            switch5animator.SetBool("switch5anim_reset", false);
            switch5animator.SetBool("switch5anim_up", false);
            Switch5Neutral = false;
            playerHasFlickedSwitch5_DOWN = true;
            playerHasFlickedSwitch5_UP = false;
            Switch5Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
        }

        if (Input.GetAxis("Mouse ScrollWheel") > 0 && playerCanFlickSwitch5 && playerHasFlickedSwitch5_UP == false && Switch5Neutral == false && playerCanFlickSwitch5Cancelled == false)
        {
            switch5animator.SetBool("switch5anim_up_from_down", true);
            playerHasFlickedSwitch5_DOWN = false;
            playerHasFlickedSwitch5_UP = true;
            Switch5Value = 1;
            FindObjectOfType<AudioManager>().Play("lever up");
        }

        // If this move completes the code, the match is found at the start of the next Update, not
        // in this frame.
        if (Input.GetAxis("Mouse ScrollWheel") < 0 && playerCanFlickSwitch5 && playerHasFlickedSwitch5_DOWN == false && Switch5Neutral == false && playerCanFlickSwitch5Cancelled == false)
        {
            switch5animator.SetBool("switch5anim_up_from_down", false);
            switch5animator.SetBool("switch5anim_down_from_up", true);
            playerHasFlickedSwitch5_DOWN = true;
            playerHasFlickedSwitch5_UP = false;
            Switch5Value = 0;
            FindObjectOfType<AudioManager>().Play("lever down");
        }

    }
}
