/*
 * Builds a named scene's objects and scripts in a fixed order: each object is created inactive,
 * scripts are added without waking, Wire fills their empty engine-typed fields, and tuning values
 * are set. Only then does SetActive run each script's Awake, and the next EngineHost.RunFrame runs
 * Start. Game calls Build for MainMenu and registers it as SceneManager.sceneBuilder. Wire sees
 * only the parts passed in one call, so scripts wired together can reference each other, and
 * Placeholder supplies whatever those parts don't hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Builds each scene from the game's real classes and wires them as their Inspector would: a field
/// of one of the game's classes gets the scene's one instance, a field of an engine type a blank
/// placeholder named after the field, shared by every script that names it.
/// </summary>
public static class Scenes
{
    /// <summary>Every name the scripts hand to AudioManager.Play; each gets a blank clip.</summary>
    static readonly string[] soundNames =
    {
        "ammo pickup", "binary good job", "broken shovel", "coffee done", "coffee drawer close",
        "coffee drawer open", "coffee machine button", "correct channel", "cup deposit", "cup grab",
        "deposit coffee", "deposit filter", "filter drawer close", "filter drawer open", "grab shovel",
        "gulp", "keycard swipe", "keypad cancel", "keypad correct", "keypad sound", "keypad wrong",
        "lever down", "lever up", "machine sound", "new objective", "pipe close", "pipe open",
        "put in coal", "take coal", "take coffee", "take filter", "thruster shut down whine", "wrong channel",
    };

    public static void Build(string sceneName)
    {
        // The line is written for any name; a name matching none of the three builds nothing.
        EngineHost.output.WriteLine("scene: " + sceneName);
        if (sceneName == "MainMenu") BuildMainMenu();
        if (sceneName == "Intro") BuildIntro();
        if (sceneName == "StoryMode") BuildStoryMode();
    }

    static void BuildMainMenu()
    {
        // Inactive first, so adding MainMenuScript doesn't run its Awake before Wire has filled
        // its fields.
        GameObject menu = Inactive("MainMenu");
        Wire(menu.AddComponent<MainMenuScript>());
        menu.SetActive(true);
    }

    static void BuildIntro()
    {
        GameObject intro = Inactive("Intro");
        StartGameScript startGame = intro.AddComponent<StartGameScript>();
        Wire(startGame);
        // VideoPlayer only exists once Wire has filled it; the clip goes in before SetActive, so
        // it is in place when StartGameScript wakes.
        startGame.VideoPlayer.clip = new VideoClip { name = "intro", length = 3 };
        intro.SetActive(true);
    }

    static void BuildStoryMode()
    {
        GameObject body = Inactive("playerBody");
        CharacterController controller = body.AddComponent<CharacterController>();
        PlayerMovement movement = body.AddComponent<PlayerMovement>();
        // Set before Wire, which skips fields that already hold a value, so groundCheck is the
        // body itself rather than a placeholder.
        movement.groundCheck = body.transform;

        GameObject head = Inactive("PlayerCamera");
        Camera camera = head.AddComponent<Camera>();
        MouseLook mouseLook = head.AddComponent<MouseLook>();
        // Set before Wire so it names the body object, whose position and rotation Show prints for
        // the player.
        mouseLook.playerBody = body.transform;

        GameObject audio = Inactive("AudioManager");
        AudioManager audioManager = audio.AddComponent<AudioManager>();
        // Each name gets a Sound whose clip carries that name, which AudioSource.Play writes out
        // when it plays that clip.
        audioManager.sounds = soundNames.Select(n => new Sound { name = n, clip = new AudioClip { name = n } }).ToArray();

        GameObject ship = Inactive("Ship");
        // Every station script sits on the one Ship object, so a GetComponent from any of them
        // finds the others.
        DifficultyManager difficulty = ship.AddComponent<DifficultyManager>();
        gameManagerScript gameManager = ship.AddComponent<gameManagerScript>();
        Energy energy = ship.AddComponent<Energy>();
        MissionControlPanel missionControl = ship.AddComponent<MissionControlPanel>();
        SwitchBoardEngage switchBoard = ship.AddComponent<SwitchBoardEngage>();
        KeyPad keyPad = ship.AddComponent<KeyPad>();
        WhatButtonIsPressed keys = ship.AddComponent<WhatButtonIsPressed>();
        BinarySwitches binarySwitches = ship.AddComponent<BinarySwitches>();
        NavSensor navSensor = ship.AddComponent<NavSensor>();
        DrawerInteraction drawers = ship.AddComponent<DrawerInteraction>();
        CofffeeMachineInteraction coffeeMachine = ship.AddComponent<CofffeeMachineInteraction>();
        CoffeeCupScript cup = ship.AddComponent<CoffeeCupScript>();
        NewCoalGrabber coalGrabber = ship.AddComponent<NewCoalGrabber>();
        shoveling shovel = ship.AddComponent<shoveling>();
        PlayerDataHolder playerData = ship.AddComponent<PlayerDataHolder>();
        Options options = ship.AddComponent<Options>();
        QuitButtonScript quitButton = ship.AddComponent<QuitButtonScript>();
        coalgrabber reactionTest = ship.AddComponent<coalgrabber>();
        ButtonPress buttons = ship.AddComponent<ButtonPress>();

        // Wired in one call so references between them resolve:
        // gameManagerScript.missionControlScript gets missionControl and playerDataHolderScript
        // gets playerData, since each field takes the first part of its type. Engine-typed fields
        // with no matching part become placeholders shared only within this call.
        Wire(camera, controller, movement, mouseLook, audioManager, difficulty, gameManager, energy, missionControl,
            switchBoard, keyPad, keys, binarySwitches, navSensor, drawers, coffeeMachine, cup, coalGrabber, shovel,
            playerData, options, quitButton, reactionTest, buttons);
        // The placeholder starts active; hiding it matches the unpaused state that
        // SetPaused(false) would leave.
        gameManager.pauseMenuUI.SetActive(false);

        // Tuning: about a minute a stage, and fuel that must be shovelled up to 100 before the
        // first ignition, with more coal than the first pile holds.
        difficulty.FirstStageSurvivalTime = 60;
        difficulty.SecondStageSurvivalTime = 90;
        difficulty.ThirdStageSurvivalTime = 90;
        difficulty.FourthStageSurvivalTime = 30;
        difficulty.SwitchBoard_TimeBeforeNext_FirstFrame1 = 5;
        difficulty.SwitchBoard_TimeBeforeNext_FirstFrame2 = 10;
        difficulty.SwitchBoard_TimeBeforeNext_DuringGame1 = 20;
        difficulty.SwitchBoard_TimeBeforeNext_DuringGame2 = 30;
        difficulty.SwitchBoard_TimeToSolveProblem = 30;
        difficulty.CoalGrabber_TimeBeforeBlip_FirstFrame1 = 2;
        difficulty.CoalGrabber_TimeBeforeBlip_FirstFrame2 = 5;
        difficulty.CoalGrabber_TimeBeforeBlip_DuringGame1 = 5;
        difficulty.CoalGrabber_TimeBeforeBlip_DuringGame2 = 10;
        difficulty.CoalGrabber_TimeToMoveThere = 4;
        difficulty.CoalGrabber_WaitBeforeYouHaveToFire1 = 1;
        difficulty.CoalGrabber_WaitBeforeYouHaveToFire2 = 3;
        difficulty.CoalGrabber_WaitUntilNextBlip = 10;
        difficulty.CoalGrabber_FinalReactionTime = 1.5f;
        difficulty.Energy_EnergyValue = 100;
        difficulty.Energy_EnergyIncrement = 1;
        difficulty.Energy_TimeBeforeIncrement = 2;
        difficulty.Energy_ShovellingEnergy = 2;
        difficulty.CoffeeEnergyAmount = 25;
        difficulty.Fuel_FuelValue = 40;
        difficulty.Fuel_FuelIncrement = 1;
        difficulty.Fuel_TimeBeforeFuelIncrement = 0.75f;
        difficulty.Coal_CoalPileOutside = 180;
        difficulty.Coal_CoalPileOutsideNATIVE = 180;
        difficulty.Coal_AmountOfCoalThatGetsGrabbed = 30;
        difficulty.AmountOfFuelThatGetsShovelled = 10;
        difficulty.DelayBeforeFuelArrives = 5;
        difficulty.DistanceToTravel = 1000;
        difficulty.DistanceIncrement = 1;
        difficulty.DistanceTimeBeforeIncrement = 1;
        difficulty.ShovelDurability1 = 3;
        difficulty.ShovelDurability2 = 6;

        // Reach: everything within 3 units of the camera can be used.
        missionControl.RayCastDistance = 3;
        keys.RayCastDistance = 3;
        binarySwitches.RayCastDistance = 3;
        navSensor.RayCastDistance = 3;
        drawers.RayCastDistance = 3;
        drawers.RayCastDistance_depositing = 3;
        drawers.RayCastDistance_drawer = 3;
        coffeeMachine.RayCastDistance = 3;
        cup.RayCastDistance = 3;
        coalGrabber.RayCastDistance = 3;
        buttons.RayCastDistance = 3;
        shovel.shovelingDistance = 3;

        coffeeMachine.WaterIncrement = 5;
        coffeeMachine.WaterIncrementTime = 1;
        missionControl.playerIsAllowedToGrabHeadset = true;

        // Activation order sets Awake order: body, head, audio, then ship, and within each object
        // its scripts in the order they were added; Start follows on the next frame in
        // EngineHost.objects order.
        foreach (GameObject o in new[] { body, head, audio, ship }) o.SetActive(true);
    }

    static GameObject Inactive(string name)
    {
        // The constructor adds a Transform and registers the object while it is still active; a
        // Transform is not a MonoBehaviour, so nothing wakes then.
        GameObject o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    static void Wire(params Component[] parts)
    {
        Dictionary<(string, Type), object> placeholders = new Dictionary<(string, Type), object>();
        foreach (Component part in parts)
            foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Fields already set, and fields of non-engine types such as numbers, strings or
                // Sound arrays, are left alone.
                if (field.GetValue(part) != null || !typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)) continue;
                // The first part that is an instance of the field's type wins, so in StoryMode a
                // field typed as Component would get camera, the first part passed.
                object value = parts.FirstOrDefault(field.FieldType.IsInstanceOfType);
                // Otherwise the placeholder made earlier in this call for the same field name and
                // type is reused; the same name with a different type gets its own.
                if (value == null && !placeholders.TryGetValue((field.Name, field.FieldType), out value))
                    placeholders[(field.Name, field.FieldType)] = value = Placeholder(field.Name, field.FieldType);
                field.SetValue(part, value);
            }
    }

    static object Placeholder(string name, Type type)
    {
        // A GameObject placeholder carries a MeshRenderer, so GetComponent<MeshRenderer>() on it
        // returns one.
        if (type == typeof(GameObject))
        {
            GameObject o = new GameObject(name);
            o.AddComponent<MeshRenderer>();
            return o;
        }
        if (type == typeof(Transform)) return new GameObject(name).transform;
        // Made on a new, active object: a MonoBehaviour type wakes at once, and an AudioSource
        // with no clip plays under the field's name, so sourceShutDownThruster writes "sound:
        // sourceShutDownThruster".
        if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).AddComponent(type);
        // Asset types such as AudioClip or Material are made with their parameterless constructor
        // and named after the field.
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
