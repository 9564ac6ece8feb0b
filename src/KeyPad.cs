/*
 * Reads a four-digit code from a keypad and checks it against four combination values set on the
 * component. Each frame, Update reads the press flags raised on the WhatButtonIsPressed component
 * and writes the digit into whichever of the four slots is active. It then shows that digit in the
 * slot's text, clears the flag and passes activity to the next slot. Once the fourth digit is in,
 * hash compares the four values with the combination: a match shows OK and sets flags here and on
 * the button component, while a mismatch wipes the slots. Star wipes the slots at any point after
 * a first digit, and sounds come from an AudioManager found in the scene by type.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// The dialing state is made up of the four activity flags, the four slot values and the two
/// progress flags. Update moves through that state in the order slot 1, 2, 3, 4, then hash, and
/// star can send it back to the start.
/// </summary>
public class KeyPad : MonoBehaviour
{
    public bool slotActive1;                            //Only 1 slot can be active at a time
    public bool slotActive2;                            //Only 1 slot can be active at a time
    public bool slotActive3;                            //Only 1 slot can be active at a time
    public bool slotActive4;                            //Only 1 slot can be active at a time
    /// <summary>
    /// Set by any digit entered into slot 1 and cleared by star or by a wrong code; the star region
    /// only acts while this is true.
    /// </summary>
    public bool playerHasAtleastDialedSomething;        //If player has dialed atleast once
    /// <summary>
    /// Becomes true only when slot 4 takes a digit, and this is what arms the hash check; the star
    /// and hash regions both set it back to false.
    /// </summary>
    public bool codeEntered;                            //If 4 slots have been used

    public WhatButtonIsPressed whatButtonScript;
    public BinarySwitches binarySwitchesScript;

    #region Code that player has to enter is:
    /// <summary>
    /// These are compared one-to-one with the slot values on hash; a slot only ever receives 0 to 9
    /// from a key, so each combination value must be a single digit to be reachable.
    /// </summary>
    public int slotActive1Combination;
    public int slotActive2Combination;
    public int slotActive3Combination;
    public int slotActive4Combination;

    #endregion Code that player has to enter is:

    #region Code displays, used in the conditions check
    public TMP_Text slotActive1CorrectCodeInterface;
    public TMP_Text slotActive2CorrectCodeInterface;
    public TMP_Text slotActive3CorrectCodeInterface;
    public TMP_Text slotActive4CorrectCodeInterface;
    public TMP_Text CorrectCombinationScreenDisplay;
    #endregion Code displays, used in the conditions check

    #region Keypad Slots:
    /// <summary>
    /// Slot values hold the digit entered for each slot; 731 is written on start, on star and on a
    /// wrong code, and it is a value no key press writes, so an unfilled slot never looks like an
    /// entered digit.
    /// </summary>
    public int slotActive1_value;
    public TMP_Text slotActive1_text;
    public int slotActive2_value;
    public TMP_Text slotActive2_text;
    public int slotActive3_value;
    public TMP_Text slotActive3_text;
    public int slotActive4_value;
    public TMP_Text slotActive4_text;
    #endregion Keypad Slots:

    /// <summary>
    /// Set true on a matching hash and never set back to false in this class, so it stays true even
    /// if star later clears the slots.
    /// </summary>
    public bool KeyPad_CodeIsCorrect;                    //If correct combination was input


    /// <summary>
    /// Puts the pad into its idle state: every slot holds the non-digit value, only slot 1 accepts
    /// input and the OK display is blank. The four slot texts are not set here, so they keep
    /// whatever text the scene gave them until a digit, star or hash rewrites them.
    /// </summary>
    void Start()
    {

        #region Set start-up combinations to refresh:
        slotActive1_value = 731;
        slotActive2_value = 731;
        slotActive3_value = 731;
        slotActive4_value = 731;

        // Exactly one slot flag starts true; the digit regions in Update depend on this, because
        // each region only reacts when its own slot is the active one.
        slotActive1 = true;
        slotActive2 = false;
        slotActive3 = false;
        slotActive4 = false;
        #endregion Set start-up combinations to refresh:

        CorrectCombinationScreenDisplay.text = "";
    }

    /// <summary>
    /// Runs every frame and works as a polling state machine over flags set elsewhere. Blocks are
    /// checked in a fixed order: slot 1 digits, slot 2, slot 3, slot 4, star, then hash. Each digit
    /// block clears the flag it consumed, so one press fills only one slot. Several flags pending
    /// in the same frame can still fill several slots in one pass: with keys 3 and 5 both set and
    /// slot 1 active, slot 1 takes 3, then slot 2 takes 5.
    /// </summary>
    void Update()
    {

        #region Slot 1:
        // Slot 1 branches are checked from key 0 up to key 9, and the first match makes slot 1
        // inactive, so later keys in this region cannot overwrite it in the same frame.
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad0 == true)
        {
            // Clearing the flag before moving on stops the slot 2 region below from reading the
            // same press as its own digit later in this pass.
            whatButtonScript.playerPressedKeypad0 = false;
            slotActive1_value = 0;
            slotActive1_text.text = "0";
            slotActive1 = false;
            slotActive2 = true;
            // Marks that there is now something to cancel, which the star region requires before
            // it does anything.
            playerHasAtleastDialedSomething = true;
            // Sets the star permission flag on the button component; the star region clears it
            // again on cancel.
            whatButtonScript.playerCanPressKeypadStar = true;
            // The AudioManager is looked up in the scene by type on each press rather than kept in
            // a field.
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad1 == true)
        {
            whatButtonScript.playerPressedKeypad1 = false;
            slotActive1_value = 1;
            slotActive1_text.text = "1";
            slotActive1 = false;
            slotActive2 = true;
            playerHasAtleastDialedSomething = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad2 == true)
        {
            whatButtonScript.playerPressedKeypad2 = false;
            slotActive1_value = 2;
            slotActive1_text.text = "2";
            slotActive1 = false;
            slotActive2 = true;
            playerHasAtleastDialedSomething = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad3 == true)
        {
            whatButtonScript.playerPressedKeypad3 = false;
            slotActive1_value = 3;
            slotActive1_text.text = "3";
            slotActive1 = false;
            slotActive2 = true;
            playerHasAtleastDialedSomething = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad4 == true)
        {
            whatButtonScript.playerPressedKeypad4 = false;
            slotActive1_value = 4;
            slotActive1_text.text = "4";
            slotActive1 = false;
            slotActive2 = true;
            playerHasAtleastDialedSomething = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad5 == true)
        {
            whatButtonScript.playerPressedKeypad5 = false;
            slotActive1_value = 5;
            slotActive1_text.text = "5";
            slotActive1 = false;
            slotActive2 = true;
            playerHasAtleastDialedSomething = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad6 == true)
        {
            whatButtonScript.playerPressedKeypad6 = false;
            slotActive1_value = 6;
            slotActive1_text.text = "6";
            slotActive1 = false;
            slotActive2 = true;
            playerHasAtleastDialedSomething = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad7 == true)
        {
            whatButtonScript.playerPressedKeypad7 = false;
            slotActive1_value = 7;
            slotActive1_text.text = "7";
            slotActive1 = false;
            slotActive2 = true;
            playerHasAtleastDialedSomething = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad8 == true)
        {
            whatButtonScript.playerPressedKeypad8 = false;
            slotActive1_value = 8;
            slotActive1_text.text = "8";
            slotActive1 = false;
            slotActive2 = true;
            playerHasAtleastDialedSomething = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive1 == true && whatButtonScript.playerPressedKeypad9 == true)
        {
            whatButtonScript.playerPressedKeypad9 = false;
            slotActive1_value = 9;
            slotActive1_text.text = "9";
            slotActive1 = false;
            slotActive2 = true;
            playerHasAtleastDialedSomething = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        #endregion Slot 1:

        #region Slot 2:
        // Slot 2 branches can only be reached after slot 1 took a digit, either in this frame or
        // in an earlier one; each branch passes activity on to slot 3.
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad0 == true)
        {
            whatButtonScript.playerPressedKeypad0 = false;
            slotActive2_value = 0;
            slotActive2_text.text = "0";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad1 == true)
        {
            whatButtonScript.playerPressedKeypad1 = false;
            slotActive2_value = 1;
            slotActive2_text.text = "1";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad2 == true)
        {
            whatButtonScript.playerPressedKeypad2 = false;
            slotActive2_value = 2;
            slotActive2_text.text = "2";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad3 == true)
        {
            whatButtonScript.playerPressedKeypad3 = false;
            slotActive2_value = 3;
            slotActive2_text.text = "3";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad4 == true)
        {
            whatButtonScript.playerPressedKeypad4 = false;
            slotActive2_value = 4;
            slotActive2_text.text = "4";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad5 == true)
        {
            whatButtonScript.playerPressedKeypad5 = false;
            slotActive2_value = 5;
            slotActive2_text.text = "5";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad6 == true)
        {
            whatButtonScript.playerPressedKeypad6 = false;
            slotActive2_value = 6;
            slotActive2_text.text = "6";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad7 == true)
        {
            whatButtonScript.playerPressedKeypad7 = false;
            slotActive2_value = 7;
            slotActive2_text.text = "7";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad8 == true)
        {
            whatButtonScript.playerPressedKeypad8 = false;
            slotActive2_value = 8;
            slotActive2_text.text = "8";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive2 == true && whatButtonScript.playerPressedKeypad9 == true)
        {
            whatButtonScript.playerPressedKeypad9 = false;
            slotActive2_value = 9;
            slotActive2_text.text = "9";
            slotActive2 = false;
            slotActive3 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        #endregion Slot 2:

        #region Slot 3:
        // Slot 3 branches mirror slot 2: each one records its digit, shows it, and passes activity
        // on to slot 4.
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad0 == true)
        {
            whatButtonScript.playerPressedKeypad0 = false;
            slotActive3_value = 0;
            slotActive3_text.text = "0";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad1 == true)
        {
            whatButtonScript.playerPressedKeypad1 = false;
            slotActive3_value = 1;
            slotActive3_text.text = "1";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad2 == true)
        {
            whatButtonScript.playerPressedKeypad2 = false;
            slotActive3_value = 2;
            slotActive3_text.text = "2";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad3 == true)
        {
            whatButtonScript.playerPressedKeypad3 = false;
            slotActive3_value = 3;
            slotActive3_text.text = "3";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad4 == true)
        {
            whatButtonScript.playerPressedKeypad4 = false;
            slotActive3_value = 4;
            slotActive3_text.text = "4";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad5 == true)
        {
            whatButtonScript.playerPressedKeypad5 = false;
            slotActive3_value = 5;
            slotActive3_text.text = "5";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad6 == true)
        {
            whatButtonScript.playerPressedKeypad6 = false;
            slotActive3_value = 6;
            slotActive3_text.text = "6";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad7 == true)
        {
            whatButtonScript.playerPressedKeypad7 = false;
            slotActive3_value = 7;
            slotActive3_text.text = "7";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad8 == true)
        {
            whatButtonScript.playerPressedKeypad8 = false;
            slotActive3_value = 8;
            slotActive3_text.text = "8";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive3 == true && whatButtonScript.playerPressedKeypad9 == true)
        {
            whatButtonScript.playerPressedKeypad9 = false;
            slotActive3_value = 9;
            slotActive3_text.text = "9";
            slotActive3 = false;
            slotActive4 = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        #endregion Slot 3:

        #region Slot 4:
        // Slot 4 branches end the chain: after one fires, no slot is active, and codeEntered arms
        // the hash check, which can run later in this same pass.
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad0 == true)
        {
            whatButtonScript.playerPressedKeypad0 = false;
            slotActive4_value = 0;
            slotActive4_text.text = "0";
            slotActive4 = false;
            // While no slot is active, this method leaves digit flags set; the star and hash
            // regions clear them before slot 1 is made active again.
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad1 == true)
        {
            whatButtonScript.playerPressedKeypad1 = false;
            slotActive4_value = 1;
            slotActive4_text.text = "1";
            slotActive4 = false;
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad2 == true)
        {
            whatButtonScript.playerPressedKeypad2 = false;
            slotActive4_value = 2;
            slotActive4_text.text = "2";
            slotActive4 = false;
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad3 == true)
        {
            whatButtonScript.playerPressedKeypad3 = false;
            slotActive4_value = 3;
            slotActive4_text.text = "3";
            slotActive4 = false;
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad4 == true)
        {
            whatButtonScript.playerPressedKeypad4 = false;
            slotActive4_value = 4;
            slotActive4_text.text = "4";
            slotActive4 = false;
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad5 == true)
        {
            whatButtonScript.playerPressedKeypad5 = false;
            slotActive4_value = 5;
            slotActive4_text.text = "5";
            slotActive4 = false;
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad6 == true)
        {
            whatButtonScript.playerPressedKeypad6 = false;
            slotActive4_value = 6;
            slotActive4_text.text = "6";
            slotActive4 = false;
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad7 == true)
        {
            whatButtonScript.playerPressedKeypad7 = false;
            slotActive4_value = 7;
            slotActive4_text.text = "7";
            slotActive4 = false;
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad8 == true)
        {
            whatButtonScript.playerPressedKeypad8 = false;
            slotActive4_value = 8;
            slotActive4_text.text = "8";
            slotActive4 = false;
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        if (slotActive4 == true && whatButtonScript.playerPressedKeypad9 == true)
        {
            whatButtonScript.playerPressedKeypad9 = false;
            slotActive4_value = 9;
            slotActive4_text.text = "9";
            slotActive4 = false;
            codeEntered = true;
            FindObjectOfType<AudioManager>().Play("keypad sound");
        }
        #endregion Slot 4:

        #region Star button (cancel dialing):
        // Cancel only acts once at least one digit has been entered. It runs before the hash
        // region, so if star and hash are both pending, star wins: it clears the hash flag and
        // codeEntered, and the hash check below does not fire.
        if (playerHasAtleastDialedSomething == true &&
            whatButtonScript.playerPressedKeypadStar == true)
        {
            #region Refresh Button Inputs:
            // Every key flag is cleared, not just star, so presses still pending at cancel time
            // cannot leak into the freshly reset slot 1.
            whatButtonScript.playerPressedKeypad0 = false;
            whatButtonScript.playerPressedKeypad1 = false;
            whatButtonScript.playerPressedKeypad2 = false;
            whatButtonScript.playerPressedKeypad3 = false;
            whatButtonScript.playerPressedKeypad4 = false;
            whatButtonScript.playerPressedKeypad5 = false;
            whatButtonScript.playerPressedKeypad6 = false;
            whatButtonScript.playerPressedKeypad7 = false;
            whatButtonScript.playerPressedKeypad8 = false;
            whatButtonScript.playerPressedKeypad9 = false;
            whatButtonScript.playerPressedKeypadHash = false;
            whatButtonScript.playerCanPressKeypadStar = false;
            whatButtonScript.playerPressedKeypadStar = false;
            #endregion Refresh Button Inputs:

            // Clearing this makes further star presses do nothing until a new first digit is
            // entered.
            playerHasAtleastDialedSomething = false;
            codeEntered = false;

            #region Reset Slots 1-4:

            // Returns to the same state Start sets up: slot 1 active, every value set back to the
            // non-digit marker, and the slot texts blank.
            slotActive1 = true;
            slotActive2 = false;
            slotActive3 = false;
            slotActive4 = false;

            slotActive1_value = 731;
            slotActive2_value = 731;
            slotActive3_value = 731;
            slotActive4_value = 731;

            slotActive1_text.text = "";
            slotActive2_text.text = "";
            slotActive3_text.text = "";
            slotActive4_text.text = "";

            // The cancel sound plays after the reset has finished, once for each star press that
            // is acted on.
            FindObjectOfType<AudioManager>().Play("keypad cancel");

            #endregion Reset Slots 1-4:
        }
        #endregion Star button (cancel dialing):

        #region Hash Button (confirm dial):
        // Confirm only acts once codeEntered is true, which only slot 4 sets. It clears all key
        // flags first, so nothing pressed in the same frame as hash is read as a new digit
        // afterwards.
        if (codeEntered == true
            && whatButtonScript.playerPressedKeypadHash == true)
        {
            #region Refresh Button Inputs:
            whatButtonScript.playerPressedKeypad0 = false;
            whatButtonScript.playerPressedKeypad1 = false;
            whatButtonScript.playerPressedKeypad2 = false;
            whatButtonScript.playerPressedKeypad3 = false;
            whatButtonScript.playerPressedKeypad4 = false;
            whatButtonScript.playerPressedKeypad5 = false;
            whatButtonScript.playerPressedKeypad6 = false;
            whatButtonScript.playerPressedKeypad7 = false;
            whatButtonScript.playerPressedKeypad8 = false;
            whatButtonScript.playerPressedKeypad9 = false;
            whatButtonScript.playerPressedKeypadStar = false;
            whatButtonScript.playerPressedKeypadHash = false;
            #endregion Refresh Button Inputs:

            // Disarming here means a second hash press cannot run the check again on the same four
            // digits; slot 4 has to be filled again first.
            codeEntered = false;

            #region Conditions Check: Correct Code vs. Wrong Code:
            // All four slot values must equal their combination fields. For example, with
            // combination 4, 0, 7, 2 and an entry of 4, 0, 7, 1, the check fails on slot 4 and the
            // wrong-code path is taken.
            if (slotActive1_value == slotActive1Combination &&
            slotActive2_value == slotActive2Combination &&
            slotActive3_value == slotActive3Combination &&
            slotActive4_value == slotActive4Combination)    //CodeIsCorrect
            {
                Debug.Log("CORRECT CODE");
                KeyPad_CodeIsCorrect = true;

                FindObjectOfType<AudioManager>().Play("keypad correct");

                //Play visuals for user interface
                slotActive1_text.text = "";
                // The entered digits are blanked and the screen shows OK instead. All slot flags
                // stay false, so later digits are ignored; star can still reset the slots because
                // the dialed flag is left true.
                slotActive2_text.text = "";
                slotActive3_text.text = "";
                slotActive4_text.text = "";
                CorrectCombinationScreenDisplay.text = "OK";

                // Tells the button component that the code was accepted, alongside this
                // component's own flag.
                whatButtonScript.playerHasInputTheCorrectCombination = true;

            }
            else                                                //If wrong values for slots 1-4
            {
                //Dial resets back to slots 1-4, and player has to try again!!

                playerHasAtleastDialedSomething = false;

                // Same reset as star, but the star permission flag on the button component is left
                // as it was, and the wrong sound plays instead of the cancel sound.
                slotActive1 = true;
                slotActive2 = false;
                slotActive3 = false;
                slotActive4 = false;

                slotActive1_value = 731;
                slotActive2_value = 731;
                slotActive3_value = 731;
                slotActive4_value = 731;

                slotActive1_text.text = "";
                slotActive2_text.text = "";
                slotActive3_text.text = "";
                slotActive4_text.text = "";

                // Logged just before the wrong sound plays; the correct path logs in the same way
                // before its own sound.
                Debug.Log("WRONG CODE");
                FindObjectOfType<AudioManager>().Play("keypad wrong");
            }
            #endregion Conditions Check: Correct Code vs. Wrong Code
        }
        #endregion Hash Button (confirm dial):
    }
}
