/*
 * Runs the coffee cup side of the machine by casting a ray from the player camera each frame and
 * reacting to Fire1 on tagged triggers. An empty cup is taken from the shelf and put into the
 * machine. The machine's brewing coroutine fills it, the player takes it back full and drinks it
 * by looking at the drink trigger, which raises the shared energy value. The blocks in Update run
 * in a fixed order, and later blocks see the state that earlier ones have just changed.
 */
using UnityEngine;

public class CoffeeCupScript : MonoBehaviour
{
    public DifficultyManager difficultyManager;
    public gameManagerScript gameManager;

    public MeshRenderer showCoffeeCupInHand;
    public MeshRenderer showCoffeeCupInMachine;
    public MeshRenderer showCoffeeCupWithCoffeeInHand;
    public MeshRenderer showCoffeeContents;

    public float RayCastDistance;
    public Camera playerCamera;

    /// <summary>
    /// playerIsHoldingCup means an empty cup in hand and playerIsHoldingCupWithCoffee means a full
    /// one; every transition below that sets one of them true sets the other false.
    /// </summary>
    public bool playerCanGrabCup;
    public bool playerIsHoldingCup;
    public bool playerCanDepositCup;
    public bool playerCanGrabCupFromMachine;
    public bool playerIsHoldingCupWithCoffee;

    //  Disabling YOUR OWN GODDAMN BUTTON
    public NewCoalGrabber newCoalGrabberScript;
    public DrawerInteraction drawerInteraction;
    public CofffeeMachineInteraction coffeeMachineInteraction;

    /// <summary>
    /// Set on deposit and cleared when the full cup is taken out; the brewing coroutine only fills
    /// the cup while this is true.
    /// </summary>
    public bool CoffeeCupIsInMachine;

    //  Energy script
    public Energy energyScript;


    // Start is called before the first frame update
    void Start()
    {
        showCoffeeCupInHand.enabled = false;
        showCoffeeCupInMachine.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The cap runs before the drinking step, so a drink can push the value past 100 until the
        // next frame: with 95 energy and a coffee worth 20, it reads 115 for the rest of this
        // frame and 100 from the next Update on.
        if (difficultyManager.Energy_EnergyValue > 100)
        {
            difficultyManager.Energy_EnergyValue = 100;
        }

        //  When player gets coffee
        RaycastHit hit;
        if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, RayCastDistance))
        {
            // Drinking needs no button press: looking at the drink trigger while holding a full
            // cup is enough, and it leaves an empty cup in hand.
            if (hit.collider.tag == "drink_trig" && playerIsHoldingCupWithCoffee == true)
            {
                playerIsHoldingCupWithCoffee = false;
                showCoffeeCupWithCoffeeInHand.enabled = false;
                showCoffeeContents.enabled = false;

                gameManager.playerHasDrankCoffee += 1;
                playerIsHoldingCup = true;

                difficultyManager.Energy_EnergyValue = (difficultyManager.Energy_EnergyValue + difficultyManager.CoffeeEnergyAmount);
                FindObjectOfType<AudioManager>().Play("gulp");
            }
        }




        // Runs after the drinking step so that an emptied cup shows in hand in the same frame.
        if (playerIsHoldingCup == true)
        {
            showCoffeeCupInHand.enabled = true;
        }
        else if (playerIsHoldingCup == false)
        {
            showCoffeeCupInHand.enabled = false;
        }

        //  Check take cup from shelf
        if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, RayCastDistance))
        {
            // When the ray misses everything the flag is cleared too, so a true value left from an
            // earlier frame never reaches the click check.
            if (hit.collider.tag == "shelf_trig" && playerIsHoldingCup == false)
            {
                playerCanGrabCup = true;
            }
            else
            {
                playerCanGrabCup = false;
            }
        }
        else if (playerCanGrabCup == true)
        {
            playerCanGrabCup = false;
        }

        //  Get Cup
        if (Input.GetButtonDown("Fire1"))
        {
            // Taking a cup from the shelf empties the other hands: drawer items and coal ammo are
            // reset and hidden, and the drawer grab flags are set back to true, so only one item
            // is held at a time.
            if (playerCanGrabCup == true && gameManager.coffeeMachineEnabled == true)
            {
                playerIsHoldingCupWithCoffee = false;

                showCoffeeCupWithCoffeeInHand.enabled = false;
                showCoffeeContents.enabled = false;

                playerIsHoldingCup = true;
                playerCanGrabCup = false;

                drawerInteraction.playerIsHoldingFilter = false;
                drawerInteraction.playerIsHoldingCoffee = false;

                drawerInteraction.playerCanGrabCoffee = true;
                drawerInteraction.playerCanGrabFilter = true;
                drawerInteraction.showCoffeeInHand.enabled = false;
                drawerInteraction.showFilterInHand.enabled = false;

                newCoalGrabberScript.playerHasAmmo = false;
                newCoalGrabberScript.AmmoInHand.enabled = false;

                FindObjectOfType<AudioManager>().Play("cup grab");
            }
        }



        //  grab cup from machine
        if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, RayCastDistance))
        {
            if (hit.collider.tag == "cupmachine_trig")
            {
                playerCanGrabCupFromMachine = true;
            }
            else
            {
                playerCanGrabCupFromMachine = false;
            }
        }
        else if (playerCanGrabCupFromMachine == true)
        {
            playerCanGrabCupFromMachine = false;
        }

        // The cup can only be taken once brewing has finished and set CoffeeIsInCup, which this
        // block clears again.
        if (Input.GetButtonDown("Fire1") && playerCanGrabCupFromMachine == true && CoffeeCupIsInMachine == true && coffeeMachineInteraction.CoffeeIsBrewing == false && coffeeMachineInteraction.CoffeeIsInCup == true && coffeeMachineInteraction.CoffeeIsBrewing == false && gameManager.coffeeMachineEnabled == true)
        {
            CoffeeCupIsInMachine = false;
            coffeeMachineInteraction.coffeeInCup.enabled = false;

            playerIsHoldingCupWithCoffee = true;

            //  Disable your own goddamn button
            showCoffeeCupWithCoffeeInHand.enabled = true;
            showCoffeeContents.enabled = true;
            coffeeMachineInteraction.coffeeInCup.enabled = false;
            drawerInteraction.playerIsHoldingFilter = false;
            drawerInteraction.playerIsHoldingCoffee = false;
            coffeeMachineInteraction.CoffeeIsInCup = false;
            playerIsHoldingCup = false;
            drawerInteraction.showCoffeeInHand.enabled = false;
            drawerInteraction.showFilterInHand.enabled = false;
            newCoalGrabberScript.playerHasAmmo = false;
            newCoalGrabberScript.AmmoInHand.enabled = false;

            CoffeeCupIsInMachine = false;
            showCoffeeCupInMachine.enabled = false;
            FindObjectOfType<AudioManager>().Play("cup grab");
        }

    //  Deposit cup in machine
    if (Physics.Raycast(playerCamera.transform.position, playerCamera.transform.forward, out hit, RayCastDistance))
    {
        // Runs after the take-from-machine block, which has already set playerIsHoldingCup false,
        // so a cup taken out by a click cannot be put back by the same click.
        if (hit.collider.tag == "cupmachine_trig" && playerIsHoldingCup == true)
        {
            playerCanDepositCup = true;
        }
        else
        {
            playerCanDepositCup = false;
        }
    }
    else if (playerCanDepositCup == true)
    {
        playerCanDepositCup = false;
    }

    // Depositing needs an empty slot in the machine; the cup goes in empty and waits for a brew to
    // fill it.
    if (Input.GetButtonDown("Fire1") && playerCanDepositCup == true && CoffeeCupIsInMachine == false)
    {
        playerCanDepositCup = false;
        playerIsHoldingCup = false;
        showCoffeeCupInHand.enabled = false;
        showCoffeeCupInMachine.enabled = true;
        playerCanGrabCup = true;
        CoffeeCupIsInMachine = true;
        FindObjectOfType<AudioManager>().Play("cup deposit");
    }

}
}
