/*
 * Drives the menu, intro, options, walking and pause through typed commands and checks the scenes,
 * saved prefs and static engine state they leave behind. Each test starts from the fresh run Play
 * builds on an empty prefs file. Replacing game with a new Game on the same prefs path stands for
 * quitting and starting again, so values written in one run are read back in the next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Main menu, intro, options, walking and looking, pause.</summary>
public class MenuTests : Play
{
    [Fact]
    public void NewGameWritesItsFlagsAndContinueComesBackOnTheNextStart()
    {
        // On an empty prefs file nothing marks a game in progress, so Continue starts hidden.
        Assert.False(Find<MainMenuScript>().continueButton.activeSelf);

        Do("call MainMenuScript.StartGameScene");
        Assert.Equal("Intro", SceneManager.activeScene);
        Assert.Equal(1, PlayerPrefs.GetInt("start new game?"));
        Assert.Equal(1, PlayerPrefs.GetInt("first time using ignition button"));
        Assert.Equal(1, PlayerPrefs.GetInt("first time using nav transit"));
        // GetInt reads 0 both for a key saved as 0 and for one never set, so this holds either
        // way.
        Assert.Equal(0, PlayerPrefs.GetInt("shoveling enabled"));

        game = new Game(prefs);
        Assert.True(Find<MainMenuScript>().continueButton.activeSelf);
        // Continue goes straight to StoryMode, skipping the intro, and clears the new-game flag
        // that the first run wrote.
        Do("call MainMenuScript.ContinueGameScene");
        Assert.Equal("StoryMode", SceneManager.activeScene);
        Assert.Equal(0, PlayerPrefs.GetInt("start new game?"));
    }

    [Fact]
    public void TheEndOfTheIntroVideoLoadsStoryMode()
    {
        // The intro ends between 2.9 and 3.1 seconds of game time. The scene switch follows at the
        // end of that frame, because LoadScene only sets pending. This is why StartStory waits
        // 3.1.
        Do("call MainMenuScript.StartGameScene", "wait 2.9");
        Assert.Equal("Intro", SceneManager.activeScene);
        Do("wait 0.2");
        Assert.Equal("StoryMode", SceneManager.activeScene);
    }

    [Fact]
    public void OptionsSaveTheirDefaultsThenTheSlidersValuesForTheNextStart()
    {
        StartStory();
        // The defaults are written on the first StoryMode start, and the camera already uses the
        // saved field of view.
        Assert.Equal(100f, PlayerPrefs.GetFloat("mouse sensitivity"));
        Assert.Equal(75f, PlayerPrefs.GetFloat("field of view"));
        Assert.Equal(75f, Find<Camera>().fieldOfView);

        Do("slide fieldOfViewSlider 90", "slide sensitivitySlider 250");
        Assert.Equal(90f, Find<Camera>().fieldOfView);
        Assert.Equal(250f, Find<MouseLook>().mouseSensitivity);
        // Moving a slider changes the live value and writes the pref at once, with no separate
        // save step.
        Assert.Equal(90f, PlayerPrefs.GetFloat("field of view"));

        game = new Game(prefs);
        // Continue loads StoryMode, and the short wait lets one frame run in it before the
        // restored values are checked.
        Do("call MainMenuScript.ContinueGameScene", "wait 0.02");
        Assert.Equal(90f, Find<Camera>().fieldOfView);
        Assert.Equal(90f, Find<Options>().fieldOfViewSlider.value);
        Assert.Equal(250f, Find<MouseLook>().mouseSensitivity);
    }

    [Fact]
    public void MovementKeysWalkAndTheMouseTurnsTheBodyAndTiltsTheCameraUpTo90Degrees()
    {
        StartStory();
        Transform body = Find<PlayerMovement>().transform;
        Do("move 0 1 1");
        Assert.InRange(body.position.z, 11.5f, 12.5f);
        // CharacterController.Move clamps the body at the floor, y = 0.
        Assert.Equal(0f, body.position.y);

        Do("mouse 10 0");
        // Horizontal mouse input turns the whole body, so the next walk follows the new heading
        // and x grows.
        Assert.Equal(20f, body.localRotation.eulerAngles.y, 3);
        Do("move 0 1 0.5");
        Assert.True(body.position.x > 1f);

        Do("mouse 0 -20");
        // Vertical input only tilts the camera. An input of -20 gives a pitch of 40 degrees, and a
        // further -100 would pass 90, so it is held there.
        Assert.Equal(40f, Find<MouseLook>().transform.localRotation.eulerAngles.x, 3);
        Do("mouse 0 -100");
        Assert.Equal(90f, Find<MouseLook>().transform.localRotation.eulerAngles.x);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void EscapePausesAndResumesAndBackToMenuUndoesThePause()
    {
        StartStory();
        gameManagerScript gameManager = Find<gameManagerScript>();
        // A key counts for one frame only, so each escape toggles the pause once.
        Do("key escape");
        Assert.True(gameManager.gameIsPaused);
        Assert.True(gameManager.pauseMenuUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);

        Do("key escape");
        Assert.False(gameManager.gameIsPaused);
        Assert.False(gameManager.pauseMenuUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);

        // Time.timeScale is static and survives the scene change, so going back to the menu while
        // paused has to undo the pause itself.
        Do("key escape", "call QuitButtonScript.GoBackToMenu");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(gameManager.gameIsPaused);
        Assert.Equal("MainMenu", SceneManager.activeScene);
    }

    [Fact]
    public void QuitInTheMenuEndsTheRun()
    {
        // Application.Quit only sets quitRequested. The host reads it, and Do returns false once
        // the run has ended.
        Assert.False(game.Do("call MainMenuScript.QuitTheGame"));
    }
}
