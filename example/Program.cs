// The start: plays the Unity player's part for one game, from the splash screen to a defused bomb on
// level 3. It makes each scene's objects as the scene holds them (only the fields that its scripts
// use), runs frames on the stand-in engine, and stands in for the player's taps and dropped wires.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Host.Reset();
        Application.LoadLevel("Splash");
        Console.WriteLine("Scene: Splash");
        new GameObject("Splash").AddComponent<splash>();
        RunUntil("MainMenu");

        var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.soundOn = Obj("SoundOn");
        menu.soundOff = Obj("SoundOff");
        var play = Obj("Play").AddComponent<Button>();
        Host.Run(0.5f);
        Tap("Play", play, menu.Play);
        RunUntil("Selection");

        PlayerPrefs.SetInt("LevelLock3", 3);
        Console.WriteLine("Stored LevelLock3 = 3, the progress that finishing level two leaves.");
        var selection = new GameObject("Selection").AddComponent<SelectionManager>();
        selection.level2 = Level("Level2");
        selection.level3 = Level("Level3");
        selection.level4 = Level("Level4");
        selection.level2Lock = Obj("Level2Lock");
        selection.level3Lock = Obj("Level3Lock");
        selection.level4Lock = Obj("Level4Lock");
        selection.loading = Obj("Loading", false);
        Host.Run(0.5f);
        Tap("Level3", selection.level3.GetComponent<Button>(), selection.Level3);
        RunUntil("Helicopter");

        var pad = new GameObject("Pad").AddComponent<HC_Collision>();
        pad.helicopter = Obj("Helicopter");
        pad.helicopter.AddComponent<Animator>().enabled = false;
        pad.agent = Obj("Agent");
        pad.helicopter2 = Obj("Helicopter2", false);
        pad.cam1 = Obj("Cam1");
        pad.cam2 = Obj("Cam2", false);
        Host.Run(1f);
        Console.WriteLine("The agent reaches the pad.");
        Drop("agent", pad);
        RunUntil("Level3");

        var bomb = new GameObject("Bomb").AddComponent<GamePlayBomb3>();
        bomb.camera3 = Obj("Camera3");
        bomb.camera3.AddComponent<Animator>();
        bomb.Bomb1 = Obj("Bomb1");
        bomb.Bomb1.AddComponent<AudioSource>();
        bomb.ts = new GameObject("Countdown").AddComponent<TimeScript>();
        bomb.ts.TimeString = new GameObject("Time").AddComponent<Text>();
        bomb.ts.explosion = Obj("Explosion", false);
        bomb.ts.time = 60;
        bomb.startBtn = Obj("Defuse").AddComponent<Button>();
        bomb.truetext = Obj("TrueText", false);
        bomb.falsetext = Obj("FalseText");
        bomb.martixdifuse = Obj("Defused", false);
        bomb.bombdifused = Obj("DefusedSound").AddComponent<AudioSource>();
        (string field, string colour)[] wires = { ("yc", "yellow"), ("rc", "red"), ("blc", "blue"), ("bc", "black"), ("gc", "green"), ("lbc", "lightblue"), ("grc", "gray"), ("pc", "pink") };
        var sockets = wires.Select(w => Socket(bomb, typeof(GamePlayBomb3).GetField(w.field))).ToList();
        Host.Run(1f);
        Show(bomb);
        Console.WriteLine("The red wire is dropped on the yellow socket.");
        Drop("red", sockets[0]);
        Host.Run(1f);
        Show(bomb);
        for (var i = 0; i < sockets.Count; i++)
        {
            Console.WriteLine($"The {wires[i].colour} wire is dropped on its socket.");
            Drop(wires[i].colour, sockets[i]);
            Host.Run(1f);
            Show(bomb);
        }
        Tap("Defuse", bomb.startBtn, bomb.DiffuseBtnStart);
        RunUntil("MissionComplete");
        Console.WriteLine($"LevelLock4 = {PlayerPrefs.GetInt("LevelLock4")}");
    }

    static GameObject Obj(string name, bool shown = true)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(shown);
        return gameObject;
    }

    // A level's button, disabled until the selection unlocks it.
    static GameObject Level(string name)
    {
        var level = Obj(name);
        level.AddComponent<Button>().enabled = false;
        return level;
    }

    // A socket of the bomb, with its loose and connected wire, and its texts that blink and sound.
    static MonoBehaviour Socket(GamePlayBomb3 bomb, System.Reflection.FieldInfo field)
    {
        var socket = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(Obj(field.Name), null);
        foreach (var part in field.FieldType.GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            var gameObject = Obj(field.Name + part.Name, part.Name.EndsWith("Wire"));
            gameObject.AddComponent<AudioSource>();
            gameObject.AddComponent<Animator>();
            part.SetValue(socket, gameObject);
        }
        field.SetValue(bomb, socket);
        return socket;
    }

    // A tap reaches only an active, enabled and interactable button, as in Unity.
    static void Tap(string name, Button button, Action handler)
    {
        var tappable = button.gameObject.activeSelf && button.enabled && button.interactable;
        Console.WriteLine($"Tap {name}{(tappable ? "" : ": the button does not respond")}");
        if (tappable) handler();
    }

    // Something tagged so enters the trigger, as physics would deliver it.
    static void Drop(string tag, Component target)
    {
        var other = Obj(tag);
        other.tag = tag;
        target.gameObject.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
    }

    static void Show(GamePlayBomb3 bomb) =>
        Console.WriteLine($"Countdown {bomb.ts.TimeString.text}, defuse button interactable: {bomb.startBtn.interactable}");

    // Runs frames until the scene loads by itself, as the player does.
    static void RunUntil(string scene)
    {
        for (var frames = 0; Application.loadedLevelName != scene; frames++)
        {
            if (frames == 5000) throw new InvalidOperationException($"{scene} did not load");
            Host.Run(0.02f);
        }
        Console.WriteLine($"Scene: {scene}");
    }
}
