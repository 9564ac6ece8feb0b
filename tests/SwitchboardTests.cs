/*
 * Tests that drive the switchboard's keypad, binary levers, nav channel with keycard, and its
 * timed rounds through the Play harness. Each test starts the story and either wakes the
 * switchboard or starts timed rounds. It then acts through Do commands (look, click, scroll, wait)
 * and checks component fields, the sounds collected in heard, and PlayerPrefs. StartTimedRounds
 * sets the game manager's flags and then calls NextRound, which refills the fuel before each wait
 * for a round.
 */
using UnityEngine;
using Xunit;

/// <summary>Keypad, binary switches, nav channel and the switchboard's rounds.</summary>
public class SwitchboardTests : Play
{
    [Fact]
    public void DiallingTheShownCodeAndHashShowsOk()
    {
        StartStory();
        WakeSwitchboard();
        KeyPad keyPad = Find<KeyPad>();
        // The code is read from the keypad's own display, so the test passes whatever digits were
        // rolled.
        DialKeypad(keyPad.slotActive1CorrectCodeInterface.text, keyPad.slotActive2CorrectCodeInterface.text,
            keyPad.slotActive3CorrectCodeInterface.text, keyPad.slotActive4CorrectCodeInterface.text);
        Assert.Equal(keyPad.slotActive4CorrectCodeInterface.text, keyPad.slotActive4_text.text);
        DialKeypad("#");
        Assert.Equal("OK", keyPad.CorrectCombinationScreenDisplay.text);
        Assert.True(keyPad.KeyPad_CodeIsCorrect);
    }

    [Fact]
    public void AWrongCodeResetsTheSlotsStarCancelsAndHashWaitsForFourDigits()
    {
        StartStory();
        WakeSwitchboard();
        KeyPad keyPad = Find<KeyPad>();
        int first = keyPad.slotActive1Combination;
        // Adding one modulo 10 always gives a different digit, for example 8 becomes 9 and 9
        // becomes 0.
        string wrong = ((first + 1) % 10).ToString();
        // Only two digits are dialled, so '#' does not count as entering a code and the second
        // slot keeps its "5".
        DialKeypad(wrong, "5", "#");
        Assert.Equal("5", keyPad.slotActive2_text.text);
        Assert.False(keyPad.codeEntered);

        // The '*' key cancels the entry: slot 1 is active again with its value back at 731, and
        // slot 2 is blank.
        DialKeypad("*");
        Assert.True(keyPad.slotActive1);
        Assert.Equal(731, keyPad.slotActive1_value);
        Assert.Equal("", keyPad.slotActive2_text.text);

        // Four digits with a wrong first one: '#' rejects them, plays the wrong sound and clears
        // the slots back to slot 1.
        DialKeypad(wrong, "1", "2", "3", "#");
        Assert.False(keyPad.KeyPad_CodeIsCorrect);
        Assert.True(keyPad.slotActive1);
        Assert.Equal("", keyPad.slotActive1_text.text);
        Assert.Contains("sound: keypad wrong", heard.ToString());
    }

    [Fact]
    public void SettingTheLeversToTheShownDigitsSolvesThem()
    {
        StartStory();
        WakeSwitchboard();
        BinarySwitches levers = Find<BinarySwitches>();
        string[] shown = { levers.BinaryDigit1text.text, levers.BinaryDigit2text.text, levers.BinaryDigit3text.text, levers.BinaryDigit4text.text, levers.BinaryDigit5text.text };
        // Each lever is first pushed away from its shown digit (down where it shows 1, up
        // otherwise), so no lever matches yet.
        for (int i = 0; i < 5; i++) Do("look switch" + (i + 1) + "_trig", shown[i] == "1" ? "scroll -1" : "scroll 1");
        Assert.False(levers.BinarySwitches_CodeIsCorrect);
        // Reversing every scroll brings each lever to its shown digit.
        for (int i = 0; i < 5; i++) Do("look switch" + (i + 1) + "_trig", shown[i] == "1" ? "scroll 1" : "scroll -1");
        Do("wait 0.02");
        Assert.True(levers.BinarySwitches_CodeIsCorrect);
        Assert.Contains("sound: binary good job", heard.ToString());
        // Once solved, flicking switch 1 is cancelled. The next step checks that after one second
        // a scroll on it counts again.
        Assert.True(levers.playerCanFlickSwitch1Cancelled);
        Do("wait 1", "look switch1_trig", "scroll 1", "wait 0.02");
        Assert.Equal(1, levers.Switch1Value);
    }

    [Fact]
    public void PickingTheShownChannelAndSwipingTheKeycardSolvesIt()
    {
        StartStory();
        WakeSwitchboard();
        NavSensor nav = Find<NavSensor>();
        // The button name comes from the lowercased channel letter, for example "A" gives
        // "navbutton_a".
        Do("look navbutton_" + nav.navButtonChannelText.text.ToLower(), "click", "look keycard_trig", "click", "wait 0.5");
        Assert.True(nav.NavSensor_CodeIsCorrect);
        Assert.Contains("sound: correct channel", heard.ToString());
    }

    [Fact]
    public void AWrongChannelClearsThePickAndLocksTheKeycardFor2Seconds()
    {
        StartStory();
        WakeSwitchboard();
        NavSensor nav = Find<NavSensor>();
        // This picks the other of A and B. Any letter other than "A" leads to "a".
        string wrong = nav.navButtonChannelText.text == "A" ? "b" : "a";
        Do("look navbutton_" + wrong, "click", "look keycard_trig", "click", "wait 0.5");
        Assert.False(nav.NavSensor_CodeIsCorrect);
        // The wrong pick is cleared back to 69, and the keycard stays disabled until the 2-second
        // wait has passed.
        Assert.Equal(69, nav.navButtonValue);
        Assert.True(nav.keyCardDisabled);
        Do("wait 2");
        Assert.False(nav.keyCardDisabled);
    }

    [Fact]
    public void AfterStageOneARoundRollsNewCodesAndItsFirstSolveSetsTheNextObjective()
    {
        StartStory();
        WakeSwitchboard();
        KeyPad keyPad = Find<KeyPad>();
        // On waking, the first keypad digit is shown as rolled and lies in 1..8, and the nav
        // combination lies in 1..5.
        Assert.Equal(keyPad.slotActive1Combination.ToString(), keyPad.slotActive1CorrectCodeInterface.text);
        Assert.InRange(keyPad.slotActive1Combination, 1, 8);
        Assert.InRange(Find<NavSensor>().navButtonCombination, 1, 5);
        SolveSwitchboard();
        // The first solve resets the nav transit flag, changes the hint to the thruster objective
        // and marks the first solve on the mission control panel.
        Assert.Equal(0, PlayerPrefs.GetInt("first time using nav transit"));
        Assert.Equal("make sure the thruster is at max capacity & continue the flight", Find<SwitchBoardEngage>().hintLowerText.text);
        Assert.True(Find<MissionControlPanel>().playerHasSolvedTheSwitchBoardFirstTime);
    }

    /// <summary>A stage under way with the switchboard on, as after the first solve.</summary>
    void StartTimedRounds()
    {
        gameManagerScript gameManager = Find<gameManagerScript>();
        // A chained assignment sets all three flags to true.
        gameManager.navTransitEnabled = gameManager.playerHasAgreedToStartGame = gameManager.playerCanLoseTheGame = true;
        PlayerPrefs.SetInt("first time using nav transit", 0);
        NextRound();
        // A running round shows "TIME LEFT:" on the timer filler.
        Assert.Equal("TIME LEFT:", Find<SwitchBoardEngage>().SwitchboardTimerFillerText.text);
    }

    /// <summary>Waits for the next timed round, with the furnace fed so the fuel holds out.</summary>
    void NextRound()
    {
        // Fuel is reset to 100 before every wait, so only the switchboard can end the game.
        Find<DifficultyManager>().Fuel_FuelValue = 100;
        SwitchBoardEngage switchBoard = Find<SwitchBoardEngage>();
        WaitFor(() => switchBoard.playerHasToFigureOutProblem);
    }

    [Fact]
    public void ATimedRoundLeftUnsolvedEndsTheGame()
    {
        StartStory();
        StartTimedRounds();
        SwitchBoardEngage switchBoard = Find<SwitchBoardEngage>();
        // The alarm has sounded by 27 s. By 30.1 s a new SwitchBoardEngage exists, which means the
        // scene was reloaded, and the stage 1 death is recorded.
        Do("wait 27");
        Assert.Contains("sound: switchBoardSpeakerAlarm", heard.ToString());
        Do("wait 3.1");
        Assert.NotSame(switchBoard, Find<SwitchBoardEngage>());
        Assert.Equal(1, PlayerPrefs.GetInt("player died during stage 1"));
    }

    [Fact]
    public void SolvingEachTimedRoundInTimeStopsTheCountdown()
    {
        StartStory();
        StartTimedRounds();
        SwitchBoardEngage switchBoard = Find<SwitchBoardEngage>();
        // Solving clears the round and shows "AWAITING DATA". Waiting 31 s, longer than the 30.1 s
        // that ends an unsolved round, shows that the countdown stopped.
        SolveSwitchboard();
        Assert.False(switchBoard.playerHasToFigureOutProblem);
        Assert.Equal("AWAITING DATA", switchBoard.SwitchboardTimerFillerText.text);
        Do("wait 31");
        NextRound();
        SolveSwitchboard();
        Do("wait 31");
        NextRound();
        // The same instance twice over means the scene was never reloaded.
        Assert.Same(switchBoard, Find<SwitchBoardEngage>());
    }

    [Fact]
    public void ARoundAfterASolvedOneNeedsAllThreePartsAgain()
    {
        StartStory();
        PlayerPrefs.SetInt("first time using nav transit", 0);
        WakeSwitchboard();
        SolveSwitchboard();
        StartTimedRounds();
        KeyPad keyPad = Find<KeyPad>();
        BinarySwitches levers = Find<BinarySwitches>();
        // The new round has reset the keypad and levers, even though they were solved in the first
        // round.
        Assert.False(keyPad.KeyPad_CodeIsCorrect || levers.BinarySwitches_CodeIsCorrect);

        SwitchBoardEngage switchBoard = Find<SwitchBoardEngage>();
        SolveSwitchboard();
        Do("wait 31");
        NextRound();
        // The levers are left unsolved, so the round runs out, the game ends and StoryMode is the
        // active scene again.
        SolveSwitchboard(setLevers: false);
        Do("wait 31");
        Assert.NotSame(switchBoard, Find<SwitchBoardEngage>());
        Assert.Equal(1, PlayerPrefs.GetInt("player died during stage 1"));
        Assert.Equal("StoryMode", UnityEngine.SceneManagement.SceneManager.activeScene);
    }
}
