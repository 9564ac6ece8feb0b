using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh run of the start with empty prefs; what the player hears and the console shows is kept
/// in heard.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    protected readonly StringWriter heard = new StringWriter();
    protected Game game;

    protected Play()
    {
        EngineHost.output = heard;
        game = new Game(prefs);
    }

    /// <summary>Commands as the player types them.</summary>
    protected void Do(params string[] commands)
    {
        foreach (string command in commands) game.Do(command);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>Waits up to a minute of game time for a condition.</summary>
    protected void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 3000 && !condition(); i++) Do("wait 0.02");
        Assert.True(condition());
    }

    /// <summary>New Game, through the intro to StoryMode.</summary>
    protected void StartStory()
    {
        Do("call MainMenuScript.StartGameScene", "wait 3.1");
        Assert.Equal("StoryMode", UnityEngine.SceneManagement.SceneManager.activeScene);
    }

    /// <summary>The headset grabbed, which opens the coffee machine.</summary>
    protected void GrabHeadset()
    {
        Do("look headset trig", "click", "wait 0.02");
    }

    /// <summary>A filter and a coffee in their drawers and the water tank filled.</summary>
    protected void StockMachine()
    {
        Do("look filterdrawer_handle_trig", "click", "wait 0.5", "look filter_pile", "click", "look filterdrawer_trig", "click",
            "look filterdrawer_handle_trig", "click", "wait 0.5");
        Do("look coffeedrawer_handle_trig", "click", "wait 0.5", "look coffee_pile", "click", "look coffeedrawer_trig", "click",
            "look coffeedrawer_handle_trig", "click", "wait 0.5");
        Do("look pipehandle_trig", "click", "wait 20", "click", "wait 1.5");
    }

    /// <summary>A cup brewed and drunk.</summary>
    protected void BrewAndDrink()
    {
        GrabHeadset();
        StockMachine();
        Do("look machinebutton_water", "click", "look machinebutton_coffee", "click", "look machinebutton_filter", "click");
        Do("look shelf_trig", "click", "look cupmachine_trig", "click", "look machinebutton_brew", "click", "wait 4.6");
        Do("look cupmachine_trig", "click", "look drink_trig", "look none");
    }

    /// <summary>Fuel at 100 and the ignition pressed, through the spin-up into stage 1.</summary>
    protected void Ignite()
    {
        GrabHeadset();
        Find<DifficultyManager>().Fuel_FuelValue = 100;
        Do("look big red button", "click", "wait 8.4");
    }

    /// <summary>The switchboard as stage 1 leaves it: nav and transit on, the first codes rolled and shown.</summary>
    protected void WakeSwitchboard()
    {
        Find<gameManagerScript>().navTransitEnabled = true;
        Find<SwitchBoardEngage>().SwitchBoardHasTurnedOn = true;
        Do("wait 4.1");
    }

    protected void DialKeypad(params string[] digits)
    {
        foreach (string digit in digits) Do("look keypad" + digit, "click");
        Do("wait 0.02");
    }

    /// <summary>Keypad, levers (unless left) and nav channel set to the codes on screen.</summary>
    protected void SolveSwitchboard(bool setLevers = true)
    {
        KeyPad keyPad = Find<KeyPad>();
        DialKeypad(keyPad.slotActive1CorrectCodeInterface.text, keyPad.slotActive2CorrectCodeInterface.text,
            keyPad.slotActive3CorrectCodeInterface.text, keyPad.slotActive4CorrectCodeInterface.text, "#");
        BinarySwitches levers = Find<BinarySwitches>();
        TMPro.TMP_Text[] digits = { levers.BinaryDigit1text, levers.BinaryDigit2text, levers.BinaryDigit3text, levers.BinaryDigit4text, levers.BinaryDigit5text };
        if (setLevers) for (int i = 0; i < 5; i++) Do("look switch" + (i + 1) + "_trig", digits[i].text == "1" ? "scroll 1" : "scroll -1");
        Do("look navbutton_" + Find<NavSensor>().navButtonChannelText.text.ToLower(), "click", "look keycard_trig", "click", "look none", "wait 0.5");
    }

    public void Dispose()
    {
        File.Delete(prefs);
        EngineHost.output = Console.Out;
    }
}
