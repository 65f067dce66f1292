using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each debug scene is made from Resources/Scenes (its prefab file, or its component with its
/// defaults), one of its buttons or keys is pressed, and what comes back is checked: an object made,
/// a line logged, or the state the press changed.
/// </summary>
public class DebugSceneTests : StandInTest
{
	private static int collections;
	private static int tilesLoaded;
	private static OtherDevice otherDevice;

	private static Func<string, bool> Made(string name)
	{
		return log => GameObject.Find(name) != null;
	}

	private static int Count(string name)
	{
		return Object.FindObjectsOfType<GameObject>().Count(go => go.name == name);
	}

	// A second device of the test's own, with its observer of NetTest's object (observer 0 on each
	// device) and the [NetCall] method that NetTest names.
	private class OtherDevice : MonoBehaviour
	{
		public readonly List<string> messages = new List<string>();

		[NetCall]
		public void TestMessage(string message)
		{
			messages.Add(message);
		}
	}

	// The other device hosts a Wi-Fi match, the game's peer looks for one and joins it, then
	// NetTest's button is pressed.
	private static void SendNetTestMessageToAnotherDevice()
	{
		FathomPeer game = Object.FindObjectOfType<FathomPeer>();
		GameObject device = new GameObject("Other device");
		FathomPeer.instance = device.AddComponent<FathomPeer>();
		FathomPeer.StartPeer(PeerType.Server, DashConstants.BUILD_VERSION, true);
		FathomPeer.instance.AddObserver(device.AddComponent<NetObserver>());
		otherDevice = device.AddComponent<OtherDevice>();
		int connected = 0;
		FathomPeer.PlayerConnectedListener = delegate { Interlocked.Increment(ref connected); };
		FathomPeer.instance = game;
		NetManager.Instance.StartNetworking(MultiplayerType.WiFi, null);
		Assert.True(StandInLoop.RunUntil(() => { Thread.Sleep(5); return connected == 2; }, 900));
		StandInInput.GuiButton("TestMessage");
		StandInLoop.RunUntil(() => { Thread.Sleep(5); return otherDevice.messages.Count > 0; }, 100);
	}

	private static List<string> NetTestMessages()
	{
		return (List<string>)typeof(NetTest).GetField("messages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Object.FindObjectOfType<NetTest>());
	}

	// Each scene: its press, and whether what came back (given the logged lines) shows it answered.
	private static readonly Dictionary<string, (Action press, Func<string, bool> answered)> scenes = new Dictionary<string, (Action, Func<string, bool>)>
	{
		{ "GCTest", (() => { collections = GC.CollectionCount(GC.MaxGeneration); StandInInput.GuiButton("Collect"); }, log => GC.CollectionCount(GC.MaxGeneration) > collections) },
		// The fifth popup type, WORLD_DRUM, is the world map's screen.
		{ "FormTest", (() => { for (int i = 0; i < 4; i++) StandInInput.GuiButton(">"); StandInInput.GuiButton("Open"); StandInLoop.RunFrames(4); }, log => Object.FindObjectOfType<WorldDrumScreen>() != null) },
		{ "ComicLoadingTest", (() => StandInInput.GuiButton("Load comic"), Made("Billy_1(Clone)")) },
		{ "WebViewTest", (() => StandInInput.GuiButton("Open"), log => log.Contains("OpenURL: http://www.game.example")) },
		// The tileset's first zone loads once (its art and design tiles), and unloading removes it.
		{ "MemoryTest", (() => { StandInInput.GuiButton("Load tileset"); StandInLoop.RunFrames(3); tilesLoaded = Count("bg_straight_1_A(Clone)") + Count("design_straight_1_A(Clone)"); StandInInput.GuiButton("Unload tileset"); }, log => tilesLoaded == 2 && GameObject.Find("bg_straight_1_A(Clone)") == null && GameObject.Find("design_straight_1_A(Clone)") == null) },
		{ "OnGUI_Test", (() => StandInInput.GuiButton("Boost"), log => GameObject.Find("Boost").particleSystem.IsAlive() && !GameObject.Find("Explosion").particleSystem.IsAlive()) },
		// Bluetooth is reached and reports no peer: nothing comes back to the scene's messages.
		{ "MultiPeerTest", (() => StandInInput.GuiButton("Send"), log => log.Contains("sending netcall, parameters count: 1") && !log.Contains("Connected")) },
		{ "RateAppTest", (() => StandInInput.GuiButton("Rate app"), log => GameObject.Find("PopUpGO_RateUs(Clone)") != null && PlayerInfo.Instance.rateAppShownThisLevel) },
		{ "TestSpawner", (() => StandInInput.Key(KeyCode.H), Made("PowerUp(Clone)")) },
		{ "TestInstantiation", (() => StandInInput.MouseDown(0, Vector3.zero), Made("objectToSpawn(Clone)")) },
		// The button does nothing; the scene's Start loaded the pier5 tileset's first zone.
		{ "BundleTest", (() => StandInInput.GuiButton("Text"), Made("bg_straight_5_A(Clone)")) },
		// The message is added here and reaches the connected device.
		{ "NetTest", (SendNetTestMessageToAnotherDevice, log => NetTestMessages().Count == 1 && otherDevice.messages.SequenceEqual(new[] { "" })) },
	};

	public static IEnumerable<object[]> Scenes()
	{
		foreach (string scene in scenes.Keys)
			yield return new object[] { scene };
	}

	[Theory]
	[MemberData(nameof(Scenes))]
	public void EachDebugSceneAnswersAPress(string scene)
	{
		// The rating window records on the player's data, which the start loads; the world map's
		// screen and the Wi-Fi peer are the menu scene's.
		if (scene == "RateAppTest" || scene == "FormTest" || scene == "NetTest")
			StartGame();
		var log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			Object.Instantiate(Resources.Load("Scenes/" + scene));
			StandInLoop.RunFrame();
			scenes[scene].press();
			StandInLoop.RunFrames(3);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.True(scenes[scene].answered(log.ToString()), scene + " did not answer:\n" + log);
		// No exception went through the scene's own script.
		Assert.DoesNotContain("at " + scene + ".", log.ToString());
	}
}
