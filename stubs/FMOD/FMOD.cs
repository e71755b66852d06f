// Stand-in for the FMOD Studio audio engine and its Unity integration (FMOD, FMOD.Studio,
// FMODUnity, FMOD_Listener). No audio leaves it: each event path keeps its live instances and
// their state, each start and stop prints a line, and a playing, unpaused instance calls its beat
// callback at a fixed tempo as the frames pass.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FMOD
{
	public enum RESULT { OK, ERR_EVENT_NOTFOUND }
}

namespace FMOD.Studio
{
	public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }

	[Flags]
	public enum EVENT_CALLBACK_TYPE : uint { TIMELINE_BEAT = 0x00001000 }

	public delegate RESULT EVENT_CALLBACK(EVENT_CALLBACK_TYPE type, EventInstance instance, IntPtr parameters);

	public class EventInstance
	{
		internal readonly EventDescription _description;
		internal float _beatTime;
		EVENT_CALLBACK _callback;

		public bool started { get; private set; }
		public bool paused { get; private set; }
		public float volume { get; private set; } = 1f;
		public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

		internal EventInstance(EventDescription description) { _description = description; }

		public RESULT start()
		{
			started = true;
			_beatTime = 0f;
			Debug.Log("[FMOD] start " + _description.path);
			return RESULT.OK;
		}

		public RESULT stop(STOP_MODE mode)
		{
			if (started) Debug.Log("[FMOD] stop " + _description.path);
			started = false;
			return RESULT.OK;
		}

		public RESULT release()
		{
			// Removes the instance at once, even while it plays; FMOD only marks a released
			// instance and destroys it after it stops.
			_description._instances.Remove(this);
			return RESULT.OK;
		}

		public RESULT setPaused(bool value)
		{
			if (started && paused != value) Debug.Log("[FMOD] " + (value ? "pause " : "resume ") + _description.path);
			paused = value;
			return RESULT.OK;
		}

		public RESULT setVolume(float value) { volume = value; return RESULT.OK; }
		public RESULT getVolume(out float value) { value = volume; return RESULT.OK; }
		public RESULT setParameterValue(string name, float value) { parameters[name] = value; return RESULT.OK; }

		/// <summary>
		/// The mask is ignored; in FMOD it chooses which callback types reach the callback.
		/// </summary>
		public RESULT setCallback(EVENT_CALLBACK callback, EVENT_CALLBACK_TYPE mask)
		{
			_callback = callback;
			return RESULT.OK;
		}

		internal void Advance(float deltaTime)
		{
			if (!started || paused) return;
			// Beats come every BEAT_SECONDS and carry IntPtr.Zero; FMOD follows the timeline's
			// tempo and passes the beat's properties.
			for (_beatTime += deltaTime; _beatTime >= FMODUnity.RuntimeManager.BEAT_SECONDS; _beatTime -= FMODUnity.RuntimeManager.BEAT_SECONDS)
				if (_callback != null) _callback(EVENT_CALLBACK_TYPE.TIMELINE_BEAT, this, IntPtr.Zero);
		}
	}

	public class EventDescription
	{
		internal readonly List<EventInstance> _instances = new List<EventInstance>();
		internal readonly string path;

		internal EventDescription(string path) { this.path = path; }

		public RESULT getInstanceList(out EventInstance[] array)
		{
			array = _instances.ToArray();
			return RESULT.OK;
		}

		public RESULT createInstance(out EventInstance instance)
		{
			instance = new EventInstance(this);
			_instances.Add(instance);
			return RESULT.OK;
		}
	}

	public class Bus
	{
		public bool muted { get; private set; }

		public RESULT setMute(bool mute)
		{
			muted = mute;
			Debug.Log("[FMOD] master bus " + (mute ? "muted" : "unmuted"));
			return RESULT.OK;
		}
	}

	public class System
	{
		readonly Bus _master = new Bus();

		public RESULT getBus(string path, out Bus bus)
		{
			bus = path == "bus:/" ? _master : null;
			return bus == null ? RESULT.ERR_EVENT_NOTFOUND : RESULT.OK;
		}
	}
}

namespace FMODUnity
{
	/// <summary>Lives on a hidden object kept across scenes, and moves FMOD's clock each frame.</summary>
	public class RuntimeManager : MonoBehaviour
	{
		public const float BEAT_SECONDS = 0.5f;

		static RuntimeManager _instance;
		readonly Dictionary<string, FMOD.Studio.EventDescription> _descriptions = new Dictionary<string, FMOD.Studio.EventDescription>();
		readonly FMOD.Studio.System _studioSystem = new FMOD.Studio.System();

		static RuntimeManager Instance
		{
			get
			{
				if (_instance == null)
				{
					GameObject go = new GameObject("FMOD.UnityIntegration.RuntimeManager");
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<RuntimeManager>();
				}
				return _instance;
			}
		}

		public static FMOD.Studio.System StudioSystem { get { return Instance._studioSystem; } }

		public static FMOD.Studio.EventDescription GetEventDescription(string path)
		{
			// Any path yields a new description; FMODUnity throws EventNotFoundException for a
			// path it cannot find.
			if (!Instance._descriptions.TryGetValue(path, out FMOD.Studio.EventDescription description))
				Instance._descriptions[path] = description = new FMOD.Studio.EventDescription(path);
			return description;
		}

		public static FMOD.Studio.EventInstance CreateInstance(string path)
		{
			GetEventDescription(path).createInstance(out FMOD.Studio.EventInstance instance);
			return instance;
		}

		void Update()
		{
			foreach (FMOD.Studio.EventInstance instance in _descriptions.Values.SelectMany(d => d._instances).ToList())
				instance.Advance(Time.deltaTime);
		}
	}
}

public class FMOD_Listener : MonoBehaviour { }
