using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Ints kept in PlayerPrefs under their own key, with a keyed checksum beside them. A value whose
/// checksum does not match, one edited by hand, reads as 0.
/// </summary>
public static class EncryptedPlayerPrefs
{
	private const string _CHECK_SUFFIX = "_check";
	private static readonly byte[] _CHECK_KEY = Encoding.UTF8.GetBytes("Rk4q9Zt2Lw7xMb3V");

	static string Checksum(string key, int value)
	{
		return Convert.ToBase64String(HMACSHA256.HashData(_CHECK_KEY, Encoding.UTF8.GetBytes(key + ":" + value)));
	}

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString(key + _CHECK_SUFFIX, Checksum(key, value));
	}

	public static int GetInt(string key)
	{
		int value = PlayerPrefs.GetInt(key);
		return PlayerPrefs.GetString(key + _CHECK_SUFFIX) == Checksum(key, value) ? value : 0;
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
		PlayerPrefs.DeleteKey(key + _CHECK_SUFFIX);
	}
}
