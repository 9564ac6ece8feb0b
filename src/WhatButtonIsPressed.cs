/*
 * Turns where the player is looking and left clicks into per-key flags for a keypad with digits 0
 * to 9, star and hash. Every frame, Update casts a ray forward from PlayerCamera, limited to
 * RayCastDistance, and sets each key's can-press flag from whether the hit collider carries that
 * key's tag. A Fire1 click then raises that key's pressed flag, but only while the combination is
 * not marked correct and gameManager reports navTransitEnabled. Star and hash also need state read
 * from keyPadScript. Pressed flags are only ever set to true here.
 */
using UnityEngine;

public class WhatButtonIsPressed : MonoBehaviour
{
    /// <summary>
    /// Read only after the click, can-press and combination checks pass, because &amp;&amp; stops
    /// early. Its navTransitEnabled must be true for any key press to register.
    /// </summary>
    public gameManagerScript gameManager;
    /// <summary>
    /// This is dereferenced at the start of every key block each frame, so it must be assigned
    /// before the first Update or every frame throws a NullReferenceException.
    /// </summary>
    public Camera PlayerCamera;
    /// <summary>
    /// This is the ray's maximum reach in world units. A key farther away than this never becomes
    /// pressable.
    /// </summary>
    public float RayCastDistance;
    /// <summary>
    /// Read only by the star and hash checks. Star needs playerHasAtleastDialedSomething and hash
    /// needs codeEntered.
    /// </summary>
    public KeyPad keyPadScript;
    /// <summary>
    /// Every key checks this flag, and once it is true no pressed flag can be raised. Start resets
    /// it to false, and nothing else in this script changes it.
    /// </summary>
    public bool playerHasInputTheCorrectCombination;
    /// <summary>
    /// Can-press flags are rewritten every frame from the current ray hit. Every block casts the
    /// same ray and the tags all differ, so at most one of these flags is true after Update.
    /// </summary>
    public bool playerCanPressKeypad1;
    public bool playerCanPressKeypad2; // Pode pressionar o botão 2 com a camera
    public bool playerCanPressKeypad3;
    public bool playerCanPressKeypad4;
    public bool playerCanPressKeypad5;
    public bool playerCanPressKeypad6;
    public bool playerCanPressKeypad7;
    public bool playerCanPressKeypad8;
    public bool playerCanPressKeypad9;
    public bool playerCanPressKeypad0;
    public bool playerCanPressKeypadStar;
    public bool playerCanPressKeypadHash;
    /// <summary>
    /// Pressed flags latch: a qualifying click sets one to true and this script never sets it back
    /// to false, so it stays true until something outside clears it.
    /// </summary>
    public bool playerPressedKeypad1; // Pressionou o botão 1
    public bool playerPressedKeypad2;
    public bool playerPressedKeypad3; 
    public bool playerPressedKeypad4;
    public bool playerPressedKeypad5;
    public bool playerPressedKeypad6;
    public bool playerPressedKeypad7;
    public bool playerPressedKeypad8;
    public bool playerPressedKeypad9;
    public bool playerPressedKeypad0;
    public bool playerPressedKeypadStar;
    public bool playerPressedKeypadHash;
    // Start is called before the first frame update
    void Start()
    {
        // Forces input to be accepted from the start even if the field was left true in the
        // Inspector.
        playerHasInputTheCorrectCombination = false;
    }

    // Update is called once per frame
    void Update()
    {

        // Verificar botao Keypad0
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit0, RayCastDistance))
        {
            // The tag comparison is exact and case-sensitive. Hitting any other collider,
            // including a different key, clears this flag.
            if (hit0.collider.tag == "keypad0")
            {
                playerCanPressKeypad0 = true;
            } else { playerCanPressKeypad0 = false; }
        } else if (playerCanPressKeypad0)
        {
            // A miss also clears the flag. The extra check only skips the write when the flag is
            // already false, so the result matches an unconditional reset.
            playerCanPressKeypad0 = false;
        }

        // GetButtonDown is true only on the frame the button goes down, so holding Fire1 counts
        // once. Example: aiming at a collider tagged keypad0 within range, with navTransitEnabled
        // true and the combination not yet correct, one click sets playerPressedKeypad0 to true.
        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad0 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad0 = true;
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////////
        
        // Verificar botao Keypad1
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit1, RayCastDistance))
        {
            if (hit1.collider.tag == "keypad1")
            {
                playerCanPressKeypad1 = true;
            } else { playerCanPressKeypad1 = false; }
        } else if (playerCanPressKeypad1)
        {
            playerCanPressKeypad1 = false;
        }

        // A click counts only for the key hit on this same frame, because the can-press flag is
        // recomputed just above, before the click is checked.
        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad1 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad1 = true;
        }
        /////////////////////////////////////////////////////////////////////////////////////////////////////
        
        // Verificar botao Keypad2
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit2, RayCastDistance))
        {
            if (hit2.collider.tag == "keypad2")
            {
                playerCanPressKeypad2 = true;
            } else { playerCanPressKeypad2 = false; }
        } else if (playerCanPressKeypad2)
        {
            playerCanPressKeypad2 = false;
        }

        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad2 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad2 = true;
        }
        ////////////////////////////////////////////////////////////////////////////////////////////////////

        // Verificar botao Keypad2
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit2Again, RayCastDistance))
        {
            if (hit2Again.collider.tag == "keypad2")
            {
                playerCanPressKeypad2 = true;
            } else { playerCanPressKeypad2 = false; }
        } else if (playerCanPressKeypad2)
        {
            playerCanPressKeypad2 = false;
        }

        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad2 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad2 = true;
        }
        ///////////////////////////////////////////////////////////////////////////////////////////////////
        
        // Verificar botao Keypad3
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit3, RayCastDistance))
        {
            if (hit3.collider.tag == "keypad3")
            {
                playerCanPressKeypad3 = true;
            } else {playerCanPressKeypad3 = false; }
        } else if (playerCanPressKeypad3)
        {
            playerCanPressKeypad3 = false;
        }

        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad3 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad3 = true;
        }
        /////////////////////////////////////////////////////////////////////////////////////////////////

        // Verificar botao Keypad4
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit4, RayCastDistance))
        {
            if (hit4.collider.tag == "keypad4")
            {
                playerCanPressKeypad4 = true;
            } else { playerCanPressKeypad4 = false; }
        } else if (playerCanPressKeypad4)
        {
            playerCanPressKeypad4 = false;
        }

        // The blocks run in sequence with no early exit, so every block's raycast and check
        // execute each frame even after an earlier key has matched.
        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad4 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad4 = true;
        }
        /////////////////////////////////////////////////////////////////////////////////////////////////
        
        // Verificar botao Keypad5
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit5, RayCastDistance))
        {
            if (hit5.collider.tag == "keypad5")
            {
                playerCanPressKeypad5 = true;
            } else {playerCanPressKeypad5 = false; }
        } else if (playerCanPressKeypad5)
        {
            playerCanPressKeypad5 = false;
        }

        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad5 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad5 = true;
        }
        /////////////////////////////////////////////////////////////////////////////////////////////////

        // Verificar botao Keypad6
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit6, RayCastDistance))
        {
            if (hit6.collider.tag == "keypad6")
            {
                playerCanPressKeypad6 = true;
            } else {playerCanPressKeypad6 = false; }
        } else if (playerCanPressKeypad6)
        {
            playerCanPressKeypad6 = false;
        }

        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad6 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad6 = true;
        }
        /////////////////////////////////////////////////////////////////////////////////////////////////

        // Verificar botao Keypad7
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit7, RayCastDistance))
        {
            if (hit7.collider.tag == "keypad7")
            {
                playerCanPressKeypad7 = true;
            } else {playerCanPressKeypad7 = false; }
        } else if (playerCanPressKeypad7)
        {
            playerCanPressKeypad7 = false;
        }

        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad7 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad7 = true;
        }
        /////////////////////////////////////////////////////////////////////////////

        // Verificar botão Keypad8
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit8, RayCastDistance))
        {
            if (hit8.collider.tag == "keypad8")
            {
                playerCanPressKeypad8 = true;
            } else {playerCanPressKeypad8 = false; }
        } else if (playerCanPressKeypad8)
        {
            playerCanPressKeypad8 = false;
        }

        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad8 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad8 = true;
        }
        //////////////////////////////////////////////////////////////////////////

        // Verificar botao Keypad9
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hit9, RayCastDistance))
        {
            if (hit9.collider.tag == "keypad9")
            {
                playerCanPressKeypad9 = true;
            } else { playerCanPressKeypad9 = false; }
        } else if (playerCanPressKeypad9)
        {
            playerCanPressKeypad9 = false;
        }

        if (Input.GetButtonDown("Fire1") && playerCanPressKeypad9 == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypad9 = true;
        }
        ////////////////////////////////////////////////////////////////////////////

        // Verificar botao Keypad*
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hitStar, RayCastDistance))
        {
            // The star and hash tags contain the symbol itself, so those colliders must be tagged
            // with exactly keypad* and keypad#.
            if (hitStar.collider.tag == "keypad*")
            {
                playerCanPressKeypadStar = true;
            } else { playerCanPressKeypadStar = false; }
        } else if (playerCanPressKeypadStar)
        {
            playerCanPressKeypadStar = false;
        }

        // Star has an extra precondition: keyPadScript must report that something has been dialed.
        // A star click on an empty entry is ignored even while the player is aimed at it.
        if (Input.GetButtonDown("Fire1") && playerCanPressKeypadStar == true && keyPadScript.playerHasAtleastDialedSomething == true  && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            playerPressedKeypadStar = true;
        }
        ///////////////////////////////////////////////////////////////////////////////

        // Verificar botao keypad#
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out RaycastHit hitHash, RayCastDistance))
        {
            if (hitHash.collider.tag == "keypad#")
            {
                playerCanPressKeypadHash = true;
            } else { playerCanPressKeypadHash = false; }
        } else if (playerCanPressKeypadHash)
        {
            playerCanPressKeypadHash = false;
        }
        // Hash also needs keyPadScript.codeEntered. If that is false, the click is dropped and is
        // not replayed when codeEntered later becomes true, because Update keeps no record of it.
        if (Input.GetButtonDown("Fire1") && playerCanPressKeypadHash == true && keyPadScript.codeEntered == true && playerHasInputTheCorrectCombination == false && gameManager.navTransitEnabled == true)
        {
            // Given the checks above, hash can latch only after a code has been entered and before
            // the combination is marked correct.
            playerPressedKeypadHash = true;
        }
    }
}
