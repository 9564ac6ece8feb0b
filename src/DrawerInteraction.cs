/*
 * Each frame, rays from the player camera decide whether the player is looking at a drawer handle,
 * a coffee or filter pile, or a drawer slot. A Fire1 press then opens or closes a drawer, picks up
 * one item, or deposits the held one, and each of these actions needs
 * gameManager.coffeeMachineEnabled. Picking up an item clears whatever the hand held before,
 * including flags on the coffee cup and coal grabber scripts. Deposits raise counters that Update
 * turns into visible stocked renderers every frame. The drawer coroutines drive Animator bools and
 * briefly clear the handle flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawerInteraction : MonoBehaviour
{
    public gameManagerScript gameManager;
    public Camera PlayerCamera; // The camera attached to the player
    public float RayCastDistance; // Determines how close/far the player must look to collect the object.
    public float RayCastDistance_depositing; // determines distance if player is depositing.
    public float RayCastDistance_drawer; // determines distance for interacting with drawers.

    public MeshRenderer showCoffeeInHand; // Gives a visual clue as to whether the player has the coffee in hand or not.
    public MeshRenderer showFilterInHand; // Gives a visual clue as to whether the player has the filter in hand or not.
    public MeshRenderer filter1;
    public MeshRenderer filter2;
    public MeshRenderer filter3;
    public MeshRenderer filter4;
    public MeshRenderer coffee1;
    public MeshRenderer coffee2;
    public MeshRenderer coffee3;
    public bool playerIsHoldingCoffee;
    public bool playerIsHoldingFilter;
    public bool playerCanGrabCoffee;
    public bool playerCanGrabFilter;
    private bool playerCanDepositCoffee;
    private bool playerCanDepositFilter;
    private bool playerCanOpenFilterDrawer;
    private bool playerCanOpenCoffeeDrawer;
    public bool isFilterDrawerOpened;
    public bool isCoffeeDrawerOpened;
    /// <summary>
    /// Display level 0 to 4 for the filter drawer, recomputed every frame from
    /// numberOfFiltersDeposited_truevalue whenever that value lies between 0 and 12.
    /// </summary>
    public int numberOfFiltersDeposited;
    /// <summary>
    /// Raw filter stock: each deposit adds 3 and it is clamped to 12, so four deposits fill the
    /// drawer.
    /// </summary>
    public int numberOfFiltersDeposited_truevalue;
    /// <summary>
    /// Coffee stock from 0 to 3; each deposit adds one, and it directly selects how many coffee
    /// renderers are shown.
    /// </summary>
    public int numberOfCoffeeDeposited;
    /// <summary>
    /// Cleared by the open coroutine of the matching drawer and set again by its close coroutine.
    /// </summary>
    public bool updateCoffeeValue = true;
    public bool updateFilterValue = true;

    public Animator animatorFilter;
    public Animator animatorCoffee;

    // Other scripts
    public NewCoalGrabber newCoalGrabberScript;
    public CofffeeMachineInteraction coffeeMachineInteraction;
    public CoffeeCupScript coffeeCupScript;

    // Start is called before the first frame update
    void Start()
    {

        updateFilterValue = true;
        updateCoffeeValue = true;

        // A stored value of 1 means a fresh game, so both counters are zeroed and every stocked
        // renderer is hidden. Otherwise the inspector values are kept, and the filter display
        // level is re-derived from the true value in Update either way.
        if (PlayerPrefs.GetInt("start new game?") == 1) // Means a new game has been started.
        {
            numberOfFiltersDeposited = 0;
            numberOfCoffeeDeposited = 0;
            filter1.enabled = false;
            filter2.enabled = false;
            filter3.enabled = false;
            filter4.enabled = false;
            coffee1.enabled = false;
            coffee2.enabled = false;
            coffee3.enabled = false;
        }


        // The player starts empty-handed with both drawers treated as closed.
        showCoffeeInHand.enabled = false;
        showFilterInHand.enabled = false;
        isFilterDrawerOpened = false;
        isCoffeeDrawerOpened = false;
        playerCanOpenFilterDrawer = true;
        playerCanOpenCoffeeDrawer = true;
    }

    // Update is called once per frame
    void Update()
    {
        // For setting mesh renderer active/inactive.
        if (numberOfFiltersDeposited_truevalue == 0 || numberOfFiltersDeposited_truevalue == 1 || numberOfFiltersDeposited_truevalue == 2)
        {
            // Every band of three true-value units maps to one display level: 0-2 gives 0, 3-5
            // gives 1, 6-8 gives 2, 9-11 gives 3, and 12 gives 4. Since deposits add 3, two
            // deposits give 6 and land on level 2.
            filter1.enabled = false;
            numberOfFiltersDeposited = 0;
        }

        if (numberOfFiltersDeposited_truevalue == 3 || numberOfFiltersDeposited_truevalue == 4 || numberOfFiltersDeposited_truevalue == 5)
        {
            // The renderers stack: each level enables its own filter and disables the ones above
            // it. Lower filters keep whatever an earlier level set, so level 2 shows filter1 and
            // filter2.
            filter1.enabled = true;
            filter2.enabled = false;
            filter3.enabled = false;
            filter4.enabled = false;
            numberOfFiltersDeposited = 1;
        }

        if (numberOfFiltersDeposited_truevalue == 6 || numberOfFiltersDeposited_truevalue == 7 || numberOfFiltersDeposited_truevalue == 8)
        {
            filter2.enabled = true;
            filter3.enabled = false;
            filter4.enabled = false;
            numberOfFiltersDeposited = 2;
        }

        if (numberOfFiltersDeposited_truevalue == 9 || numberOfFiltersDeposited_truevalue == 10 || numberOfFiltersDeposited_truevalue == 11)
        {
            filter3.enabled = true;
            filter4.enabled = false;
            numberOfFiltersDeposited = 3;
        }

        if (numberOfFiltersDeposited_truevalue == 12)
        {
            filter4.enabled = true;
            numberOfFiltersDeposited = 4;
        }

        // For setting coffee mesh renderer to active/inactive.
        if (numberOfCoffeeDeposited == 0)
        {
            // The coffee count uses the same stacking scheme, showing as many coffee renderers as
            // coffees deposited, from none up to three.
            coffee1.enabled = false;
            coffee2.enabled = false;
            coffee3.enabled = false;
        }

        if (numberOfCoffeeDeposited == 1)
        {
            coffee1.enabled = true;
            coffee2.enabled = false;
            coffee3.enabled = false;
        }

        if (numberOfCoffeeDeposited == 2)
        {
            coffee2.enabled = true;
            coffee3.enabled = false;
        }

        if (numberOfCoffeeDeposited == 3)
        {
            coffee3.enabled = true;
        }

        // Check player can open filter drawer or not.
        RaycastHit hit;
        // The ray only reaches RayCastDistance_drawer, and the flag holds only when the first
        // collider hit carries the filter handle tag. Any other hit, or no hit, clears it. The
        // same camera ray is cast five times per frame, each with its own distance and tag.
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit, RayCastDistance_drawer))
        {
            if (hit.collider.tag == "filterdrawer_handle_trig")
            {
                playerCanOpenFilterDrawer = true;
            }
            else
            {
                playerCanOpenFilterDrawer = false;
            }
        }
        else if (playerCanOpenFilterDrawer)
        {
            playerCanOpenFilterDrawer = false;
        }

        // Opening also requires that the machine's filters are not engaged, while closing only
        // requires that the drawer is open. The open flag flips here before the coroutine runs, so
        // the else branch cannot fire in the same frame.
        if (Input.GetButtonDown("Fire1") && playerCanOpenFilterDrawer && !isFilterDrawerOpened && !coffeeMachineInteraction.isFiltersEngaged && gameManager.coffeeMachineEnabled)
        {
            isFilterDrawerOpened = true;
            StartCoroutine(OpenFilterDrawer());
        }
        else if (Input.GetButtonDown("Fire1") && playerCanOpenFilterDrawer && isFilterDrawerOpened && gameManager.coffeeMachineEnabled)
        {
            isFilterDrawerOpened = false;
            StartCoroutine(CloseFilterDrawer());
        }

        // Check player can open coffee drawer or not.
        RaycastHit hit2;
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit2, RayCastDistance_drawer))
        {
            if (hit2.collider.tag == "coffeedrawer_handle_trig")
            {
                playerCanOpenCoffeeDrawer = true;
            }
            else
            {
                playerCanOpenCoffeeDrawer = false;
            }
        }
        else if (playerCanOpenCoffeeDrawer)
        {
            playerCanOpenCoffeeDrawer = false;
        }

        // This mirrors the filter drawer, gated on the machine's coffee engagement instead.
        if (Input.GetButtonDown("Fire1") && playerCanOpenCoffeeDrawer && !isCoffeeDrawerOpened && !coffeeMachineInteraction.isCoffeeEngaged && gameManager.coffeeMachineEnabled)
        {
            isCoffeeDrawerOpened = true;
            StartCoroutine(OpenCoffeeDrawer());
        }
        else if (Input.GetButtonDown("Fire1") && playerCanOpenCoffeeDrawer && isCoffeeDrawerOpened && gameManager.coffeeMachineEnabled)
        {
            isCoffeeDrawerOpened = false;
            StartCoroutine(CloseCoffeeDrawer());
        }

        // Check whether player can grab coffee
        RaycastHit hitObject;
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitObject, RayCastDistance))
        {
            // A pile is only grabbable while the player is not already holding coffee, so a second
            // click on the pile does nothing.
            if (hitObject.collider.tag == "coffee_pile" && playerIsHoldingCoffee != true)
            {
                playerCanGrabCoffee = true;
            }
            else
            {
                playerCanGrabCoffee = false;
            }
        }
        else if (playerCanGrabCoffee)
        {
            playerCanGrabCoffee = false;
        }

        // Grab coffee from coffee storage.
        if (Input.GetButtonDown("Fire1") && playerCanGrabCoffee && gameManager.coffeeMachineEnabled)
        {
            // FindObjectOfType searches the scene on every call to reach the AudioManager.
            FindObjectOfType<AudioManager>().Play("take coffee");
            // The hand holds one item at a time, so taking coffee drops the filter, the cup and
            // the coal ammo and hides their in-hand renderers.
            playerIsHoldingCoffee = true;
            playerIsHoldingFilter = false;
            // Setting this to true cannot cause a filter grab in the same frame, because the
            // filter raycast below recomputes playerCanGrabFilter before its Fire1 check.
            playerCanGrabFilter = true;
            // below means play can grab coffee cup from machine.
            coffeeCupScript.playerCanGrabCup = true;
            coffeeCupScript.playerIsHoldingCup = false;
            showCoffeeInHand.enabled = true;
            showFilterInHand.enabled = false;
            //below is relating to coffee cup grabbing. It means that the player gets rid of cup at each conveyor belt till reaches end.
            coffeeCupScript.showCoffeeCupInHand.enabled = false;
            coffeeCupScript.showCoffeeCupWithCoffeeInHand.enabled = false;
            coffeeCupScript.showCoffeeContents.enabled = false;
            coffeeCupScript.playerCanGrabCupFromMachine = true;
            coffeeCupScript.playerIsHoldingCupWithCoffee = false;

            newCoalGrabberScript.playerHasAmmo = false;
            newCoalGrabberScript.AmmoInHand.enabled = false;

            // This prevents a repeat grab until the next frame's raycast re-evaluates the flag.
            playerCanGrabCoffee = false;
        }


        // Check whether player can grab filter or not.
        RaycastHit hitObject2;
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hitObject2, RayCastDistance))
        {
            // A pile is only grabbable while the player is not already holding a filter.
            if (hitObject2.collider.tag == "filter_pile" && playerIsHoldingFilter != true)
            {
                playerCanGrabFilter = true;
            }
            else
            {
                playerCanGrabFilter = false;
            }
        }
        else if (playerCanGrabFilter)
        {
            playerCanGrabFilter = false;
        }

        // Grab filter from filter storage
        if (Input.GetButtonDown("Fire1") && playerCanGrabFilter && gameManager.coffeeMachineEnabled)
        {
            FindObjectOfType<AudioManager>().Play("take filter");
            playerIsHoldingFilter = true;
            playerIsHoldingCoffee = false;
            // As with coffee, the coffee raycast recomputes playerCanGrabCoffee next frame before
            // any grab can use it.
            playerCanGrabCoffee = true;
            // below means player can grab coffee cup from machine
            coffeeCupScript.playerCanGrabCup = true;
            coffeeCupScript.playerIsHoldingCup = false;
            showFilterInHand.enabled = true;
            showCoffeeInHand.enabled = false;

            //below is relating to coffee cup grabbing. It means that the player gets rid of cup at each conveyor belt till reaches end.
            coffeeCupScript.showCoffeeCupInHand.enabled = false;
            coffeeCupScript.showCoffeeCupWithCoffeeInHand.enabled = false;
            coffeeCupScript.showCoffeeContents.enabled = false;
            coffeeCupScript.playerCanGrabCupFromMachine = true;
            coffeeCupScript.playerIsHoldingCupWithCoffee = false;

            newCoalGrabberScript.playerHasAmmo = false;
            newCoalGrabberScript.AmmoInHand.enabled = false;
            playerCanGrabFilter = false;
        }


        // Check whether player can deposit filter in filter drawer.
        RaycastHit hit3;
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit3, RayCastDistance_depositing))
        {
            // Depositing needs both a hit on the filter drawer trigger within
            // RayCastDistance_depositing and a filter in hand.
            if (hit3.collider.tag == "filterdrawer_trig" && playerIsHoldingFilter == true)
            {
                playerCanDepositFilter = true;
            }
            else
            {
                playerCanDepositFilter = false;
            }
        }
        else
        {
            if (playerCanDepositFilter)
            {
                playerCanDepositFilter = false;
            }
        }

        // Deposit filter into filter drawer.
        if (Input.GetButtonDown("Fire1") && playerCanDepositFilter && numberOfFiltersDeposited_truevalue < 12 && gameManager.coffeeMachineEnabled)
        {
            // The deposit consumes the held filter. The guard refuses a full drawer of 12, and the
            // clamp covers overshoot: from 9 the value becomes exactly 12, while from 10 it would
            // reach 13 and be cut back to 12.
            playerCanDepositFilter = false;
            playerIsHoldingFilter = false;
            showFilterInHand.enabled = false;
            numberOfFiltersDeposited_truevalue = numberOfFiltersDeposited_truevalue + 3;
            if (numberOfFiltersDeposited_truevalue > 12)
            {
                numberOfFiltersDeposited_truevalue = 12;
                playerCanDepositFilter = false;
            }
            FindObjectOfType<AudioManager>().Play("deposit filter");
        }

        // Check whether player can deposit coffee in coffee drawer.
        RaycastHit hit4;
        if (Physics.Raycast(PlayerCamera.transform.position, PlayerCamera.transform.forward, out hit4, RayCastDistance_depositing))
        {
            // Depositing coffee likewise needs the coffee drawer trigger and coffee in hand.
            if(hit4.collider.tag == "coffeedrawer_trig" && playerIsHoldingCoffee == true)
            {
                playerCanDepositCoffee = true;
            }
            else
            {
                playerCanDepositCoffee = false;
            }
        }
        else
        {
            if (playerCanDepositCoffee)
            {
                playerCanDepositCoffee = false;
            }
        }

        // Deposit coffee into coffee drawer.
        if (Input.GetButtonDown("Fire1") && playerCanDepositCoffee && numberOfCoffeeDeposited < 3 && gameManager.coffeeMachineEnabled)
        {
            // The deposit consumes the held coffee and adds one to the stock, up to the cap of 3
            // that the guard above enforces.
            playerCanDepositCoffee = false;
            playerIsHoldingCoffee = false;
            showCoffeeInHand.enabled = false;
            numberOfCoffeeDeposited = numberOfCoffeeDeposited + 1;
            if (numberOfCoffeeDeposited > 3)
            {
                numberOfCoffeeDeposited = 3;
                playerCanDepositCoffee = false;
            }
            FindObjectOfType<AudioManager>().Play("deposit coffee");
        }
    }

    /// <summary>
    /// The coroutine plays the sound, sets the Animator bool that drives the drawer animation, and
    /// clears the handle flag, then sets the flag again after half a second.
    /// </summary>
    public IEnumerator OpenFilterDrawer()
    {
        FindObjectOfType<AudioManager>().Play("filter drawer open");
        playerCanOpenFilterDrawer = false;
        animatorFilter.SetBool("isFilterDrawerOpen", true);
        updateFilterValue = false;
        yield return new WaitForSeconds(0.5f);
        playerCanOpenFilterDrawer = true;
    }

    public IEnumerator CloseFilterDrawer()
    {
        FindObjectOfType<AudioManager>().Play("filter drawer close");
        playerCanOpenFilterDrawer = false;
        animatorFilter.SetBool("isFilterDrawerOpen", false);
        // The filter close coroutine restores updateFilterValue before its half-second wait, while
        // the coffee close coroutine below restores updateCoffeeValue only after the wait.
        updateFilterValue = true;
        
        yield return new WaitForSeconds(0.5f);
        playerCanOpenFilterDrawer = true;
    }

    public IEnumerator OpenCoffeeDrawer()
    {
        FindObjectOfType<AudioManager>().Play("coffee drawer open");
        playerCanOpenCoffeeDrawer = false;
        animatorCoffee.SetBool("isCoffeeDrawerOpen", true);
        updateCoffeeValue = false;
        yield return new WaitForSeconds(0.5f);
        playerCanOpenCoffeeDrawer = true;
    }

    public IEnumerator CloseCoffeeDrawer()
    {
        FindObjectOfType<AudioManager>().Play("coffee drawer close");
        playerCanOpenCoffeeDrawer = false;
        animatorCoffee.SetBool("isCoffeeDrawerOpen", false);
        yield return new WaitForSeconds(0.5f);
        updateCoffeeValue = true;
        playerCanOpenCoffeeDrawer = true;
    }
}
