/*
 * Saves game progress to PlayerPrefs and restores it. Each frame Update copies live values from
 * the grabber, drawer, coffee machine, difficulty, mission control, switchboard and game manager
 * scripts into the data_ fields. SaveTheGame writes those fields, bools as 1 or 0 and the rest as
 * ints and floats, so a save holds the state from this component's last Update. LoadTheGame reads
 * the keys back into the same scripts, after first setting the objective hint for any 'player died
 * during stage' key.
 */
using UnityEngine;
using TMPro;


public class PlayerDataHolder : MonoBehaviour
{
    public DifficultyManager difficultyManager;
    public shoveling shovelingScript;
    public gameManagerScript gameManager;
    public MissionControlPanel missionControlScript;
    public BinarySwitches binarySwitchScript;
    public CoffeeCupScript coffeeCupScript;
    public NewCoalGrabber coalGrabberScript;
    public Energy energyScript;
    public DrawerInteraction drawerInteraction;
    public CofffeeMachineInteraction coffeeMachineInteraction;
    public SwitchBoardEngage switchBoardScript;
    /// <summary>
    /// Animator whose FindTheHeadset bool LoadTheGame sets true for any died-during-stage key;
    /// NewCoalGrabber toggles the same bool.
    /// </summary>
    public Animator objectiveGrabHeadset;

    public TMP_Text hintMainText;
    public TMP_Text hintLowerText;


    /// <summary>
    /// Mirror of the grabber's CoalGrabberIsReadyToFire, saved as 'coal grabber ready to fire'.
    /// </summary>
    public bool data_CoalGrabberEngaged;
    public bool data_HeadsetGrabbed;

    public int data_machineCoffeeValue;
    public float data_machineWaterValue;
    /// <summary>
    /// Filter count taken from the drawer's _truevalue counter and saved under 'filters in
    /// machine'.
    /// </summary>
    public int data_machineFilterTrueValue;

    public float data_FuelLevel;
    public float data_coalPileScaleOutside;
    public float data_distanceLeft;
    public float data_EnergyLevel;

    public bool data_coalGrabberEnabled;
    public bool data_navTransitEnabled;
    public bool data_coffeeMachineEnabled;
    public bool data_shovelingEnabled;
    public bool data_rackEnabled;

    public bool data_playerHasFinishedStage1;
    public bool data_playerHasFinishedStage2;
    public bool data_playerHasFinishedStage3;
    public bool data_playerHasFinishedStage4;
    public bool data_playerHasFinishedStage5;

    public bool data_switchBoard_switchBoardHasTurnedOn;

    public bool data_playerFirstTimeCoalGrabber;
    public bool data_playerFirstTimeIgnitionButton;
    public bool data_playerFirstTimeUsingNavTransit;
    public bool data_playerHasShoveledForFirstTime;
    public bool data_playerHasDrankCoffeeForFirstTime;

    // Update is called once per frame
    void Update()
    {
        data_CoalGrabberEngaged = coalGrabberScript.CoalGrabberIsReadyToFire;
        data_machineCoffeeValue = drawerInteraction.numberOfCoffeeDeposited;
        data_machineWaterValue = coffeeMachineInteraction.WaterValue;
        data_machineFilterTrueValue = drawerInteraction.numberOfFiltersDeposited_truevalue;

        data_FuelLevel = difficultyManager.Fuel_FuelValue;
        data_EnergyLevel = difficultyManager.Energy_EnergyValue;
        data_coalPileScaleOutside = difficultyManager.Coal_CoalPileOutside;

        // Headset, stage and switchboard state come from mission control and the switchboard
        // script, the same fields LoadTheGame writes back.
        data_HeadsetGrabbed = missionControlScript.headsetHasBeenGrabbed;

        data_distanceLeft = difficultyManager.DistanceToTravel;

        data_navTransitEnabled = gameManager.navTransitEnabled;
        data_coffeeMachineEnabled = gameManager.coffeeMachineEnabled;
        data_rackEnabled = gameManager.rackEnabled;
        data_shovelingEnabled = gameManager.shovelingEnabled;
        data_coalGrabberEnabled = gameManager.coalGrabbedEnabled;

        data_playerHasFinishedStage1 = missionControlScript.playerHasFinished_stage1;
        data_playerHasFinishedStage2 = missionControlScript.playerHasFinished_stage2;
        data_playerHasFinishedStage3 = missionControlScript.playerHasFinished_stage3;

        data_switchBoard_switchBoardHasTurnedOn = switchBoardScript.SwitchBoardHasTurnedOn;

        // The first-coffee and first-shovel flags come from the game manager's start fields,
        // matching what LoadTheGame restores.
        data_playerHasShoveledForFirstTime = gameManager.startPlayerHasShoveled;
        data_playerHasDrankCoffeeForFirstTime = gameManager.startCoffeeDrank;

    }

    /// <summary>
    /// Each bool uses if/else-if, but a bool is either true or false, so every key is written on
    /// every save as exactly 1 or 0. Key strings must match LoadTheGame's exactly, or the load
    /// reads a missing key as 0.
    /// </summary>
    public void SaveTheGame()
    {
        // save the bool values
        // start
        // if the player drank coffee
        if (data_playerHasDrankCoffeeForFirstTime == true)
        {
            PlayerPrefs.SetInt("player has drank coffee for first time", 1);
        }
        else if (data_playerHasDrankCoffeeForFirstTime == false)
        {
            PlayerPrefs.SetInt("player has drank coffee for first time", 0);
        }

        // if the player has shoveled
        if (data_playerHasShoveledForFirstTime == true)
        {
            PlayerPrefs.SetInt("player has shoveled for first time", 1);
        }
        else if (data_playerHasShoveledForFirstTime == false)
        {
            PlayerPrefs.SetInt("player has shoveled for first time", 0);
        }

        // if you've finished stage 1
        if (data_playerHasFinishedStage1 == true)
        {
            PlayerPrefs.SetInt("player has finished stage 1", 1);
        } else if (data_playerHasFinishedStage1 == false)
        {
            PlayerPrefs.SetInt("player has finished stage 1", 0);
        }

        // if you've finished stage 2
        if (data_playerHasFinishedStage2 == true)
        {
            PlayerPrefs.SetInt("player has finished stage 2", 1);
        }
        else if (data_playerHasFinishedStage2 == false)
        {
            PlayerPrefs.SetInt("player has finished stage 2", 0);
        }

        // if you've finished stage 3
        if (data_playerHasFinishedStage3 == true)
        {
            PlayerPrefs.SetInt("player has finished stage 3", 1);
        }
        else if (data_playerHasFinishedStage3 == false)
        {
            PlayerPrefs.SetInt("player has finished stage 3", 0);
        }

        // if the switchboard has turned on
        if (data_switchBoard_switchBoardHasTurnedOn == true)
        {
            PlayerPrefs.SetInt("switchboard is turned on", 1);
        }
        else if (data_switchBoard_switchBoardHasTurnedOn == false)
        {
            PlayerPrefs.SetInt("switchboard is turned on", 0);
        }

        // if coal grabber is ready to fire
        if (data_CoalGrabberEngaged == true)
        {
            PlayerPrefs.SetInt("coal grabber ready to fire", 1);
        }
        else if (data_CoalGrabberEngaged == false)
        {
            PlayerPrefs.SetInt("coal grabber ready to fire", 0);
        }

        // if headset has been grabbed
        if (data_HeadsetGrabbed == true)
        {
            PlayerPrefs.SetInt("headset grabbed", 1);
        }
        else if (data_HeadsetGrabbed == false)
        {
            PlayerPrefs.SetInt("headset grabbed", 0);
        }

        // if nav transit is enabled
        if (data_navTransitEnabled == true)
        {
            PlayerPrefs.SetInt("nav transit enabled", 1);
        }
        else if (data_navTransitEnabled == false)
        {
            PlayerPrefs.SetInt("nav transit enabled", 0);
        }

        // if the coffee machine is enabled
        if (data_coffeeMachineEnabled == true)
        {
            PlayerPrefs.SetInt("coffee machine enabled", 1);
        }
        else if (data_coffeeMachineEnabled == false)
        {
            PlayerPrefs.SetInt("coffee machine enabled", 0);
        }

        // if the coal grabber is enabled
        if (data_coalGrabberEnabled == true)
        {
            PlayerPrefs.SetInt("coal grabber enabled", 1);
        }
        else if (data_coalGrabberEnabled == false)
        {
            PlayerPrefs.SetInt("coal grabber enabled", 0);
        }

        // if the rack is enabled
        if (data_rackEnabled == true)
        {
            PlayerPrefs.SetInt("rack enabled", 1);
        }
        else if (data_rackEnabled == false)
        {
            PlayerPrefs.SetInt("rack enabled", 0);
        }

        // if shoveling is enabled
        if (data_shovelingEnabled == true)
        {
            PlayerPrefs.SetInt("shoveling enabled", 1);
        }
        else if (data_shovelingEnabled == false)
        {
            PlayerPrefs.SetInt("shoveling enabled", 0);
        }

        // save the int values
        PlayerPrefs.SetInt("coffee in machine", data_machineCoffeeValue);

        PlayerPrefs.SetInt("filters in machine", data_machineFilterTrueValue);

        // save the float values
        PlayerPrefs.SetFloat("water in machine", data_machineWaterValue);

        PlayerPrefs.SetFloat("fuel level", data_FuelLevel);

        PlayerPrefs.SetFloat("energy level", data_EnergyLevel);

        PlayerPrefs.SetFloat("coal pile scale outside", data_coalPileScaleOutside);

        PlayerPrefs.SetFloat("distance left", data_distanceLeft);

    }

    
    /// <summary>
    /// Keys absent from PlayerPrefs read as 0 from GetInt or 0f from GetFloat, so on a fresh
    /// profile every bool takes its false branch and every counter or level becomes zero. A bool
    /// key holding anything other than 0 or 1 leaves its target untouched. Block order matters
    /// wherever two keys write the same field.
    /// </summary>
    public void LoadTheGame()
    {
        // if the player just finished stage 1
        if (PlayerPrefs.GetInt("player died during stage 1") == 1)
        {
            hintMainText.text = "Get ready for departure!";
            hintLowerText.text = "shovel the rest of the coal & press the ignition button on the console.";
            objectiveGrabHeadset.SetBool("FindTheHeadset", true);
        }

        if (PlayerPrefs.GetInt("player died during stage 2") == 1)
        {
            hintMainText.text = "Get ready for departure!";
            hintLowerText.text = "Make sure the thruster is at max capacity & continue the flight";
            objectiveGrabHeadset.SetBool("FindTheHeadset", true);
        }

        if (PlayerPrefs.GetInt("player died during stage 3") == 1)
        {
            hintMainText.text = "A 20,000 gigaton surprise";
            hintLowerText.text = "reach the end of the asteroid belt and launch the NS24 bomb";
            objectiveGrabHeadset.SetBool("FindTheHeadset", true);
        }

        if (PlayerPrefs.GetInt("player died during stage 4") == 1)
        {
            hintMainText.text = "Save humanity";
            hintLowerText.text = "Say your final prayers and hit the ignition button";
            objectiveGrabHeadset.SetBool("FindTheHeadset", true);
        }



        // load the game

        // load the bool value
        // if the player drank coffee
        if (PlayerPrefs.GetInt("player has drank coffee for first time") == 1)
        {
            gameManager.startCoffeeDrank = true;
        } else if (PlayerPrefs.GetInt("player has drank coffee for first time") == 0)
        {
            gameManager.startCoffeeDrank = false;
        }

        if (PlayerPrefs.GetInt("player has shoveled for first time") == 1)
        {
            gameManager.startPlayerHasShoveled = true;
        }
        else if (PlayerPrefs.GetInt("player has shoveled for first time") == 0)
        {
            gameManager.startPlayerHasShoveled = false;
        }

        if (PlayerPrefs.GetInt("player has finished stage 1") == 1)
        {
            missionControlScript.playerHasFinished_stage1 = true;
            Debug.Log("switch board loaded ON");
        } else if (PlayerPrefs.GetInt("player has finished stage 1") == 0)
        {
            missionControlScript.playerHasFinished_stage1 = false;
            Debug.Log("switch board loaded OFF");
        }

        if (PlayerPrefs.GetInt("player has finished stage 2") == 1)
        {
            missionControlScript.playerHasFinished_stage2 = true;
        }
        else if (PlayerPrefs.GetInt("player has finished stage 2") == 0)
        {
            missionControlScript.playerHasFinished_stage2 = false;
        }

        if (PlayerPrefs.GetInt("player has finished stage 3") == 1)
        {
            missionControlScript.playerHasFinished_stage3 = true;
        }
        else if (PlayerPrefs.GetInt("player has finished stage 3") == 0)
        {
            missionControlScript.playerHasFinished_stage3 = false;
        }

        // if the switchboard is turned on
        if (PlayerPrefs.GetInt("switchboard is turned on") == 1)
        {
            gameManager.navTransitEnabled = true;
            switchBoardScript.SwitchBoardHasTurnedOn = true;
            switchBoardScript.SwitchBoardHasTurrnedOn_afterstagetwo_FAILSAFE = false;
        } else if (PlayerPrefs.GetInt("switchboard is turned on") == 0) 
        {
            switchBoardScript.SwitchBoardHasTurnedOn = false;
        } 

        // if the coal grabber is ready to fire
        if (PlayerPrefs.GetInt("coal grabber ready to fire") == 1)
        {
            coalGrabberScript.CoalGrabberIsReadyToFire = true;
            gameManager.coalGrabbedEnabled = true;
            coalGrabberScript.AmmoIsLoadedAndEngaged = true;
            coalGrabberScript.AmmoIsLoaded = true;
            coalGrabberScript.AmmoEngageAnimation.SetBool("ammoHasEngaged", true);
            coalGrabberScript.latchAnimation.SetBool("latchIsClosed", true);
            coalGrabberScript.leverAnimation.SetBool("leverIsPulled", true);
            coalGrabberScript.playerCanOperateButton = true;
            coalGrabberScript.CoalGrabberIsReadyToFire = true;

            coalGrabberScript.textArmed.text = "CAUTION!!! GRABBER IS ARMED";
            coalGrabberScript.textReloading.text = "";
            coalGrabberScript.textUnarmed.text = "";

        }
        else if (PlayerPrefs.GetInt("coal grabber ready to fire") == 0) 
        {
            coalGrabberScript.CoalGrabberIsReadyToFire = false;
        }



        // if the headset has been grabbed
        if (PlayerPrefs.GetInt("headset grabbed") == 1)
        {
            missionControlScript.headsetHasBeenGrabbed = true;
        }
        else if (PlayerPrefs.GetInt("headset grabbed") == 0)
        {
            missionControlScript.headsetHasBeenGrabbed = false;
        }

        // if nav transit is enabled
        if (PlayerPrefs.GetInt("nav transit enabled") == 1)
        {
            gameManager.navTransitEnabled = true;
        }
        else if (PlayerPrefs.GetInt("nav transit enabled") == 0)
        {
            gameManager.navTransitEnabled = false;
        }

        // if the coffee machine is enabled
        if (PlayerPrefs.GetInt("coffee machine enabled") == 1)
        {
            gameManager.coffeeMachineEnabled = true;
        }
        else if (PlayerPrefs.GetInt("coffee machine enabled") == 0)
        {
            gameManager.coffeeMachineEnabled = false;
        }



        // load the int value
        drawerInteraction.numberOfCoffeeDeposited = PlayerPrefs.GetInt("coffee in machine");

        drawerInteraction.numberOfFiltersDeposited_truevalue = PlayerPrefs.GetInt("filters in machine");

        // load the float value
        coffeeMachineInteraction.WaterValue = PlayerPrefs.GetFloat("water in machine");

        // These go straight into DifficultyManager, whose fields Update copies back on the next
        // frame, so the restored values carry into the next save.
        difficultyManager.Fuel_FuelValue = PlayerPrefs.GetFloat("fuel level");

        difficultyManager.Energy_EnergyValue = PlayerPrefs.GetFloat("energy level");

        difficultyManager.Coal_CoalPileOutside = PlayerPrefs.GetFloat("coal pile scale outside");

        difficultyManager.DistanceToTravel = PlayerPrefs.GetFloat("distance left");
    }


}
