/*
 * Once the game manager reports that the player has agreed to start, four coroutines begin that
 * periodically lower energy, fuel and distance on DifficultyManager and the local time counter,
 * with intervals and amounts read from DifficultyManager. Every frame, Update copies those values
 * into text fields and clamps energy and fuel to the range 0-100. It ends the game when either
 * value drops below zero and runs the furnace warning sound while fuel is under 30.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Energy : MonoBehaviour
{
    public DifficultyManager difficultyManager;
    public MissionControlPanel missionControlScript;
    /// <summary>
    /// This latch ensures the decrease coroutines are started once; this class only ever sets it to
    /// true.
    /// </summary>
    public bool EnergyFailSafed;
    public AudioSource furnaceWarning;
    public TMP_Text EnergyTextObject; // gets the text component attacehd
    public TMP_Text FuelTextObject;
    private bool EnergyDecreasing;
    private bool FuelDecreasing;
    private bool DistanceDecreasing;
    private bool TimeDecreasing;
    public TMP_Text DistanceLeftText;
    public TMP_Text TimeLeftText;
    public float TimeLeftValue;
    public bool loopFurnaceWarning;
    public gameManagerScript gameManager;

    private bool isLooping;


    // Start is called before the first frame update
    void Start()
    {
        isLooping = false;
        loopFurnaceWarning = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameManager.playerHasAgreedToStartGame && !EnergyFailSafed)
        {
            EnergyDecreasing = true;
            FuelDecreasing = true;
            DistanceDecreasing = true;
            TimeDecreasing = true;
            // The coroutines are started by name so that the StopCoroutine calls below, which also
            // use the names, can stop them.
            StartCoroutine("FuelDecrease");
            StartCoroutine("EnergyDecrease");
            StartCoroutine("DistanceDecrease");
            StartCoroutine("TimeDecrease");
            EnergyFailSafed = true;
        }
        if (!gameManager.playerHasAgreedToStartGame)
        {
            // Because EnergyFailSafed stays true, this component does not start the coroutines
            // again after they are stopped here.
            StopCoroutine("EnergyDecrease");
            StopCoroutine("FuelDecrease");
            StopCoroutine("DistanceDecrease");
            StopCoroutine("TimeDecrease");
        }

        if (loopFurnaceWarning == true)
        {
            furnaceWarning.loop = true;
        }
        if (loopFurnaceWarning == false)
        {
            furnaceWarning.loop = false;
        }

        // isLooping keeps Play from restarting the clip every frame. At exactly 30 neither branch
        // runs, so the current state holds: for example, fuel at 29.5 starts the warning once, and
        // fuel at 30.5 stops it.
        if (difficultyManager.Fuel_FuelValue < 30f && !isLooping && gameManager.playerCanLoseTheGame)
        {
            isLooping = true;
            furnaceWarning.Play();
        }

        if (difficultyManager.Fuel_FuelValue > 30f)
        {
            isLooping = false;
            furnaceWarning.Stop();
        }

        if (!gameManager.playerHasAgreedToStartGame)
        {
            isLooping = false;
            furnaceWarning.Stop();
        }



        EnergyTextObject.text = difficultyManager.Energy_EnergyValue.ToString();
        FuelTextObject.text = difficultyManager.Fuel_FuelValue.ToString();
        DistanceLeftText.text = difficultyManager.DistanceToTravel.ToString();
        TimeLeftText.text = TimeLeftValue.ToString();

        if (difficultyManager.Energy_EnergyValue > 100f)
        {
            difficultyManager.Energy_EnergyValue = 100f;
        }
        // Clearing EnergyDecreasing lets the coroutine's loop exit after its current wait and
        // subtraction, and the value is then pinned at 0.
        if (difficultyManager.Energy_EnergyValue < 0f)
        {
            EnergyDecreasing = false;
            gameManager.EndGame();
            difficultyManager.Energy_EnergyValue = 0f;
        }
        if (difficultyManager.Fuel_FuelValue < 0f) // when the fuel runs out, the game ends.
        {
            FuelDecreasing = false;
            gameManager.EndGame();
            difficultyManager.Fuel_FuelValue = 0f;
        }

        if (difficultyManager.Fuel_FuelValue > 100f)
        {
            difficultyManager.Fuel_FuelValue = 100f;
        }
    }

    public IEnumerator EnergyDecrease()
    {
        while (EnergyDecreasing)
        {
            // The interval and the amount are read on each pass, so difficulty changes apply from
            // the next tick. For example, subtracting 2 every 5 seconds drains 100 energy in about
            // 250 seconds.
            yield return new WaitForSeconds(difficultyManager.Energy_TimeBeforeIncrement);
            difficultyManager.Energy_EnergyValue = difficultyManager.Energy_EnergyValue - difficultyManager.Energy_EnergyIncrement;
        }
    }

    public IEnumerator FuelDecrease()
    {
        while (FuelDecreasing)
        {
            yield return new WaitForSeconds(difficultyManager.Fuel_TimeBeforeFuelIncrement);
            difficultyManager.Fuel_FuelValue = difficultyManager.Fuel_FuelValue - difficultyManager.Fuel_FuelIncrement;
        }
    }

    public IEnumerator DistanceDecrease()
    {
        while (DistanceDecreasing)
        {
            yield return new WaitForSeconds(difficultyManager.DistanceTimeBeforeIncrement);
            difficultyManager.DistanceToTravel = difficultyManager.DistanceToTravel - difficultyManager.DistanceIncrement;
        }
    }

    public IEnumerator TimeDecrease()
    {
        while (TimeDecreasing)
        {
            yield return new WaitForSeconds(1f);
            // The time counter drops by one each second and is not clamped here, so it can go
            // below zero.
            TimeLeftValue--;
        }
    }
}
