using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
using Fabric.Answers;
using Heyzap;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new install: no saved data, no objects, the stand-ins as they start.
/// </summary>
public abstract class GameTest : IDisposable
{
	public const string CLOSED_PORT_URL = "http://127.0.0.1:9/";

	[ModuleInitializer]
	internal static void KeepPrefsInTempAndSpeakEnglish()
	{
		System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".json"));
	}

	protected GameTest()
	{
		PlayerLoop.DestroyAll();
		PlayerPrefs.DeleteAll();
		HZBannerAd.failing = false;
		HZIncentivizedAd.nextVideo = "ok";
		UnityPurchasing.ResetForTests();
		MobileAnalyticsManager.Recorded.Clear();
		Answers.Logged.Clear();
	}

	public void Dispose()
	{
		PlayerLoop.DestroyAll();
	}

	/// <summary>The player as a user starts it, run past the splash to the menu.</summary>
	protected static GamePlayer StartGame(string networkUrl = CLOSED_PORT_URL)
	{
		GamePlayer player = new GamePlayer(networkUrl);
		player.Run(4f);
		return player;
	}

	/// <summary>Closes the program and starts it again on the data it saved.</summary>
	protected static GamePlayer Restart(string networkUrl = CLOSED_PORT_URL)
	{
		PlayerLoop.DestroyAll();
		PlayerPrefs.Reload();
		return StartGame(networkUrl);
	}

	/// <summary>An object of the screen by its path of names under the canvas.</summary>
	protected static GameObject Find(string path)
	{
		Transform t = GameScenes.canvas;
		foreach (string name in path.Split('/'))
		{
			t = Enumerable.Range(0, t.childCount).Select(t.GetChild).First(c => c.name == name);
		}
		return t.gameObject;
	}

	protected static string TextOf(string path)
	{
		return Find(path).GetComponent<Text>().text;
	}

	protected static bool Shows(string path)
	{
		return Find(path).activeInHierarchy;
	}

	protected static bool MusicHeard()
	{
		FMODUnity.RuntimeManager.GetEventDescription("event:/Music/Music_Gameplay").getInstanceList(out FMOD.Studio.EventInstance[] instances);
		return instances.Any(i => i.started && !i.paused);
	}
}
