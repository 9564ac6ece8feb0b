/*
 * Runs the switchboard puzzle. Each round waits, plays an engage sound and rerolls the nav button
 * combination, the four keypad digits and the five binary digits on the NavSensor, KeyPad and
 * BinarySwitches scripts. It then clears the player's earlier inputs and switch animations and
 * gives the player a set time to make all three parts report correct. Update watches game-manager
 * and mission-control flags and starts each coroutine once, behind a latch field: a first timed
 * round followed by repeating rounds, a separate untimed pre-departure round, and a countdown
 * display that runs while playerHasToFigureOutProblem is true. A timed round that ends with any
 * CodeIsCorrect flag false calls EndGame, while a first-time solve recorded in PlayerPrefs shows
 * the departure hint instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Start and the routines use every script, text, animator and audio reference below without null
/// checks, so all of them must be assigned before this component runs.
/// </summary>
public class SwitchBoardEngage : MonoBehaviour
{
	/// <summary>
	/// Latch for the main start at the end of Update; it is set before the coroutine starts, so
	/// that start happens at most once while the latch stays true.
	/// </summary>
	public bool SwitchBoardEngageFailSafed;
	
	public float WaitBeforeNextEngage;
	public float WaitBeforeNextEngage_GameJustStarted;
    /// <summary>
    /// True once the alarm has sounded in the current round; each round's setup clears it so the
    /// alarm can sound again.
    /// </summary>
    public bool alarmIsPlaying;

	public gameManagerScript gameManager;
	public DifficultyManager difficultyManager;
    public MissionControlPanel missionControlScript;

	public AudioSource switchboardSpeaker;
	public AudioSource switchBoardSpeakerAlarm;
	public AudioClip switchBoardEngage_sound;
	public AudioClip switchboardAlarm;

	/// <summary>
	/// Set only after the first timed round's wait; the repeating rounds do not touch it.
	/// </summary>
	public bool TimeIsUp;
	/// <summary>
	/// Drives the repeating loop: it is cleared at the top of each pass and set back to true only
	/// when the round succeeds.
	/// </summary>
	public bool switchboardHasEngaged;
	/// <summary>
	/// Set true by Update just before the main start; the first round's setup clears it, so the
	/// first loop runs once.
	/// </summary>
	public bool GameJustStarted;

	/// <summary>
	/// Controls the countdown coroutine: while true it counts down, and while false it shows the
	/// idle text.
	/// </summary>
	public bool playerHasToFigureOutProblem;
	/// <summary>
	/// Arms the alarm check in Update; set at each timed round's start and cleared by Update when
	/// all three parts are correct.
	/// </summary>
	public bool playerHasToFigureOutProblem2;

	//do not touch these, the switchboard engage will handle this for you
	public BinarySwitches binarySwitchesScript;
	public KeyPad keypadScript;
	public WhatButtonIsPressed whatButtonScript;
	public NavSensor navSensorScript;
	public TMP_Text SwitchboardTimerText;
	public TMP_Text SwitchboardTimerFillerText;

	/// <summary>
	/// Seconds shown on the countdown; set to SwitchBoard_TimeToSolveProblem at each round start
	/// and lowered by one each second.
	/// </summary>
	public int SwitchboardTimerValue;

	//animators to reset the switches if player fails to finish in one round
	public Animator switch1animator;
	public Animator switch2animator;
	public Animator switch3animator;
	public Animator switch4animator;
	public Animator switch5animator;

	/// <summary>
	/// Nothing in this class sets this; once it is true, Update starts the pre-departure round a
	/// single time, guarded by the _FAILSAFE latch.
	/// </summary>
	public bool SwitchBoardHasTurnedOn;
	public bool SwitchBoardHasTurnedOn_FAILSAFE;

	public bool SwitchBoardHasTurnedOn_afterstagetwo;
	/// <summary>
	/// Latch for the stage-two start in Update.
	/// </summary>
	public bool SwitchBoardHasTurrnedOn_afterstagetwo_FAILSAFE;

	public bool playerHasInputAllCorrectCodes;
	/// <summary>
	/// Given FindTheHeadset = true on the first-time solve.
	/// </summary>
	public Animator objectiveGrabHeadset;

	/// <summary>
	/// Both hint texts are overwritten on the first-time solve.
	/// </summary>
	public TMP_Text hintMainText;
	public TMP_Text hintLowerText;

	/// <summary>
	/// Has two phases. While the flag is true it shows the value, waits one second, then
	/// decrements, so a value of 30 reads 30, 29, 28 and so on, one step per second. Once the flag
	/// is false it shows the idle text every frame. When the flag turns true again, the second loop
	/// exits and the coroutine ends, so each timed round starts a fresh instance rather than
	/// resuming this one.
	/// </summary>
	public IEnumerator SwitchBoardTimeLeftCounter()
    {
		while (playerHasToFigureOutProblem == true)
		{
			SwitchboardTimerFillerText.text = "TIME LEFT:";
			SwitchboardTimerText.text = SwitchboardTimerValue.ToString();
			yield return new WaitForSeconds(1.0f);
            SwitchboardTimerValue--;
		}

        // This loop exiting is what ends the coroutine; it is checked every frame because it
        // yields null.
        while (playerHasToFigureOutProblem == false)
        {
			SwitchboardTimerText.text = "";
			SwitchboardTimerFillerText.text = "AWAITING DATA";
			yield return null;
        }
    }

	/// <summary>
	/// Runs a single untimed round. After 4 seconds it plays the engage sound and rerolls and
	/// resets the puzzle like a timed round. Unlike a timed round, it starts no countdown, clears
	/// keyCardDisabled rather than navControlsDisabled, leaves the three CodeIsCorrect flags as
	/// they are and never calls EndGame. Completion is picked up by the all-correct check in
	/// Update.
	/// </summary>
	public IEnumerator switchBoardEngageRoutine_BeforeDeparture()
	{
		yield return new WaitForSeconds(4.0f);
		// The 7.0 is PlayOneShot's volume scale on the switchboard speaker; the timed rounds use
		// the same value.
		switchboardSpeaker.PlayOneShot(switchBoardEngage_sound, 7.0f);

		//RandomizeTheStuffForSwitchboard
		navSensorScript.keyCardDisabled = false;
		// The int overload of Random.Range excludes its maximum, so the combination is 1 to 5.
		navSensorScript.navButtonCombination = UnityEngine.Random.Range(1, 6);

		// Slot 1 draws 1 to 8 and slots 2 to 4 draw 0 to 8, since the maximum 9 is excluded; the
		// first digit is never 0.
		keypadScript.slotActive1Combination = UnityEngine.Random.Range(1, 9);
		keypadScript.slotActive2Combination = UnityEngine.Random.Range(0, 9);
		keypadScript.slotActive3Combination = UnityEngine.Random.Range(0, 9);
		keypadScript.slotActive4Combination = UnityEngine.Random.Range(0, 9);

		//setting the correct combination text
		keypadScript.slotActive1CorrectCodeInterface.text = keypadScript.slotActive1Combination.ToString();
		keypadScript.slotActive2CorrectCodeInterface.text = keypadScript.slotActive2Combination.ToString();
		keypadScript.slotActive3CorrectCodeInterface.text = keypadScript.slotActive3Combination.ToString();
		keypadScript.slotActive4CorrectCodeInterface.text = keypadScript.slotActive4Combination.ToString();
		keypadScript.CorrectCombinationScreenDisplay.text = "";


		//RESETTING THE RANDOMIZE STUFF
		keypadScript.slotActive1_value = 731;
		keypadScript.slotActive2_value = 731;
		keypadScript.slotActive3_value = 731;
		keypadScript.slotActive4_value = 731;
		keypadScript.slotActive1_text.text = "";
		keypadScript.slotActive2_text.text = "";
		keypadScript.slotActive3_text.text = "";
		keypadScript.slotActive4_text.text = "";
		//turning the slots for keypad back to normal
		keypadScript.slotActive1 = true;
		keypadScript.slotActive2 = true;
		keypadScript.slotActive3 = true;
		keypadScript.slotActive4 = true;

		whatButtonScript.playerHasInputTheCorrectCombination = false;

		//for the binaryspace
		binarySwitchesScript.playerHasFlickedSwitch1_DOWN = false;
		binarySwitchesScript.playerHasFlickedSwitch1_UP = false;
		binarySwitchesScript.playerHasFlickedSwitch2_DOWN = false;
		binarySwitchesScript.playerHasFlickedSwitch2_UP = false;
		binarySwitchesScript.playerHasFlickedSwitch3_DOWN = false;
		binarySwitchesScript.playerHasFlickedSwitch3_UP = false;
		binarySwitchesScript.playerHasFlickedSwitch4_DOWN = false;
		binarySwitchesScript.playerHasFlickedSwitch4_UP = false;
		binarySwitchesScript.playerHasFlickedSwitch5_DOWN = false;
		binarySwitchesScript.playerHasFlickedSwitch5_UP = false;

		//binaryspace digit value randomize 0 or 1
		binarySwitchesScript.BinaryDigit1Value = UnityEngine.Random.Range(0, 2);
		binarySwitchesScript.BinaryDigit2Value = UnityEngine.Random.Range(0, 2);
		binarySwitchesScript.BinaryDigit3Value = UnityEngine.Random.Range(0, 2);
		binarySwitchesScript.BinaryDigit4Value = UnityEngine.Random.Range(0, 2);
		binarySwitchesScript.BinaryDigit5Value = UnityEngine.Random.Range(0, 2);

		binarySwitchesScript.BinaryDigit1text.text = binarySwitchesScript.BinaryDigit1Value.ToString();
		binarySwitchesScript.BinaryDigit2text.text = binarySwitchesScript.BinaryDigit2Value.ToString();
		binarySwitchesScript.BinaryDigit3text.text = binarySwitchesScript.BinaryDigit3Value.ToString();
		binarySwitchesScript.BinaryDigit4text.text = binarySwitchesScript.BinaryDigit4Value.ToString();
		binarySwitchesScript.BinaryDigit5text.text = binarySwitchesScript.BinaryDigit5Value.ToString();

		// The switches go back to neutral. The Cancelled flags, which Start sets true, are cleared
		// here.
		binarySwitchesScript.Switch1Neutral = true;
		binarySwitchesScript.Switch2Neutral = true;
		binarySwitchesScript.Switch3Neutral = true;
		binarySwitchesScript.Switch4Neutral = true;
		binarySwitchesScript.Switch5Neutral = true;

		binarySwitchesScript.playerCanFlickSwitch1Cancelled = false;
		binarySwitchesScript.playerCanFlickSwitch2Cancelled = false;
		binarySwitchesScript.playerCanFlickSwitch3Cancelled = false;
		binarySwitchesScript.playerCanFlickSwitch4Cancelled = false;
		binarySwitchesScript.playerCanFlickSwitch5Cancelled = false;


		//resetting the switch animations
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

	

    /// <summary>
    /// Runs two loops in sequence. The first runs once when GameJustStarted is true: it waits
    /// SwitchBoard_TimeBeforeNext_FirstFrameTrue, sets up a round and times it. The second repeats
    /// while the previous round succeeded, and each pass waits a random delay first. If both
    /// GameJustStarted and switchboardHasEngaged are false when the routine starts, neither loop
    /// runs and the routine ends at once.
    /// </summary>
    public IEnumerator SwitchBoardEngageRoutine()
	{
		while (GameJustStarted == true)
        {
			switchboardHasEngaged = false;

			// The DifficultyManager values are read at the moment of use, so a change there takes
			// effect from the next wait.
			yield return new WaitForSeconds(difficultyManager.SwitchBoard_TimeBeforeNext_FirstFrameTrue);
			switchboardSpeaker.PlayOneShot(switchBoardEngage_sound, 7.0f);
			Debug.Log("starting switchboard coroutine pos 1");
			// Arms the alarm and clears alarmIsPlaying. No yield separates this from the timer
			// reset further down, so Update never sees the previous round's low
			// SwitchboardTimerValue while the alarm is armed.
			playerHasToFigureOutProblem2 = true;
			alarmIsPlaying = false;

			//RandomizeTheStuffForSwitchboard
			navSensorScript.navButtonCombination = UnityEngine.Random.Range(1, 6);
			navSensorScript.navControlsDisabled = false;
			navSensorScript.navButtonValue = 69;
			Debug.Log(navSensorScript.navButtonCombination);
			// All three success flags are cleared so that a previous round's solve cannot count
			// for this one.
			navSensorScript.NavSensor_CodeIsCorrect = false;
			keypadScript.KeyPad_CodeIsCorrect = false;
			binarySwitchesScript.BinarySwitches_CodeIsCorrect = false;

			// Applies the same keypad and binary reroll and reset as
			// switchBoardEngageRoutine_BeforeDeparture.
			keypadScript.slotActive1Combination = UnityEngine.Random.Range(1, 9);
			keypadScript.slotActive2Combination = UnityEngine.Random.Range(0, 9);
			keypadScript.slotActive3Combination = UnityEngine.Random.Range(0, 9);
			keypadScript.slotActive4Combination = UnityEngine.Random.Range(0, 9);

			//setting the correct combination text
			keypadScript.slotActive1CorrectCodeInterface.text = keypadScript.slotActive1Combination.ToString();
			keypadScript.slotActive2CorrectCodeInterface.text = keypadScript.slotActive2Combination.ToString();
			keypadScript.slotActive3CorrectCodeInterface.text = keypadScript.slotActive3Combination.ToString();
			keypadScript.slotActive4CorrectCodeInterface.text = keypadScript.slotActive4Combination.ToString();
			keypadScript.CorrectCombinationScreenDisplay.text = "";


			//RESETTING THE RANDOMIZE STUFF
			keypadScript.slotActive1_value = 731;
			keypadScript.slotActive2_value = 731;
			keypadScript.slotActive3_value = 731;
			keypadScript.slotActive4_value = 731;
			keypadScript.slotActive1_text.text = "";
			keypadScript.slotActive2_text.text = "";
			keypadScript.slotActive3_text.text = "";
			keypadScript.slotActive4_text.text = "";
			//turning the slots for keypad back to normal
			keypadScript.slotActive1 = true;
			keypadScript.slotActive2 = true;
			keypadScript.slotActive3 = true;
			keypadScript.slotActive4 = true;

			whatButtonScript.playerHasInputTheCorrectCombination = false;

			//for the binaryspace
			binarySwitchesScript.playerHasFlickedSwitch1_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch1_UP = false;
			binarySwitchesScript.playerHasFlickedSwitch2_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch2_UP = false;
			binarySwitchesScript.playerHasFlickedSwitch3_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch3_UP = false;
			binarySwitchesScript.playerHasFlickedSwitch4_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch4_UP = false;
			binarySwitchesScript.playerHasFlickedSwitch5_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch5_UP = false;

			//binaryspace digit value randomize 0 or 1
			binarySwitchesScript.BinaryDigit1Value = UnityEngine.Random.Range(0, 2);
			binarySwitchesScript.BinaryDigit2Value = UnityEngine.Random.Range(0, 2);
			binarySwitchesScript.BinaryDigit3Value = UnityEngine.Random.Range(0, 2);
			binarySwitchesScript.BinaryDigit4Value = UnityEngine.Random.Range(0, 2);
			binarySwitchesScript.BinaryDigit5Value = UnityEngine.Random.Range(0, 2);

			binarySwitchesScript.BinaryDigit1text.text = binarySwitchesScript.BinaryDigit1Value.ToString();
			binarySwitchesScript.BinaryDigit2text.text = binarySwitchesScript.BinaryDigit2Value.ToString();
			binarySwitchesScript.BinaryDigit3text.text = binarySwitchesScript.BinaryDigit3Value.ToString();
			binarySwitchesScript.BinaryDigit4text.text = binarySwitchesScript.BinaryDigit4Value.ToString();
			binarySwitchesScript.BinaryDigit5text.text = binarySwitchesScript.BinaryDigit5Value.ToString();

			binarySwitchesScript.Switch1Neutral = true;
			binarySwitchesScript.Switch2Neutral = true;
			binarySwitchesScript.Switch3Neutral = true;
			binarySwitchesScript.Switch4Neutral = true;
			binarySwitchesScript.Switch5Neutral = true;

			binarySwitchesScript.playerCanFlickSwitch1Cancelled = false;
			binarySwitchesScript.playerCanFlickSwitch2Cancelled = false;
			binarySwitchesScript.playerCanFlickSwitch3Cancelled = false;
			binarySwitchesScript.playerCanFlickSwitch4Cancelled = false;
			binarySwitchesScript.playerCanFlickSwitch5Cancelled = false;


			//resetting the switch animations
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

			// Setting switchboardHasEngaged lets the repeating loop run after this one; clearing
			// GameJustStarted keeps this loop to a single pass.
			switchboardHasEngaged = true;
			GameJustStarted = false;

			// The flag is raised before the new counter starts. A counter left from an earlier
			// round in its idle loop sees the flag on its next frame and ends.
			playerHasToFigureOutProblem = true;
			SwitchboardTimerValue = difficultyManager.SwitchBoard_TimeToSolveProblem;
			// Started by name so that the StopCoroutine calls in Update can stop it.
			StartCoroutine("SwitchBoardTimeLeftCounter");

			// Success is checked only once, at the end of the full wait. If the solve time is 30
			// and the player finishes at 10 seconds, the round still ends at 30 seconds.
			yield return new WaitForSeconds(difficultyManager.SwitchBoard_TimeToSolveProblem);
			TimeIsUp = true;
			playerHasToFigureOutProblem = false;

			// Any part still false ends the game. Neither branch clears switchboardHasEngaged,
			// which was set true above, so the repeating loop is entered after this round whatever
			// its outcome.
			if (navSensorScript.NavSensor_CodeIsCorrect == false || binarySwitchesScript.BinarySwitches_CodeIsCorrect == false || keypadScript.KeyPad_CodeIsCorrect == false)
            {
				gameManager.EndGame();
				Debug.Log("aerjgaoeirgjaerogijaergiar YOU FORGOT SOMETHING");
            }

            else
            {
				Debug.Log("good job you did it right");
            }
		}


		// Each pass clears switchboardHasEngaged and sets it back only on success, so the first
		// failed round ends the loop and the coroutine.
		while (switchboardHasEngaged == true )
        {
			switchboardHasEngaged = false;

			// The chosen delay is stored in SwitchBoard_TimeBeforeNext_DuringGameTrue and then
			// used as the wait.
			difficultyManager.SwitchBoard_TimeBeforeNext_DuringGameTrue = UnityEngine.Random.Range(difficultyManager.SwitchBoard_TimeBeforeNext_DuringGame1, difficultyManager.SwitchBoard_TimeBeforeNext_DuringGame2);

			yield return new WaitForSeconds(difficultyManager.SwitchBoard_TimeBeforeNext_DuringGameTrue);
			switchboardSpeaker.PlayOneShot(switchBoardEngage_sound, 7.0f);
			Debug.Log("starting switchboard coroutine pos 2");
			playerHasToFigureOutProblem2 = true;
			alarmIsPlaying = false;

			//RandomizeTheStuffForSwitchboard
			navSensorScript.navButtonCombination = UnityEngine.Random.Range(1, 6);
			navSensorScript.navControlsDisabled = false;
			navSensorScript.navButtonValue = 69;
			Debug.Log(navSensorScript.navButtonCombination);
			// Only the nav flag is cleared here; the keypad and binary flags are cleared further
			// down. No yield comes between them, so all three are false before the round's wait
			// begins.
			navSensorScript.NavSensor_CodeIsCorrect = false;

			keypadScript.slotActive1Combination = UnityEngine.Random.Range(1, 9);
			keypadScript.slotActive2Combination = UnityEngine.Random.Range(0, 9);
			keypadScript.slotActive3Combination = UnityEngine.Random.Range(0, 9);
			keypadScript.slotActive4Combination = UnityEngine.Random.Range(0, 9);

			//setting the correct combination text
			keypadScript.slotActive1CorrectCodeInterface.text = keypadScript.slotActive1Combination.ToString();
			keypadScript.slotActive2CorrectCodeInterface.text = keypadScript.slotActive2Combination.ToString();
			keypadScript.slotActive3CorrectCodeInterface.text = keypadScript.slotActive3Combination.ToString();
			keypadScript.slotActive4CorrectCodeInterface.text = keypadScript.slotActive4Combination.ToString();
			keypadScript.CorrectCombinationScreenDisplay.text = "";


			//RESETTING THE RANDOMIZE STUFF
			keypadScript.slotActive1_value = 731;
			keypadScript.slotActive2_value = 731;
			keypadScript.slotActive3_value = 731;
			keypadScript.slotActive4_value = 731;
			keypadScript.slotActive1_text.text = "";
			keypadScript.slotActive2_text.text = "";
			keypadScript.slotActive3_text.text = "";
			keypadScript.slotActive4_text.text = "";
			//turning the slots for keypad back to normal
			keypadScript.slotActive1 = true;
			keypadScript.slotActive2 = true;
			keypadScript.slotActive3 = true;
			keypadScript.slotActive4 = true;

			whatButtonScript.playerHasInputTheCorrectCombination = false;

			//RESET THE KEYPAD 2 nd time just in case
			keypadScript.slotActive1Combination = UnityEngine.Random.Range(1, 9);
			keypadScript.slotActive2Combination = UnityEngine.Random.Range(0, 9);
			keypadScript.slotActive3Combination = UnityEngine.Random.Range(0, 9);
			keypadScript.slotActive4Combination = UnityEngine.Random.Range(0, 9);

			//setting the correct combination text
			keypadScript.slotActive1CorrectCodeInterface.text = keypadScript.slotActive1Combination.ToString();
			keypadScript.slotActive2CorrectCodeInterface.text = keypadScript.slotActive2Combination.ToString();
			keypadScript.slotActive3CorrectCodeInterface.text = keypadScript.slotActive3Combination.ToString();
			keypadScript.slotActive4CorrectCodeInterface.text = keypadScript.slotActive4Combination.ToString();
			keypadScript.CorrectCombinationScreenDisplay.text = "";


			//RESETTING THE RANDOMIZE STUFF
			keypadScript.slotActive1_value = 731;
			keypadScript.slotActive2_value = 731;
			keypadScript.slotActive3_value = 731;
			keypadScript.slotActive4_value = 731;
			keypadScript.slotActive1_text.text = "";
			keypadScript.slotActive2_text.text = "";
			keypadScript.slotActive3_text.text = "";
			keypadScript.slotActive4_text.text = "";
			//turning the slots for keypad back to normal
			keypadScript.slotActive1 = true;
			keypadScript.slotActive2 = true;
			keypadScript.slotActive3 = true;
			keypadScript.slotActive4 = true;

			whatButtonScript.playerHasInputTheCorrectCombination = false;
			keypadScript.KeyPad_CodeIsCorrect = false;
			binarySwitchesScript.BinarySwitches_CodeIsCorrect = false;

			//for the binaryspace
			binarySwitchesScript.playerHasFlickedSwitch1_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch1_UP = false;
			binarySwitchesScript.playerHasFlickedSwitch2_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch2_UP = false;
			binarySwitchesScript.playerHasFlickedSwitch3_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch3_UP = false;
			binarySwitchesScript.playerHasFlickedSwitch4_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch4_UP = false;
			binarySwitchesScript.playerHasFlickedSwitch5_DOWN = false;
			binarySwitchesScript.playerHasFlickedSwitch5_UP = false;

			//binaryspace digit value randomize 0 or 1
			binarySwitchesScript.BinaryDigit1Value = UnityEngine.Random.Range(0, 2);
			binarySwitchesScript.BinaryDigit2Value = UnityEngine.Random.Range(0, 2);
			binarySwitchesScript.BinaryDigit3Value = UnityEngine.Random.Range(0, 2);
			binarySwitchesScript.BinaryDigit4Value = UnityEngine.Random.Range(0, 2);
			binarySwitchesScript.BinaryDigit5Value = UnityEngine.Random.Range(0, 2);

			binarySwitchesScript.BinaryDigit1text.text = binarySwitchesScript.BinaryDigit1Value.ToString();
			binarySwitchesScript.BinaryDigit2text.text = binarySwitchesScript.BinaryDigit2Value.ToString();
			binarySwitchesScript.BinaryDigit3text.text = binarySwitchesScript.BinaryDigit3Value.ToString();
			binarySwitchesScript.BinaryDigit4text.text = binarySwitchesScript.BinaryDigit4Value.ToString();
			binarySwitchesScript.BinaryDigit5text.text = binarySwitchesScript.BinaryDigit5Value.ToString();

			binarySwitchesScript.Switch1Neutral = true;
			binarySwitchesScript.Switch2Neutral = true;
			binarySwitchesScript.Switch3Neutral = true;
			binarySwitchesScript.Switch4Neutral = true;
			binarySwitchesScript.Switch5Neutral = true;

			binarySwitchesScript.playerCanFlickSwitch1Cancelled = false;
			binarySwitchesScript.playerCanFlickSwitch2Cancelled = false;
			binarySwitchesScript.playerCanFlickSwitch3Cancelled = false;
			binarySwitchesScript.playerCanFlickSwitch4Cancelled = false;
			binarySwitchesScript.playerCanFlickSwitch5Cancelled = false;


			//resetting the switch animations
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

			// Starts the timer the same way as the first round.
			playerHasToFigureOutProblem = true;
			SwitchboardTimerValue = difficultyManager.SwitchBoard_TimeToSolveProblem;
			StartCoroutine("SwitchBoardTimeLeftCounter");

			// Unlike the first round, this loop does not set TimeIsUp or clear
			// playerHasToFigureOutProblem after the wait. On a solve, Update's all-correct check
			// has already cleared the flag in either of its branches.
			yield return new WaitForSeconds(difficultyManager.SwitchBoard_TimeToSolveProblem);

			//if the player hasn't solved all 3 parts of the switchboard in time, the game ends
			if (navSensorScript.NavSensor_CodeIsCorrect == false || binarySwitchesScript.BinarySwitches_CodeIsCorrect == false || keypadScript.KeyPad_CodeIsCorrect == false)
			{
				// switchboardHasEngaged is still false from the top of this pass, so the loop
				// exits after EndGame.
				gameManager.EndGame();
				Debug.Log("aerjgaoeirgjaerogijaergiar YOU FORGOT SOMETHING");
			}
			else
			{
				// On success the loop repeats, beginning with a new random delay.
				switchboardHasEngaged = true;
			}
		}
	}

    /// <summary>
    /// Puts the board in its idle state before any round: the countdown shows the idle text, the
    /// alarm is disarmed and all five switches get Cancelled = true, value 69 and neutral. The
    /// Cancelled flags stay true until a round's setup clears them.
    /// </summary>
    private void Start()
    {
		SwitchboardTimerFillerText.text = "AWAITING DATA";
	    alarmIsPlaying = false;

		playerHasToFigureOutProblem = false;
		binarySwitchesScript.playerCanFlickSwitch1Cancelled = true;
		binarySwitchesScript.playerCanFlickSwitch2Cancelled = true;
		binarySwitchesScript.playerCanFlickSwitch3Cancelled = true;
		binarySwitchesScript.playerCanFlickSwitch4Cancelled = true;
		binarySwitchesScript.playerCanFlickSwitch5Cancelled = true;

		binarySwitchesScript.Switch1Value = 69;
		binarySwitchesScript.Switch2Value = 69;
		binarySwitchesScript.Switch3Value = 69;
		binarySwitchesScript.Switch4Value = 69;
		binarySwitchesScript.Switch5Value = 69;

		binarySwitchesScript.Switch1Neutral = true;
		binarySwitchesScript.Switch2Neutral = true;
		binarySwitchesScript.Switch3Neutral = true;
		binarySwitchesScript.Switch4Neutral = true;
		binarySwitchesScript.Switch5Neutral = true;
	}

    /// <summary>
    /// Runs every frame. Each coroutine start is guarded by a latch field that is set first, so
    /// each start fires once per latch. The alarm and solve checks run on every frame.
    /// </summary>
    private void Update()
	{
        // PlayerPrefs.GetInt returns 0 for a missing key, so this sets the mission flag every
        // frame both when the key is 0 and when it was never written.
        if (PlayerPrefs.GetInt("first time using nav transit") == 0)
        {
	        missionControlScript.playerHasSolvedTheSwitchBoardFirstTime = true;
	    }

        // StopCoroutine with a string stops only coroutines started with the string overload. It
        // covers the two named routines but not the pre-departure routine, which is started with
        // an IEnumerator. This repeats every frame until the player agrees.
        if (gameManager.playerHasAgreedToStartGame == false)
        {
			StopCoroutine("SwitchBoardEngageRoutine");
			StopCoroutine("SwitchBoardTimeLeftCounter");
		}

		// Stage-two start. The countdown started with it shows the idle text unless
		// playerHasToFigureOutProblem is already true. The engage routine does nothing if both of
		// its loop flags are false at this point.
		if(gameManager.playerHasAgreedToStartGame == true && missionControlScript.playerHasFinished_stage2 == true && SwitchBoardHasTurrnedOn_afterstagetwo_FAILSAFE == false)
        {
			SwitchBoardHasTurrnedOn_afterstagetwo_FAILSAFE = true;
			StartCoroutine("SwitchBoardEngageRoutine");
			StartCoroutine("SwitchBoardTimeLeftCounter");
		}

        	// Starts the pre-departure round once, through the IEnumerator overload, so the
        	// name-based stops above do not reach it.
        	if (SwitchBoardHasTurnedOn == true && SwitchBoardHasTurnedOn_FAILSAFE == false)
		{
			SwitchBoardHasTurnedOn_FAILSAFE = true;
			StartCoroutine(switchBoardEngageRoutine_BeforeDeparture());
		}

        // The alarm fires once a round when fewer than 5 seconds remain. With a solve time of 30 this
        // happens when the display drops to 4, about 26 seconds in. It needs
        // playerHasToFigureOutProblem2, so it stays silent before any timed round.
        if (SwitchboardTimerValue < 5 && alarmIsPlaying == false && playerHasToFigureOutProblem2 == true)
        {
	        // The alarm has its own AudioSource. Its only Stop call is in the all-correct branch
	        // below where the PlayerPrefs key reads 0.
	        switchBoardSpeakerAlarm.Play();
	        alarmIsPlaying = true;

	    }


		// Runs on every frame in which all three parts report correct, not just once per solve.
		if (navSensorScript.NavSensor_CodeIsCorrect == true && binarySwitchesScript.BinarySwitches_CodeIsCorrect == true && keypadScript.KeyPad_CodeIsCorrect == true)
		{
            

            // In this branch the three flags are left true, so the timed routine's end check sees
            // success; it repeats each frame until the next round clears them. This test comes
            // before the == 1 test, so the first-time frame, which writes 0 below, does not also
            // run it.
            if (PlayerPrefs.GetInt("first time using nav transit") == 0)
			{
				Debug.Log("good job you did it right hello ");

				switchBoardSpeakerAlarm.Stop();
				playerHasToFigureOutProblem = false;
				playerHasToFigureOutProblem2 = false;
			}


			// First-time solve. It runs once, because it writes 0 to the key and clears the three
			// flags.
			if (PlayerPrefs.GetInt("first time using nav transit") == 1)
            {
				missionControlScript.playerHasSolvedTheSwitchBoardFirstTime = true;
				PlayerPrefs.SetInt("first time using nav transit", 0);
				// The AudioManager is looked up by type at the moment it is needed and asked to
				// play "new objective".
				FindObjectOfType<AudioManager>().Play("new objective");

				hintMainText.text = "Get ready for departure!";
				hintLowerText.text = "make sure the thruster is at max capacity & continue the flight";
				objectiveGrabHeadset.SetBool("FindTheHeadset", true);

				playerHasToFigureOutProblem = false;
				playerHasToFigureOutProblem2 = false;

				// Clearing the flags ends the all-correct state, so neither branch runs on the
				// next frame.
				navSensorScript.NavSensor_CodeIsCorrect = false;
				binarySwitchesScript.BinarySwitches_CodeIsCorrect = false;
				keypadScript.KeyPad_CodeIsCorrect = false;
			}
		}

		// Main start. GameJustStarted is set before the coroutine starts so that its first loop
		// runs; the latch keeps this from repeating on later frames.
		if (gameManager.playerHasAgreedToStartGame == true && SwitchBoardEngageFailSafed == false && gameManager.navTransitEnabled == true)
		{
			SwitchBoardEngageFailSafed = true;

			GameJustStarted = true;
			StartCoroutine("SwitchBoardEngageRoutine");
		}
	}
}
