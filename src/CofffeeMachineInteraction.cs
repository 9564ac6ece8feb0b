/*
 * Simulates a coffee machine that the player works by looking at tagged parts and pressing Fire1.
 * Opening the pipe starts a coroutine that fills WaterValue. The water, coffee and filter buttons
 * toggle engage flags that are shown by light materials. The brew button starts a timed coroutine
 * once all three flags are engaged and the tank and DrawerInteraction counts are high enough.
 * Brewing uses up one filter, one coffee and 10 water, and fills the cup when CoffeeCupScript
 * reports it in the machine; CoffeeCupScript then reads CoffeeIsBrewing and CoffeeIsInCup to let
 * the player take it. Every action also requires the game manager's coffeeMachineEnabled flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class CofffeeMachineInteraction : MonoBehaviour
{
    public CoffeeCupScript coffeeCupScript;
    public gameManagerScript gameManager;
    public AudioSource sourcePipe;
    public Animator animatorPipeHandle;

    //  RAYCASTING BABY
    public Camera PlayerCamera; 
    public float RayCastDistance;
    /// <summary>
    /// Each of these is refreshed every frame by its own raycast and is true only while the ray
    /// hits that part's tag.
    /// </summary>
    bool playerCanUsePipeHandle;
    bool playerCanUseWaterButton;
    bool playerCanUseCoffeeButton;
    bool playerCanUseFilterButton;
    bool playerCanUseBrewButton;

    //  SYSTEMS SWITCHES
    public bool isWaterEngaged;
    public bool isCoffeeEngaged;
    public bool isFiltersEngaged;
    public bool allSystemsEngaged;
    /// <summary>
    /// Set before the brewing coroutine starts and cleared at its end; while it is true, the engage
    /// buttons and the cup pickup are locked.
    /// </summary>
    public bool CoffeeIsBrewing;
    /// <summary>
    /// Set by the brewing coroutine and cleared by CoffeeCupScript when the full cup is taken.
    /// </summary>
    public bool CoffeeIsInCup;

    //  MATERIALS FOR SWITCHES
    public Material greenLight;
    public Material blackLight;

    public ParticleSystem coffeePouring;

    public GameObject WaterButtonLight;
    public GameObject CoffeeButtonLight;
    public GameObject FilterButtonLight;

    public MeshRenderer coffeeInCup;

    //  WATER FLOW 
    public bool isWaterFlowing;

    public DrawerInteraction drawerInteraction;

    public TMP_Text waterValueObject;
    public TMP_Text coffeeValueObject;
    public TMP_Text filterValueObject;
    public TMP_Text engageSystemsTextObject;

    //   WATER VALUE
    public float WaterIncrementTime;
    public float WaterIncrement;
    /// <summary>
    /// Filled by the flow coroutine in steps of WaterIncrement and capped at 100 in Update; each
    /// brew needs at least 10 and removes 10.
    /// </summary>
    public float WaterValue;

// Start is called before the first frame update
void Start()
    {
        WaterButtonLight.GetComponent<MeshRenderer>().material = blackLight;
        CoffeeButtonLight.GetComponent<MeshRenderer>().material = blackLight;
        FilterButtonLight.GetComponent<MeshRenderer>().material = blackLight;
        playerCanUsePipeHandle = true;
        isWaterFlowing = false;
        // isWaterFlowing is false here, so this first run of the loop ends at once; filling only
        // starts when the pipe is opened.
        StartCoroutine(WaterIsFlowing());
    }


    // Update is called once per frame
    void Update()
    {
        waterValueObject.text = WaterValue.ToString();
        // The coffee and filter readouts show the drawer counts only while the drawer's update
        // flags are set, and show 0 otherwise.
        if (drawerInteraction.updateCoffeeValue == true)
        {
            coffeeValueObject.text = drawerInteraction.numberOfCoffeeDeposited.ToString();
        }
        else if (drawerInteraction.updateCoffeeValue == false)
        {
            coffeeValueObject.text = "0";
        }
        if (drawerInteraction.updateFilterValue == true)
        {
            filterValueObject.text = drawerInteraction.numberOfFiltersDeposited.ToString();
        }
        else if (drawerInteraction.updateFilterValue == false)
        {
            filterValueObject.text = "0";
        }

        //  Engage systems
        if (isWaterEngaged == true && isFiltersEngaged == true && isCoffeeEngaged == true)
        {
            // The two branches are exact opposites, so allSystemsEngaged is rebuilt from the three
            // flags every frame.
            allSystemsEngaged = true;
            engageSystemsTextObject.text = "CONTENTS ENGAGED";
        }
        else if (isWaterEngaged == false || isFiltersEngaged == false || isCoffeeEngaged == false)
        {
            allSystemsEngaged = false;
            engageSystemsTextObject.text = "ENGAGE CONTENTS";
        }

        //  Check for pipe trigger
        RaycastHit hit;
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {
            if (hit.collider.tag == "pipehandle_trig")
            {
                playerCanUsePipeHandle = true;
            }
            else
            {
                playerCanUsePipeHandle = false;
            }
        }
        else if (playerCanUsePipeHandle == true)
        {
            playerCanUsePipeHandle = false;
        }

        //  Create pipe open logic
        if (Input.GetButtonDown("Fire1") && playerCanUsePipeHandle == true)
        {
            // Opening is refused while the water button is engaged. PlayerOpenedPipe runs up to
            // its first wait right away, so in the close block below isWaterFlowing is already
            // true but playerCanUsePipeHandle is false, and the same click cannot close the pipe
            // again.
            if(isWaterFlowing == false && isWaterEngaged == false && gameManager.coffeeMachineEnabled == true)
            {
                animatorPipeHandle.SetBool("isPipeHandleOpen", true);
                StartCoroutine(PlayerOpenedPipe());
                sourcePipe.Play();
            }
        }

        //  Create pipe close logic
        if (Input.GetButtonDown("Fire1") && playerCanUsePipeHandle == true)
        {
            // Closing has no engage check, and the half-second lock set inside both pipe
            // coroutines ignores further clicks on the handle in that time.
            if (isWaterFlowing == true && gameManager.coffeeMachineEnabled == true && gameManager.coffeeMachineEnabled == true)
            {
                animatorPipeHandle.SetBool("isPipeHandleOpen", false);
                StartCoroutine(PlayerClosedPipe());
                sourcePipe.Stop();
            }
        }


        //  CHECK WATER VALUE
        if (WaterValue > 100)
        {
            // Checked after increments have landed, so the value can briefly read above 100 (for
            // example 104 after a step of 5 from 99) before it is set back to 100.
            StopCoroutine("WaterIsFlowing");

            sourcePipe.Stop();
            WaterValue = 100;
        }

       //  WATER BUTTON
       if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {
            if (hit.collider.tag == "machinebutton_water")
            {
                playerCanUseWaterButton = true;
            }
            else
            {
                playerCanUseWaterButton = false;
            }
        }
        else if (playerCanUseWaterButton == true)
        {
            playerCanUseWaterButton = false;
        }
        //  WATER BUTTON LOGIC
        if (Input.GetButtonDown("Fire1") && playerCanUseWaterButton == true)
        {
            // The water button can only be toggled while the pipe is closed and nothing is
            // brewing; pressing it unengaged with the pipe open only plays the button sound.
            if (isWaterEngaged == false && isWaterFlowing == false && CoffeeIsBrewing == false && gameManager.coffeeMachineEnabled == true)
            {
                isWaterEngaged = true;
                FindObjectOfType<AudioManager>().Play("coffee machine button");
                WaterButtonLight.GetComponent<MeshRenderer>().material = greenLight;
            }
            else if (Input.GetButtonDown("Fire1") && playerCanUseWaterButton == true && isWaterEngaged == true && isWaterFlowing == false && CoffeeIsBrewing == false && gameManager.coffeeMachineEnabled == true)
            {
                isWaterEngaged = false;
                FindObjectOfType<AudioManager>().Play("coffee machine button");
                WaterButtonLight.GetComponent<MeshRenderer>().material = blackLight;
            }
            else if (isWaterEngaged == false && isWaterFlowing == true && gameManager.coffeeMachineEnabled == true)
            {

                //  Play noise to say you have to close pipe first
                FindObjectOfType<AudioManager>().Play("coffee machine button");
            }
        }

        //  COFFEE BUTTON
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {
            if (hit.collider.tag == "machinebutton_coffee")
            {
                playerCanUseCoffeeButton = true;
            }
            else
            {
                playerCanUseCoffeeButton = false;
            }
        }
        else if (playerCanUseCoffeeButton == true)
        {
            playerCanUseCoffeeButton = false;
        }
        //  COFFEE BUTTON LOGIC
        if (Input.GetButtonDown("Fire1") && playerCanUseCoffeeButton == true)
        {
            // An open coffee drawer blocks engaging and only plays the button sound; the filter
            // button below follows the same pattern with its own drawer.
            if (isCoffeeEngaged == false && drawerInteraction.isCoffeeDrawerOpened == true && gameManager.coffeeMachineEnabled == true)
            {
                    //  YOU NEED TO CLOSE THE DRAWER

                FindObjectOfType<AudioManager>().Play("coffee machine button");
            }
            else if (isCoffeeEngaged == false && isCoffeeEngaged == false && drawerInteraction.isCoffeeDrawerOpened == false && CoffeeIsBrewing == false && isCoffeeEngaged == false && gameManager.coffeeMachineEnabled == true)
            {
                    isCoffeeEngaged = true;
                    FindObjectOfType<AudioManager>().Play("coffee machine button");
                    CoffeeButtonLight.GetComponent<MeshRenderer>().material = greenLight;
            }
            else if (Input.GetButtonDown("Fire1") && playerCanUseCoffeeButton == true && isCoffeeEngaged == true && drawerInteraction.isCoffeeDrawerOpened == false && CoffeeIsBrewing == false && gameManager.coffeeMachineEnabled == true)
            {
                    isCoffeeEngaged = false;
                    FindObjectOfType<AudioManager>().Play("coffee machine button");
                    CoffeeButtonLight.GetComponent<MeshRenderer>().material = blackLight;
            }
        }

        //  FILTER BUTTON
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {
            if (hit.collider.tag == "machinebutton_filter")
            {
                playerCanUseFilterButton = true;
            }
            else
            {
                playerCanUseFilterButton = false;
            }
        }
        else if (playerCanUseFilterButton == true)
        {
            playerCanUseFilterButton = false;
        }
        //  FILTER BUTTON LOGIC
        if (Input.GetButtonDown("Fire1") && playerCanUseFilterButton == true)
        {
            if (isFiltersEngaged == false && drawerInteraction.isFilterDrawerOpened == true && gameManager.coffeeMachineEnabled == true)
            {
                //  YOU NEED TO CLOSE THE DRAWER!
            
                FindObjectOfType<AudioManager>().Play("coffee machine button");
            }
            else if (isFiltersEngaged == false && drawerInteraction.isFilterDrawerOpened == false && CoffeeIsBrewing == false && gameManager.coffeeMachineEnabled == true)
            {
                isFiltersEngaged = true;
                FindObjectOfType<AudioManager>().Play("coffee machine button");
                FilterButtonLight.GetComponent<MeshRenderer>().material = greenLight;
            }
            else if (Input.GetButtonDown("Fire1") && playerCanUseFilterButton == true && isFiltersEngaged == true && drawerInteraction.isFilterDrawerOpened == false && CoffeeIsBrewing == false && gameManager.coffeeMachineEnabled == true)
            {
                isFiltersEngaged = false;
                FindObjectOfType<AudioManager>().Play("coffee machine button");
                FilterButtonLight.GetComponent<MeshRenderer>().material = blackLight;
            }
        }

        //  BREW BUTTON
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance))
        {
            if (hit.collider.tag == "machinebutton_brew")
            {
                playerCanUseBrewButton = true;
            }
            else
            {
                playerCanUseBrewButton = false;
            }
        }
        else if (playerCanUseBrewButton == true)
        {
            playerCanUseBrewButton = false;
        }
        //  BREW BUTTON LOGIC
        if (Input.GetButtonDown("Fire1") && playerCanUseBrewButton == true && allSystemsEngaged == true && CoffeeIsBrewing == false && drawerInteraction.numberOfFiltersDeposited_truevalue >= 3 && drawerInteraction.numberOfCoffeeDeposited > 0 && WaterValue >= 10 && gameManager.coffeeMachineEnabled == true)
        {
            // Brewing needs all three systems engaged, at least 3 filters, at least 1 coffee and
            // at least 10 water. With 3 filters, 1 coffee and 15 water, one brew leaves 2, 0 and
            // 5, so the next brew is refused until filters and coffee are refilled.
            CoffeeIsBrewing = true;
            StartCoroutine(CoffeeBrewing());
            FindObjectOfType<AudioManager>().Play("coffee machine button");
        }
        else if (Input.GetButtonDown("Fire1") && playerCanUseBrewButton == true && gameManager.coffeeMachineEnabled == true)
        {
            // A refused brew gives the same button sound as an accepted one.
            FindObjectOfType<AudioManager>().Play("coffee machine button");
        }
    }

    //  COFFEE BREWING
    public IEnumerator CoffeeBrewing()
    {
        CoffeeIsBrewing = true;

        // Half a second passes before the pour starts, and four more before the coffee is done.
        yield return new WaitForSeconds(0.5f);

        //  START BREWING THE COFFEE
        FindObjectOfType<AudioManager>().Play("machine sound");
        coffeePouring.Play();

        yield return new WaitForSeconds(4f);

        FindObjectOfType<AudioManager>().Play("coffee done");

        //  YOU CAN THEN GRAB THE COFFEE CUP
        if (coffeeCupScript.CoffeeCupIsInMachine == true)
        {
            // The cup is only filled if it is in the machine at the moment brewing ends; the
            // filter, coffee and water below are consumed either way.
            coffeeInCup.enabled = true;
            CoffeeIsInCup = true;
            coffeeInCup.enabled = true;
        }

        drawerInteraction.numberOfFiltersDeposited_truevalue = drawerInteraction.numberOfFiltersDeposited_truevalue -1;
        drawerInteraction.numberOfCoffeeDeposited = (drawerInteraction.numberOfCoffeeDeposited - 1);
        WaterValue = (WaterValue - 10);

        CoffeeIsBrewing = false;

       
    }

    public IEnumerator PlayerOpenedPipe()
    {
        playerCanUsePipeHandle = false;

        animatorPipeHandle.SetBool("isPipeHandleOpen", true);
        isWaterFlowing = true;
        // Stops the copy a close may have left waiting, then starts a new one. isWaterFlowing is
        // set first, because the loop checks it before its first wait.
        StopCoroutine("WaterIsFlowing");
        StartCoroutine("WaterIsFlowing");

        FindObjectOfType<AudioManager>().Play("pipe open");

        yield return new WaitForSeconds(0.5f);

        playerCanUsePipeHandle = true;
    }

    public IEnumerator PlayerClosedPipe()
    {
        playerCanUsePipeHandle = false;

        animatorPipeHandle.SetBool("isPipeHandleOpen", false);
        // The flow loop checks this flag only after each wait, so a wait already under way still
        // adds one last increment before the loop ends.
        isWaterFlowing = false;

        FindObjectOfType<AudioManager>().Play("pipe close");

        yield return new WaitForSeconds(0.5f);

        playerCanUsePipeHandle = true;
    }

    public IEnumerator WaterIsFlowing()
    {
        while (isWaterFlowing == true)
        {
            // With WaterIncrementTime 1 and WaterIncrement 5, water rises by 5 each second, so the
            // 10 needed for a brew takes two seconds of open pipe.
            yield return new WaitForSeconds(WaterIncrementTime);

            WaterValue = (WaterValue + WaterIncrement);
        }
    }
}
