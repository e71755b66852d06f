using System;
using UnityEngine;

/// <summary>
/// What is saved about the player and this install.
/// </summary>
public static class PlayerData
{
	private const string _LANGUAGE_KEY = "language";
	private const string _SESSION_COUNT_KEY = "sessionCount";
	private const string _FIRST_TIMESTAMP_KEY = "firstTimestamp";
	private const string _AB_VALUE_KEY = "abValue";

	/// <summary>
	/// Until one is chosen, the device's language where it is supported, else English.
	/// </summary>
	public static ELANGUAGE Language
	{
		get
		{
			if (PlayerPrefs.HasKey(_LANGUAGE_KEY))
				return (ELANGUAGE)PlayerPrefs.GetInt(_LANGUAGE_KEY);

			ELANGUAGE device = LanguageManager.DeviceLanguage();
			return LanguageManager.SUPPORTED_LANGUAGES.Contains(device) ? device : ELANGUAGE.ENGLISH;
		}
		set { PlayerPrefs.SetInt(_LANGUAGE_KEY, (int)value); }
	}

	public static int SessionCount
	{
		get { return PlayerPrefs.GetInt(_SESSION_COUNT_KEY); }
		set { PlayerPrefs.SetInt(_SESSION_COUNT_KEY, value); }
	}

	/// <summary>
	/// Seconds since 1970 of the first session, saved the first time it is read.
	/// </summary>
	public static int FirstTimestamp
	{
		get
		{
			if (!PlayerPrefs.HasKey(_FIRST_TIMESTAMP_KEY))
				PlayerPrefs.SetInt(_FIRST_TIMESTAMP_KEY, (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds());
			return PlayerPrefs.GetInt(_FIRST_TIMESTAMP_KEY);
		}
	}

	public static string GameVersion
	{
		get { return Application.version; }
	}

	/// <summary>
	/// The A/B group, 0 or 1, drawn once and kept.
	/// </summary>
	public static int ABValue
	{
		get
		{
			if (!PlayerPrefs.HasKey(_AB_VALUE_KEY))
				PlayerPrefs.SetInt(_AB_VALUE_KEY, UnityEngine.Random.Range(0, 2));
			return PlayerPrefs.GetInt(_AB_VALUE_KEY);
		}
	}

	public static bool Cracked
	{
		get { return !Application.genuine; }
	}
}
