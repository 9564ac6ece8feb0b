/*
 * Plays whole runs of the ship: sound variance, the difficulty rolls, the meters during a stage,
 * ignition and the checkpoint it saves, the four stages to the outro, and the order in which
 * stations open. Console output gathered in heard stands in for what the player hears, with played
 * sounds appearing as lines such as "sound: gulp". Tests often change DifficultyManager fields
 * first, to shorten stages, freeze a meter or force a loss. They then check saved prefs and the
 * live objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Sounds, difficulty, the survival meters, ignition, the stages and the checkpoint.</summary>
public class ShipTests : Play
{
    [Fact]
    public void AudioManagerPlaysANamedSoundWithinItsVarianceAndOnlyWarnsOfAnUnknownOne()
    {
        StartStory();
        // The settings are changed on the live entry, so every Play call below uses them.
        Sound gulp = AudioManager.instance.sounds.First(s => s.name == "gulp");
        gulp.volumeVariance = 0.2f;
        gulp.pitch = 2f;
        gulp.pitchVariance = 0.5f;
        // Twenty plays sample the random variance, and every draw has to fall inside the asserted
        // bounds.
        for (int i = 0; i < 20; i++)
        {
            AudioManager.instance.Play("gulp");
            Assert.InRange(gulp.source.volume, 0.9f, 1.1f);
            Assert.InRange(gulp.source.pitch, 1.5f, 2.5f);
        }
        Assert.Contains("sound: gulp", heard.ToString());

        // An unknown name only logs a warning, and Debug.LogWarning adds the "warning: " prefix
        // seen in the assertion. Nothing is thrown.
        AudioManager.instance.Play("trumpet");
        Assert.Contains("warning: Sound: trumpet not found!", heard.ToString());
    }

    [Fact]
    public void DifficultyRollsItsTrueValuesWithinTheirRanges()
    {
        StartStory();
        DifficultyManager d = Find<DifficultyManager>();
        Assert.InRange(d.SwitchBoard_TimeBeforeNext_FirstFrameTrue, d.SwitchBoard_TimeBeforeNext_FirstFrame1, d.SwitchBoard_TimeBeforeNext_FirstFrame2);
        Assert.InRange(d.SwitchBoard_TimeBeforeNext_DuringGameTrue, d.SwitchBoard_TimeBeforeNext_DuringGame1, d.SwitchBoard_TimeBeforeNext_DuringGame2);
        Assert.InRange(d.CoalGrabber_TimeBeforeBlip_FirstFrameTrue, d.CoalGrabber_TimeBeforeBlip_FirstFrame1, d.CoalGrabber_TimeBeforeBlip_FirstFrame2);
        Assert.InRange(d.CoalGrabber_TimeBeforeBlip_DuringGameTrue, d.CoalGrabber_TimeBeforeBlip_DuringGame1, d.CoalGrabber_TimeBeforeBlip_DuringGame2);
        Assert.InRange(d.CoalGrabber_WaitBeforeYouHaveToFireTrue, d.CoalGrabber_WaitBeforeYouHaveToFire1, d.CoalGrabber_WaitBeforeYouHaveToFire2);
        // For the shovel the upper bound is excluded. The rolled durability runs from
        // ShovelDurability1 to one below ShovelDurability2, while the other ranges include both
        // ends.
        Assert.InRange(d.ShovelDurabilityTrue, d.ShovelDurability1, d.ShovelDurability2 - 1);
    }

    [Fact]
    public void DuringAStageTheMetersGoDownLowFuelSoundsTheAlarmAndNoEnergyEndsTheGame()
    {
        StartStory();
        Ignite();
        Energy energy = Find<Energy>();
        Assert.Equal("59", energy.TimeLeftText.text);
        // After ten more seconds the time-left readout has gone from 59 to 49. Fuel is not yet low
        // enough for the furnace warning.
        Do("wait 10");
        Assert.Equal("49", energy.TimeLeftText.text);
        Assert.Equal("95", energy.EnergyTextObject.text);
        Assert.Equal("87", energy.FuelTextObject.text);
        Assert.Equal("990", energy.DistanceLeftText.text);
        Assert.DoesNotContain("sound: furnaceWarning", heard.ToString());

        // After a further 44 seconds the furnace alarm has started, and it plays as a looping
        // sound.
        Do("wait 44");
        Assert.Contains("sound: furnaceWarning (loop)", heard.ToString());

        // Energy below zero during stage 1 is a loss. The death flag is saved and the scene is
        // rebuilt, so Find returns a different Energy.
        Find<DifficultyManager>().Energy_EnergyValue = -1;
        Do("wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt("player died during stage 1"));
        Assert.NotSame(energy, Find<Energy>());
    }

    [Fact]
    public void BeforeIgnitionNoEnergyEndsNothing()
    {
        StartStory();
        Energy energy = Find<Energy>();
        // Before ignition the same negative energy is ignored: the scene keeps its objects and no
        // death flag is written.
        Find<DifficultyManager>().Energy_EnergyValue = -1;
        Do("wait 0.1");
        Assert.Same(energy, Find<Energy>());
        Assert.Equal(0, PlayerPrefs.GetInt("player died during stage 1"));
    }

    [Fact]
    public void IgnitionWithFuelUnder100OnlyClicks()
    {
        StartStory();
        GrabHeadset();
        // Ignite sets fuel to 100 before pressing; without that, the press plays only a button
        // sound. Nothing starts and no "fuel level" checkpoint is written.
        Do("look big red button", "click", "wait 9");
        Assert.False(Find<MissionControlPanel>().playerHasStartedUpEngine);
        Assert.False(Find<gameManagerScript>().playerHasAgreedToStartGame);
        Assert.Contains("sound: coffee machine button", heard.ToString());
        Assert.False(PlayerPrefs.HasKey("fuel level"));
    }

    [Fact]
    public void IgnitionSavesTheCheckpointAndTheStagesFollowToTheOutro()
    {
        StartStory();
        DifficultyManager d = Find<DifficultyManager>();
        // Five-second stages, frozen energy and fuel, and a first switchboard delay of 1000 let
        // the run reach the outro without a loss.
        d.FirstStageSurvivalTime = d.SecondStageSurvivalTime = d.ThirdStageSurvivalTime = d.FourthStageSurvivalTime = 5;
        d.Energy_EnergyIncrement = d.Fuel_FuelIncrement = 0;
        d.SwitchBoard_TimeBeforeNext_FirstFrameTrue = 1000;
        Ignite();
        MissionControlPanel mission = Find<MissionControlPanel>();
        // Ignition is the checkpoint. It saves a fuel level of 100 and clears the first-use flag
        // of the ignition button.
        Assert.Equal(100f, PlayerPrefs.GetFloat("fuel level"));
        Assert.True(Find<gameManagerScript>().playerHasAgreedToStartGame);
        Assert.Equal(0, PlayerPrefs.GetInt("first time using ignition button"));

        Do("wait 41.1");
        Assert.True(mission.playerHasFinished_stage1);
        Assert.Equal("Operate the NAV & TRANSIT computer", mission.hintMainText.text);
        // Between stages 1 and 2 the switchboard must be solved, and the hint changes once the
        // codes, levers and nav channel match.
        SolveSwitchboard();
        Assert.Equal("Get ready for departure!", mission.hintMainText.text);

        Do("look big red button", "click", "wait 8.4");
        Assert.Equal("good luck!", mission.hintLowerText.text);
        Do("wait 25");
        Assert.True(mission.playerHasFinished_stage2);
        Assert.Equal("A 20,000 gigaton surprise", mission.hintMainText.text);

        // The bare clicks here and below have no look of their own. Physics.target is a static
        // field still set to the ignition button, so the same button starts stages 3 and 4.
        Do("click", "wait 64.4");
        Assert.True(mission.playerHasFinished_stage3);
        Assert.Equal("Save humanity", mission.hintMainText.text);

        Do("click", "wait 8.4");
        Assert.Equal("Thank you for your service", mission.hintMainText.text);
        Do("wait 5");
        Assert.Equal("Outro", SceneManager.activeScene);
    }

    [Fact]
    public void ALossRestartsAtTheCheckpointWithItsStateRestored()
    {
        // The stations are stocked and the switchboard woken before ignition, so the checkpoint
        // has more than defaults to restore.
        StartStory();
        GrabHeadset();
        StockMachine();
        WakeSwitchboard();
        Ignite();
        Do("wait 5");
        Find<DifficultyManager>().Fuel_FuelValue = -1;
        // Two frames are needed. The loss is seen in one, and the reload it triggers completes
        // only at the end of a frame, since LoadScene just sets pending.
        Do("wait 0.02", "wait 0.02");

        Assert.Equal("StoryMode", SceneManager.activeScene);
        DifficultyManager d = Find<DifficultyManager>();
        DrawerInteraction drawers = Find<DrawerInteraction>();
        MissionControlPanel mission = Find<MissionControlPanel>();
        // Each value comes back as it stood at ignition, not as stage 1 left it, and stage 1 is
        // not marked finished.
        Assert.Equal(100f, d.Fuel_FuelValue);
        Assert.Equal(100f, Find<CofffeeMachineInteraction>().WaterValue);
        Assert.Equal(1, drawers.numberOfCoffeeDeposited);
        Assert.Equal(3, drawers.numberOfFiltersDeposited_truevalue);
        Assert.True(mission.headsetHasBeenGrabbed);
        Assert.False(mission.playerHasFinished_stage1);
        Assert.True(Find<gameManagerScript>().coffeeMachineEnabled);
        Assert.Equal("Get ready for departure!", mission.hintMainText.text);
        // The switchboard codes are rolled again after the same 4.1 seconds that WakeSwitchboard
        // waits.
        Do("wait 4.1");
        Assert.NotEqual("", Find<KeyPad>().slotActive1CorrectCodeInterface.text);

        Do("look big red button", "click", "wait 8.4");
        Assert.True(Find<gameManagerScript>().playerHasAgreedToStartGame);
        Assert.Equal("59", Find<Energy>().TimeLeftText.text);
        // A restart on the same prefs finds the saved run and offers Continue.
        game = new Game(prefs);
        Assert.True(Find<MainMenuScript>().continueButton.activeSelf);
    }

    [Fact]
    public void StationsOpenInTurnWithTheHeadsetTheFirstCupAndTheFirstLoadOfCoal()
    {
        StartStory();
        gameManagerScript gameManager = Find<gameManagerScript>();
        // The headset has not been grabbed yet, so the coffee machine is still closed and the pipe
        // handle does nothing.
        Do("look pipehandle_trig", "click", "wait 0.5");
        Assert.False(Find<CofffeeMachineInteraction>().isWaterFlowing);

        // One cup drunk opens shoveling and the rack, but the coal grabber waits for the first
        // load of coal.
        BrewAndDrink();
        Assert.True(gameManager.coffeeMachineEnabled);
        Assert.True(gameManager.shovelingEnabled);
        Assert.True(gameManager.rackEnabled);
        Assert.False(gameManager.coalGrabbedEnabled);

        // Shovel work uses right clicks: take the shovel from the rack, scoop from the pile, empty
        // into the oven.
        Do("look shovelrack_trig", "rclick", "look coal_pile", "rclick", "look coal_pile_oven", "rclick", "wait 0.02");
        Assert.True(gameManager.startPlayerHasShoveled);
        Assert.True(gameManager.coalGrabbedEnabled);
    }
}
