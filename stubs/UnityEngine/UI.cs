// Stand-in for the Unity engine: the UI components (UnityEngine.UI), scene loading
// (UnityEngine.SceneManagement) and UnityEvent. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> _listeners = new List<Action>();

		public void AddListener(Action call) { _listeners.Add(call); }

		public void Invoke()
		{
			foreach (Action call in _listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public readonly Events.UnityEvent onClick = new Events.UnityEvent();

		public void OnDeselect(EventSystems.BaseEventData eventData) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static readonly Dictionary<string, Action> _builders = new Dictionary<string, Action>();
		static string _pending;

		/// <summary>The host's side: how the named scene is built.</summary>
		public static void RegisterScene(string sceneName, Action build) { _builders[sceneName] = build; }

		/// <summary>As in Unity, the scene is loaded at the start of the next frame.</summary>
		public static void LoadScene(string sceneName)
		{
			if (!_builders.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
			_pending = sceneName;
		}

		internal static void LoadPending()
		{
			if (_pending == null) return;
			string scene = _pending;
			_pending = null;
			PlayerLoop.Load(_builders[scene]);
		}
	}
}
