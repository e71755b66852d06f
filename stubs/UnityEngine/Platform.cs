// Stand-in for the Unity engine: the platform the game runs on, answered from this machine.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Always false here; Unity answers true in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static Touch[] _touches = new Touch[0];

		public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }
		public static int touchCount { get { return _touches.Length; } }

		/// <summary>The host's side: the touches of the frames that follow.</summary>
		public static void SetTouches(params Touch[] touches) { _touches = touches; }
	}

	public enum SystemLanguage { Chinese, Dutch, English, French, Portuguese, Russian, Spanish, Unknown }

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static bool genuine { get { return true; } }
		/// <summary>
		/// A fixed "1.0" here; Unity gives the version set for the built project.
		/// </summary>
		public static string version { get { return "1.0"; } }

		public static RuntimePlatform platform
		{
			get
			{
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
				return RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
			}
		}

		/// <summary>
		/// A language outside these seven gives Unknown here; Unity names many more languages,
		/// German among them.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "zh": return SystemLanguage.Chinese;
					case "nl": return SystemLanguage.Dutch;
					case "en": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					case "pt": return SystemLanguage.Portuguese;
					case "ru": return SystemLanguage.Russian;
					case "es": return SystemLanguage.Spanish;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>
		/// Only prints the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("[Application] OpenURL " + url);
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
		}

		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string deviceModel { get { return Environment.MachineName + " (" + RuntimeInformation.OSArchitecture + ")"; } }
	}

	/// <summary>Only java.util.Locale's default locale and its country are known here.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string _className;

		public AndroidJavaObject(string className) { _className = className; }

		public T Call<T>(string methodName)
		{
			if (_className == "java.util.Locale" && methodName == "getCountry")
				return (T)(object)(CultureInfo.CurrentCulture.Name.Contains("-") ? new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName : string.Empty);
			throw new NotSupportedException(_className + "." + methodName);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName)
		{
			if (_className == "java.util.Locale" && methodName == "getDefault") return (T)(object)new AndroidJavaObject(_className);
			throw new NotSupportedException(_className + "." + methodName);
		}
	}
}
