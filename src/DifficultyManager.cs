/*
 * Holds the game's tunable timing, energy, fuel, distance and durability values, which are set in
 * the inspector and read or changed by other scripts such as CoffeeCupScript. Each randomised
 * setting takes a lower and an upper bound, suffixed 1 and 2, from the inspector. Start writes one
 * random pick between them into the matching True field, which overwrites any inspector value in
 * the True fields.
 */
using UnityEngine;
using TMPro;

public class DifficultyManager : MonoBehaviour
{
    [Header("       STAGE DURATIONS")]
    public float FirstStageSurvivalTime;
    public float SecondStageSurvivalTime;
    public float ThirdStageSurvivalTime;
    public float FourthStageSurvivalTime;

    [Header("       SWITCHBOARD TIMING")]
    public float SwitchBoard_TimeBeforeNext_FirstFrame1;
    public float SwitchBoard_TimeBeforeNext_FirstFrame2;
    public float SwitchBoard_TimeBeforeNext_FirstFrameTrue;
    [Space]
    public float SwitchBoard_TimeBeforeNext_DuringGame1;
    public float SwitchBoard_TimeBeforeNext_DuringGame2;
    public float SwitchBoard_TimeBeforeNext_DuringGameTrue;
    [Space]
    public int SwitchBoard_TimeToSolveProblem;

    [Header("       COALGRABBER TIMING")]
    public float CoalGrabber_TimeBeforeBlip_FirstFrame1;
    public float CoalGrabber_TimeBeforeBlip_FirstFrame2;
    public float CoalGrabber_TimeBeforeBlip_FirstFrameTrue;
    [Space]
    public float CoalGrabber_TimeBeforeBlip_DuringGame1;
    public float CoalGrabber_TimeBeforeBlip_DuringGame2;
    public float CoalGrabber_TimeBeforeBlip_DuringGameTrue;
    [Space]
    public float CoalGrabber_TimeToMoveThere;
    [Space]
    public float CoalGrabber_WaitBeforeYouHaveToFire1;
    public float CoalGrabber_WaitBeforeYouHaveToFire2;
    public float CoalGrabber_WaitBeforeYouHaveToFireTrue;
    [Space]
    public float CoalGrabber_WaitUntilNextBlip;
    public float CoalGrabber_FinalReactionTime;

    [Header("       ENERGY & FUEL")]
    public float Energy_EnergyValue;
    public float Energy_EnergyIncrement;
    public float Energy_TimeBeforeIncrement;
    public float Energy_ShovellingEnergy;
    [Space]
    public int CoffeeEnergyAmount;
    [Space]
    public float Fuel_FuelValue;
    public float Fuel_FuelIncrement;
    public float Fuel_TimeBeforeFuelIncrement;
    [Space]
    public float Coal_CoalPileOutside;
    public float Coal_AmountOfCoalThatGetsGrabbed;
    public float Coal_CoalPileOutsideNATIVE;
    public float AmountOfFuelThatGetsShovelled;
    [Space]
    public float DelayBeforeFuelArrives;

    [Header("       DISTANCE METER")]
    public float DistanceToTravel;
    public float DistanceIncrement;
    public float DistanceTimeBeforeIncrement;

    [Header("       SHOVEL DURABILITY")]
    public int ShovelDurability1;
    public int ShovelDurability2;
    public int ShovelDurabilityTrue;

    // Start is called before the first frame update
    void Start()
    {
        // The float form of Random.Range includes both bounds, so setting the two bounds equal
        // fixes the value. Anything that reads a True field before this Start runs still gets the
        // inspector value.
        SwitchBoard_TimeBeforeNext_FirstFrameTrue = Random.Range(SwitchBoard_TimeBeforeNext_FirstFrame1, SwitchBoard_TimeBeforeNext_FirstFrame2);
        SwitchBoard_TimeBeforeNext_DuringGameTrue = Random.Range(SwitchBoard_TimeBeforeNext_DuringGame1, SwitchBoard_TimeBeforeNext_DuringGame2);
        CoalGrabber_TimeBeforeBlip_FirstFrameTrue = Random.Range(CoalGrabber_TimeBeforeBlip_FirstFrame1, CoalGrabber_TimeBeforeBlip_FirstFrame2);
        CoalGrabber_TimeBeforeBlip_DuringGameTrue = Random.Range(CoalGrabber_TimeBeforeBlip_DuringGame1, CoalGrabber_TimeBeforeBlip_DuringGame2);
        CoalGrabber_WaitBeforeYouHaveToFireTrue = Random.Range(CoalGrabber_WaitBeforeYouHaveToFire1, CoalGrabber_WaitBeforeYouHaveToFire2);
        ShovelDurabilityTrue = Random.Range(ShovelDurability1, ShovelDurability2);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
