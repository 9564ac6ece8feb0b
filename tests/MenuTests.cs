using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void NewGameWritesItsFlagsAndContinueComesBackOnTheNextStart()
    {
        MainMenuScript menu = Find<MainMenuScript>();
        Assert.False(menu.continueButton.activeSelf);

        Do("call MainMenuScript.StartGameScene");
        Assert.Equal("Intro", SceneManager.activeScene);
        Assert.Equal(1, PlayerPrefs.GetInt("start new game?"));
        Assert.Equal(1, PlayerPrefs.GetInt("first time using ignition button"));
        Assert.Equal(0, PlayerPrefs.GetInt("shoveling enabled"));

        game = new Game(prefs);
        Assert.True(Find<MainMenuScript>().continueButton.activeSelf);
        Do("call MainMenuScript.ContinueGameScene");
        Assert.Equal("StoryMode", SceneManager.activeScene);
        Assert.Equal(0, PlayerPrefs.GetInt("start new game?"));
    }
}
