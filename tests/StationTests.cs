/*
 * Works each station by looking at named triggers and clicking. It then checks both the game-side
 * counts and what is shown, such as enabled renderers, panel text and light materials. Most tests
 * grab the headset first, since that opens the coffee machine. Others switch a station on through
 * gameManagerScript or set DifficultyManager values to reach an edge case quickly. Filters are
 * counted in units, three to a filter, and coffee in packs. A brew uses one filter unit, one pack
 * and ten units of water, and drinking the cup turns it into energy.
 */
using UnityEngine;
using Xunit;

/// <summary>Drawers, coffee machine, cup, shovel and coal grabbers.</summary>
public class StationTests : Play
{
    [Fact]
    public void DrawersOpenAndCloseAndTakeFiltersAndCoffee()
    {
        StartStory();
        GrabHeadset();
        DrawerInteraction drawers = Find<DrawerInteraction>();
        // Clicking the handle toggles the drawer. A filter taken from the pile shows in the hand
        // until it is dropped into the drawer.
        Do("look filterdrawer_handle_trig", "click");
        Assert.True(drawers.isFilterDrawerOpened);
        Do("look filter_pile", "click");
        Assert.True(drawers.showFilterInHand.enabled);
        Do("look filterdrawer_trig", "click", "wait 0.02");
        Assert.False(drawers.showFilterInHand.enabled);
        // One filter counts as three units but is shown as a single filter in the drawer.
        Assert.Equal(3, drawers.numberOfFiltersDeposited_truevalue);
        Assert.True(drawers.filter1.enabled);
        // The machine's filter readout only updates once the drawer is shut: 0 while it is open, 1
        // after.
        Assert.Equal("0", Find<CofffeeMachineInteraction>().filterValueObject.text);
        Do("wait 0.5", "look filterdrawer_handle_trig", "click");
        Assert.False(drawers.isFilterDrawerOpened);
        Assert.Equal("1", Find<CofffeeMachineInteraction>().filterValueObject.text);

        // A deposit goes in without the drawer handle being opened first.
        Do("look coffee_pile", "click", "look coffeedrawer_trig", "click", "wait 0.02");
        Assert.Equal(1, drawers.numberOfCoffeeDeposited);
        Assert.True(drawers.coffee1.enabled);
        Assert.False(drawers.coffee2.enabled);
    }

    [Fact]
    public void DepositsStopAt12FilterUnitsAnd3Coffees()
    {
        StartStory();
        GrabHeadset();
        DrawerInteraction drawers = Find<DrawerInteraction>();
        // Five filter deposits would make 15 units, but the count stops at 12, shown as four
        // filters.
        for (int i = 0; i < 5; i++) Do("look filter_pile", "click", "look filterdrawer_trig", "click");
        // Only three of the four coffee deposits go in, and the fourth pack stays in the hand.
        for (int i = 0; i < 4; i++) Do("look coffee_pile", "click", "look coffeedrawer_trig", "click");
        Do("wait 0.02");
        Assert.Equal(12, drawers.numberOfFiltersDeposited_truevalue);
        Assert.Equal(4, drawers.numberOfFiltersDeposited);
        Assert.True(drawers.filter4.enabled);
        Assert.Equal(3, drawers.numberOfCoffeeDeposited);
        Assert.True(drawers.coffee3.enabled);
        Assert.True(drawers.showCoffeeInHand.enabled);
    }

    [Fact]
    public void TheMachineFillsWaterAndBrewsWithTheThreeButtonsEngaged()
    {
        StartStory();
        GrabHeadset();
        CofffeeMachineInteraction machine = Find<CofffeeMachineInteraction>();
        // The pipe handle toggles the water flow. It is turned on, off after 1.5 seconds, on
        // again, and off after 4.5 seconds, and this leaves 25 in the tank.
        Do("look pipehandle_trig", "click", "wait 1.5", "click", "wait 0.3", "click", "wait 4.5", "click");
        Assert.Equal(25f, machine.WaterValue);
        StockMachine();
        // StockMachine tops the tank up to 100 from where it stood.
        Assert.Equal("100", machine.waterValueObject.text);
        // Each of the three buttons engages one supply. With all three on, the panel reads
        // CONTENTS ENGAGED and the lights use the same greenLight material instance.
        Do("look machinebutton_water", "click", "look machinebutton_coffee", "click", "look machinebutton_filter", "click", "wait 0.02");
        Assert.Equal("CONTENTS ENGAGED", machine.engageSystemsTextObject.text);
        Assert.Same(machine.greenLight, machine.WaterButtonLight.GetComponent<MeshRenderer>().material);

        Do("look machinebutton_brew", "click");
        Assert.True(machine.CoffeeIsBrewing);
        // A brew finishes within 4.6 seconds. It takes water from 100 to 90, coffee from 1 to 0
        // and filter units from 3 to 2.
        Do("wait 4.6");
        Assert.False(machine.CoffeeIsBrewing);
        Assert.Equal(90f, machine.WaterValue);
        Assert.Equal(0, Find<DrawerInteraction>().numberOfCoffeeDeposited);
        Assert.Equal(2, Find<DrawerInteraction>().numberOfFiltersDeposited_truevalue);
        Assert.Contains("sound: coffee done", heard.ToString());
    }

    [Fact]
    public void ABrewWithoutEnoughWaterOrFiltersDoesNothing()
    {
        StartStory();
        GrabHeadset();
        CofffeeMachineInteraction machine = Find<CofffeeMachineInteraction>();
        // The tank was never filled, so this brew is refused for lack of water.
        Do("look filter_pile", "click", "look filterdrawer_trig", "click", "look coffee_pile", "click", "look coffeedrawer_trig", "click");
        Do("look machinebutton_water", "click", "look machinebutton_coffee", "click", "look machinebutton_filter", "click");
        Do("look machinebutton_brew", "click");
        Assert.False(machine.CoffeeIsBrewing);

        // The second try has a full tank but only two filter units, which the test expects to be
        // too few. The bare click reaches the brew button again, since it is still the look
        // target.
        machine.WaterValue = 100;
        Find<DrawerInteraction>().numberOfFiltersDeposited_truevalue = 2;
        Do("click");
        Assert.False(machine.CoffeeIsBrewing);
    }

    [Fact]
    public void ACupBrewedFullAndDrunkGivesEnergy()
    {
        StartStory();
        // Energy is set to 50 so the gain shows: one full cup drunk brings it to 75.
        Find<DifficultyManager>().Energy_EnergyValue = 50;
        CoffeeCupScript cup = Find<CoffeeCupScript>();
        // BrewAndDrink drinks by looking at the drink trigger and then away, with no click.
        BrewAndDrink();
        Assert.Equal(75f, Find<DifficultyManager>().Energy_EnergyValue);
        Assert.Equal(1, Find<gameManagerScript>().playerHasDrankCoffee);
        Assert.True(cup.playerIsHoldingCup);
        // After drinking, the cup stays in the hand but shows no contents.
        Assert.False(cup.showCoffeeContents.enabled);
        Assert.Contains("sound: gulp", heard.ToString());
    }

    [Fact]
    public void TheShovelTakesCoalFromThePileIntoTheFurnace()
    {
        StartStory();
        // Shoveling is switched on directly, so the test does not need a first cup.
        Find<gameManagerScript>().shovelingEnabled = true;
        DifficultyManager d = Find<DifficultyManager>();
        Do("look shovelrack_trig", "rclick", "look coal_pile", "rclick");
        // One scoop leaves 150 in the outside pile and costs energy, leaving 98.
        Assert.Equal(150f, d.Coal_CoalPileOutside);
        Assert.Equal(98f, d.Energy_EnergyValue);
        Assert.True(Find<shoveling>().coalInShovel.enabled);
        Do("look coal_pile_oven", "rclick");
        // Emptying the shovel into the oven brings fuel to 50 and counts one load.
        Assert.Equal(50f, d.Fuel_FuelValue);
        Assert.Equal(1, Find<gameManagerScript>().playerHasShoveledCoal);
    }

    [Fact]
    public void AShovelBreaksWhenItsDurabilityRunsOut()
    {
        StartStory();
        Find<gameManagerScript>().shovelingEnabled = true;
        DifficultyManager d = Find<DifficultyManager>();
        // With both durability bounds at 1, the shovel breaks on its first scoop and the coal in
        // it is lost.
        d.ShovelDurability1 = d.ShovelDurability2 = 1;
        Do("look shovelrack_trig", "rclick", "look coal_pile", "rclick", "wait 0.02");
        shoveling shovel = Find<shoveling>();
        Assert.False(shovel.playerHasWorkingShovel);
        Assert.False(shovel.coalInShovel.enabled);
        Assert.Contains("sound: broken shovel", heard.ToString());
        Do("look coal_pile_oven", "rclick");
        // Fuel stays at 40, ten below the 50 that a delivered load gives in the previous test.
        Assert.Equal(40f, d.Fuel_FuelValue);
    }

    [Fact]
    public void TheCoalGrabberArmsAndAShotInTheReactionWindowDeliversCoal()
    {
        StartStory();
        Find<gameManagerScript>().coalGrabbedEnabled = true;
        DifficultyManager d = Find<DifficultyManager>();
        // A pile of 30 makes the grabber's delivery easy to see.
        d.Coal_CoalPileOutside = 30;
        NewCoalGrabber grabber = Find<NewCoalGrabber>();
        // Ammo goes from the pile into the grabber, then the lever arms it. Arming completes
        // between 2.9 and 3.1 seconds.
        Do("look coal grabber ammo pile", "click", "look coal grabber ammo inside", "click", "look coal grabber lever", "click", "wait 2.9");
        Assert.False(grabber.CoalGrabberIsReadyToFire);
        Do("wait 0.2");
        Assert.Equal("CAUTION!!! GRABBER IS ARMED", grabber.textArmed.text);

        // The reaction window opens at a rolled time, so the test polls for it instead of waiting
        // a fixed time.
        WaitFor(() => grabber.PlayerMustNowReact);
        Assert.Equal("COAL IN PROXIMITY!", grabber.textWaitingForSignal.text);
        Do("look coal grabber fire button", "click", "wait 5.1");
        // A shot inside the window delivers 150 coal within 5.1 seconds, taking the pile from 30
        // to 180.
        Assert.Equal(180f, d.Coal_CoalPileOutside);
        Do("wait 7");
        // Seven seconds later the grabber has disarmed and the hint points at the next steps.
        Assert.Equal("shovel the rest of the coal & press the ignition button on the console.", grabber.hintLowerText.text);
        Assert.Equal("GRABBER IS UNARMED FIRE BUTTON COLD", grabber.textUnarmed.text);
    }

    [Fact]
    public void AGrabberShotOutsideTheWindowFailsAndDeliversNoCoal()
    {
        StartStory();
        Find<gameManagerScript>().coalGrabbedEnabled = true;
        DifficultyManager d = Find<DifficultyManager>();
        d.Coal_CoalPileOutside = 30;
        Do("look coal grabber ammo pile", "click", "look coal grabber ammo inside", "click", "look coal grabber lever", "click", "wait 3.1");
        // The test expects the window to be still shut right after arming, so the shot below comes
        // too early.
        Assert.False(Find<NewCoalGrabber>().PlayerMustNowReact);
        // An early shot fails. The failure sound plays, no coal comes, the first-use flag is
        // written and the fire button is locked.
        Do("look coal grabber fire button", "click", "look coal grabber lever", "click", "wait 6");
        Assert.Contains("sound: failure", heard.ToString());
        Assert.Equal(30f, d.Coal_CoalPileOutside);
        Assert.Equal(1, PlayerPrefs.GetInt("player first time coal grabber"));
        Assert.False(Find<NewCoalGrabber>().playerCanOperateButton);
    }

    [Fact]
    public void TheReactionButtonInTheWindowBringsCoalAndTheOtherReloads()
    {
        StartStory();
        // The reaction test in coalgrabber runs once the player has agreed to start, so that flag
        // is set directly.
        Find<gameManagerScript>().playerHasAgreedToStartGame = true;
        coalgrabber reaction = Find<coalgrabber>();
        ButtonPress buttons = Find<ButtonPress>();
        WaitFor(() => reaction.PlayerMustNowReact);
        Do("look button1", "click");
        Assert.Contains("you succeed in the reaction test", heard.ToString());
        // Coal arrives between 2.9 and 3.1 seconds after a success, and the outside pile's z scale
        // of 180 shows its new size.
        Do("wait 2.9");
        Assert.False(buttons.coalHasArrived);
        Do("wait 0.2");
        Assert.True(buttons.coalHasArrived);
        Assert.Equal(180f, buttons.coalpile_outside.transform.localScale.z);

        Do("look button2", "click");
        Assert.Contains("sound: buttonpress_reload", heard.ToString());
        // Button 2 reloads, and a press of button 1 straight after it does not count as a failure.
        Do("look button1", "click");
        Assert.DoesNotContain("FAIL", heard.ToString());
        // Five seconds on, a bare click, with button 1 still the look target, falls outside the
        // window and logs a failure.
        Do("wait 5", "click");
        Assert.Contains("you FAIL in the reaction test", heard.ToString());
    }
}
