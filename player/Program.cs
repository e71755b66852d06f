using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: loads the splash scene, runs frames at a fixed step, turns typed
/// commands into taps and prints what the screen shows after each one.
/// </summary>
public class GamePlayer
{
	public const float FRAME_SECONDS = 1f / 30f;
	public const float TAP_SETTLE_SECONDS = 1f;

	public GamePlayer(string networkUrl)
	{
		GameScenes.Register(networkUrl);
		SceneManager.LoadScene(GameScenes.SPLASH);
		Run(FRAME_SECONDS);
	}

	public static void Main(string[] args)
	{
		int urlAt = Array.IndexOf(args, "--network-url");
		GamePlayer player = new GamePlayer(urlAt >= 0 && urlAt + 1 < args.Length ? args[urlAt + 1] : null);
		Console.WriteLine(player.Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			try
			{
				player.Execute(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("Error: " + e);
			}
			Console.WriteLine(player.Screen());
		}
	}

	public void Run(float seconds)
	{
		for (float t = 0f; t < seconds - 0.0001f; t += FRAME_SECONDS)
		{
			PlayerLoop.Step(FRAME_SECONDS);
			// Frames run as fast as they can, but in real time while the game waits on the network.
			if (PlayerLoop.awaiting) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(FRAME_SECONDS));
		}
	}

	/// <summary>Runs one command; a button's name taps that button of the screen that shows.</summary>
	public void Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "wait":
				Run(float.Parse(argument, CultureInfo.InvariantCulture));
				return;
			case "focus":
				PlayerLoop.SendApplicationFocus(argument == "on");
				break;
			case "ads":
				HZIncentivizedAd.nextVideo = argument;
				break;
			case "banner":
				HZBannerAd.failing = argument == "fail";
				break;
			case "score":
				Ranker.GetInstance().ProcessScore(int.Parse(argument));
				Logic.GetInstance().GoToMainMenu();
				break;
			default:
				Tap(words[0]);
				break;
		}
		Run(TAP_SETTLE_SECONDS);
	}

	void Tap(string name)
	{
		Button button = GameScenes.canvas.GetComponentsInChildren<Button>().FirstOrDefault(b => b.name == name);
		if (button == null) throw new ArgumentException("No button '" + name + "' on the screen");
		Input.SetTouches(new Touch { phase = TouchPhase.Ended });
		PlayerLoop.Step(FRAME_SECONDS);
		Input.SetTouches();
		button.onClick.Invoke();
	}

	/// <summary>What shows: each active object with its animator's state, text, image and button.</summary>
	public string Screen()
	{
		StringBuilder screen = new StringBuilder();
		Describe(GameScenes.canvas, 0, screen);
		if (GameScenes.offlineBanner != null) Describe(GameScenes.offlineBanner.transform, 0, screen);
		return screen.ToString().TrimEnd();
	}

	static void Describe(Transform t, int depth, StringBuilder screen)
	{
		if (!t.gameObject.activeInHierarchy) return;
		StringBuilder line = new StringBuilder(new string(' ', depth * 2) + t.name);
		Animator animator = t.GetComponent<Animator>();
		if (animator != null && animator.enabled && animator.currentState.Length > 0) line.Append(" [" + animator.currentState + "]");
		if (t.GetComponent<Button>() != null) line.Append(" (tap)");
		Text text = t.GetComponent<Text>();
		if (text != null && text.enabled && text.text.Length > 0) line.Append(" \"" + text.text.Replace("\n", "\\n") + "\"");
		Image image = t.GetComponent<Image>();
		if (image != null && image.enabled) line.Append(image.sprite != null ? " image:" + image.sprite.name : " image");
		if (t.GetComponent<NotificationNode>() != null) line.Append(" badge");
		screen.AppendLine(line.ToString());
		for (int i = 0; i < t.childCount; i++)
		{
			Describe(t.GetChild(i), depth + 1, screen);
		}
	}
}
