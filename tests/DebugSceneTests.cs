using System;
using System.Collections.Generic;
using System.IO;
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

	private static Func<string, bool> Made(string name)
	{
		return log => GameObject.Find(name) != null;
	}

	// Each scene: its press, and whether what came back (given the logged lines) shows it answered.
	private static readonly Dictionary<string, (Action press, Func<string, bool> answered)> scenes = new Dictionary<string, (Action, Func<string, bool>)>
	{
		{ "GCTest", (() => { collections = GC.CollectionCount(GC.MaxGeneration); StandInInput.GuiButton("Collect"); }, log => GC.CollectionCount(GC.MaxGeneration) > collections) },
		{ "FormTest", (() => StandInInput.GuiButton("Open"), Made("PopUp_UpgradeCharacter(Clone)")) },
		{ "ComicLoadingTest", (() => StandInInput.GuiButton("Load comic"), Made("Billy_1(Clone)")) },
		{ "WebViewTest", (() => StandInInput.GuiButton("Open"), log => log.Contains("OpenURL: http://www.game.example")) },
		{ "MemoryTest", (() => StandInInput.GuiButton("Load tileset"), Made("bg_straight_1_A(Clone)")) },
		{ "OnGUI_Test", (() => StandInInput.GuiButton("Boost"), log => GameObject.Find("Boost").particleSystem.IsAlive() && !GameObject.Find("Explosion").particleSystem.IsAlive()) },
		// Bluetooth is reached and reports no peer: nothing comes back to the scene's messages.
		{ "MultiPeerTest", (() => StandInInput.GuiButton("Send"), log => log.Contains("sending netcall, parameters count: 1") && !log.Contains("Connected")) },
		{ "RateAppTest", (() => StandInInput.GuiButton("Rate app"), log => GameObject.Find("PopUpGO_RateUs(Clone)") != null && PlayerInfo.Instance.rateAppShownThisLevel) },
		{ "TestSpawner", (() => StandInInput.Key(KeyCode.H), Made("PowerUp(Clone)")) },
		{ "TestInstantiation", (() => StandInInput.MouseDown(0, Vector3.zero), Made("objectToSpawn(Clone)")) },
		// The button does nothing; the scene's Start loaded the pier5 tileset's first zone.
		{ "BundleTest", (() => StandInInput.GuiButton("Text"), Made("bg_straight_5_A(Clone)")) },
		{ "NetTest", (() => StandInInput.GuiButton("TestMessage"), log => ((List<string>)typeof(NetTest).GetField("messages", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Object.FindObjectOfType<NetTest>())).Count == 1) },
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
		// The rating window records on the player's data, which the start loads.
		if (scene == "RateAppTest")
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
