/*
 * Runs the countdown scripts, the nine wire sockets and the two bomb controllers through host
 * frames, checking what each shows, stores and loads. Level builds a bomb with a filled countdown
 * and its falsetext shown. Connect drops matching wires through the socket fields that reflection
 * finds, and Colour ties each socket type to the tag it accepts. Each test starts on a reset host,
 * and the looping test resets it again on every pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Jobs 6 to 9: the countdown, the wire sockets and the two bomb levels.
public class LevelTests : SceneTest
{
    /// <summary>
    /// Maps each socket type to the only tag its trigger accepts. Connect and the socket theory
    /// both rely on these spellings matching the sockets' tag checks.
    /// </summary>
    static readonly Dictionary<Type, string> Colour = new Dictionary<Type, string>
    {
        [typeof(YellowCollosion)] = "yellow", [typeof(RedCollosion)] = "red", [typeof(BlueCollosion)] = "blue",
        [typeof(BlackCollosion)] = "black", [typeof(GreenCollosion)] = "green", [typeof(LBlueCollosion)] = "lightblue",
        [typeof(GrayCollosion)] = "gray", [typeof(PinkCollosion)] = "pink", [typeof(WhiteCollosion)] = "white",
    };

    /// <summary>
    /// Turns each pair into the type and tag arguments of the socket theory, so all nine socket
    /// types run.
    /// </summary>
    public static IEnumerable<object[]> Sockets => Colour.Select(socket => new object[] { socket.Key, socket.Value });

    // A bomb level as its scene holds it, with a minute on its countdown.
    static dynamic Level(Type type)
    {
        dynamic bomb = Add(type);
        // Fill skips fields whose type starts with TimeScript, so the countdown is built and given
        // its minute here before the bomb is filled.
        bomb.ts = Fill(Add<TimeScript>());
        bomb.ts.time = 60f;
        return Fill((Component)bomb, "falsetext");
    }

    // Drops each socket's own wire on it, but for the socket of the type left out.
    static void Connect(object bomb, Type leftOut = null)
    {
        // Only socket-typed fields are matched, so the bomb's other objects get no wire. Passing a
        // type leaves exactly that socket unconnected.
        foreach (var field in bomb.GetType().GetFields().Where(f => Colour.ContainsKey(f.FieldType) && f.FieldType != leftOut))
            Enter((Component)field.GetValue(bomb), Colour[field.FieldType]);
    }

    [Theory, InlineData(typeof(TimeScript)), InlineData(typeof(TimeScript1))]
    public void CountdownShowsSecondsAndFailsTheMissionAtZero(Type type)
    {
        dynamic clock = Fill(Add(type));
        clock.time = 3f;
        Host.Run(0.02f);
        // Three seconds show as "00:3", and one second later as "00:2". The explosion is visible
        // by 3.02 s, and the fail scene loads between 4.82 and 5.12 s of play.
        Assert.Equal("00:3", clock.TimeString.text);
        Host.Run(1f);
        Assert.Equal("00:2", clock.TimeString.text);
        Host.Run(2f);
        Assert.True(clock.explosion.activeSelf);
        Host.Run(1.8f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.3f);
        Assert.Equal("MissionFail", Application.loadedLevelName);
    }

    [Theory, MemberData(nameof(Sockets))]
    public void SocketConnectsOnlyItsOwnColour(Type type, string colour)
    {
        var socket = Fill(Add(type), "falseText");
        GameObject Field(string suffix) => (GameObject)type.GetFields().First(f => f.Name.EndsWith(suffix)).GetValue(socket);
        bool Connected() => (bool)type.GetField("_wireConnectionCheck").GetValue(socket);
        GameObject wire = Field("Wire"), connected = Field("WireConneted"), falseText = Field("falseText"), trueText = Field("trueText");
        Input.mousePosition = new Vector3(3, 4, 0);
        // The drag method's name differs per socket, so the first method starting with Move is
        // used.
        type.GetMethods().First(m => m.Name.StartsWith("Move")).Invoke(socket, null);
        Assert.Equal(Input.mousePosition, wire.transform.position);
        type.GetMethod("YellowWireStop").Invoke(socket, null);
        Assert.False(wire.activeSelf);

        wire.SetActive(true);
        Enter(socket, colour);
        Assert.False(wire.activeSelf);
        Assert.True(connected.activeSelf);
        Assert.True(trueText.activeSelf);
        Assert.False(falseText.activeSelf);
        Assert.True(Connected());

        // Tags compare case-sensitively, so the upper-cased colour counts as a wrong wire: the
        // false text plays, yet the earlier connection stays true.
        Enter(socket, colour.ToUpper());
        Assert.False(trueText.activeSelf);
        Assert.True(falseText.activeSelf);
        Assert.True(falseText.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("FalseBlink", falseText.GetComponent<Animator>().state);
        Assert.True(Connected());
    }

    [Fact]
    public void EightWiresDefuseTheBombAndUnlockLevelFour()
    {
        var bomb = (GamePlayBomb3)Level(typeof(GamePlayBomb3));
        // One frame is enough for the main menu ad request, the camera animation and a defuse
        // button that is not yet interactable.
        Host.Run(0.02f);
        Assert.Equal(eGameStates.MAINMENU, AdsManager.asked);
        Assert.Equal("Boom3Camera", bomb.camera3.GetComponent<Animator>().state);
        Assert.False(bomb.startBtn.interactable);
        Connect(bomb);
        Host.Run(0.02f);
        Assert.True(bomb.startBtn.interactable);
        Assert.True(bomb.truetext.activeSelf);
        Assert.False(bomb.falsetext.activeSelf);

        bomb.DiffuseBtnStart();
        Assert.False(bomb.Bomb1.GetComponent<AudioSource>().enabled);
        Assert.True(bomb.martixdifuse.activeSelf);
        Assert.True(bomb.bombdifused.isPlaying);
        // Once defused, the countdown holds still. The level four key is written with the scene
        // change, after 2.9 s but by 3.1 s.
        var left = bomb.ts.time;
        Host.Run(2.9f);
        Assert.Equal(left, bomb.ts.time);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelLock4"));
        Host.Run(0.2f);
        Assert.Equal("MissionComplete", Application.loadedLevelName);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelLock4"));
    }

    [Fact]
    public void NineWiresDefuseTheBombWithNoUnlockKey()
    {
        var bomb = (GamePlayBomb4)Level(typeof(GamePlayBomb4));
        Host.Run(0.02f);
        Assert.Equal("Boom4Camera", bomb.camera4.GetComponent<Animator>().state);
        Connect(bomb);
        Host.Run(0.02f);
        bomb.DiffuseBtnStart();
        Host.Run(3.1f);
        Assert.Equal("MissionComplete", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelLock4"));
    }

    [Theory, InlineData(typeof(GamePlayBomb3)), InlineData(typeof(GamePlayBomb4))]
    public void EveryMissingWireHoldsTheDefuseButtonBack(Type type)
    {
        // Makes one pass per socket field of the bomb type, and Host.Reset first clears the
        // previous pass's objects and keys.
        foreach (var missing in type.GetFields().Select(f => f.FieldType).Where(Colour.ContainsKey))
        {
            Host.Reset();
            var bomb = Level(type);
            Connect(bomb, missing);
            Host.Run(0.1f);
            Assert.False(bomb.startBtn.interactable);
            Assert.False(bomb.truetext.activeSelf);
        }
    }

    [Fact]
    public void PauseFreezesTheCountdownAndShowsAUnityAdOnceReady()
    {
        var bomb = (GamePlayBomb3)Level(typeof(GamePlayBomb3));
        Host.Run(0.1f);
        bomb.Pause();
        // Read after Pause, so the frozen countdown must match it exactly. After Continue, one
        // second of play takes one second off it.
        var left = bomb.ts.time;
        Host.Run(1f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(bomb.puasescreen.activeSelf);
        Assert.Equal(left, bomb.ts.time);
        Assert.Equal(0, Advertisement.shown);
        // No ad shows while Advertisement is uninitialised. Once it is ready, a single frame is
        // enough for the paused bomb to show one.
        Advertisement.Initialize("game", false);
        Host.Run(0.02f);
        Assert.Equal(1, Advertisement.shown);

        bomb.Continue();
        Host.Run(1f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(bomb.puasescreen.activeSelf);
        Assert.Equal(left - 1, bomb.ts.time, 3);
    }

    [Fact]
    public void LevelButtonsLeaveWithTimeRunning()
    {
        // The scene name is already Level3, so the restart's effect shows as the old bomb object
        // being gone rather than in the name.
        Application.LoadLevel("Level3");
        var bomb = (GamePlayBomb3)Level(typeof(GamePlayBomb3));
        bomb.Pause();
        bomb.Restartbtn();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Level3", Application.loadedLevelName);
        Assert.DoesNotContain(bomb.gameObject, Host.objects);

        bomb = (GamePlayBomb3)Level(typeof(GamePlayBomb3));
        bomb.Nextbtn();
        // Next waits about two seconds before Selection loads: not by 1.9 s, but by 2.1 s.
        Host.Run(1.9f);
        Assert.Equal("Level3", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("Selection", Application.loadedLevelName);

        bomb = (GamePlayBomb3)Level(typeof(GamePlayBomb3));
        bomb.Pause();
        bomb.Homebtn();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
