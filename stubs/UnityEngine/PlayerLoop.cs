// Stand-in for the Unity engine: the frame loop. Messages (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy, OnApplicationFocus), Invoke and coroutines, as Unity sends
// them, and what an await hands back to the main thread; a host calls Step once a frame.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _onEnabled, _started;

		public void Invoke(string methodName, float time)
		{
			PlayerLoop._invokes.Add(new PlayerLoop.Invocation { target = this, method = methodName, due = Time.time + time, repeat = -1f });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop._invokes.Add(new PlayerLoop.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)PlayerLoop.Send(this, methodName));
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, routine = routine };
			PlayerLoop.Advance(co);
			return co;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
		internal bool atEndOfFrame;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>
	/// Like Unity's: work posted from other threads runs on the main thread in the next frame.
	/// </summary>
	sealed class MainThreadContext : SynchronizationContext
	{
		internal readonly ConcurrentQueue<(SendOrPostCallback, object)> _posted = new ConcurrentQueue<(SendOrPostCallback, object)>();
		internal int _running;

		public override void Post(SendOrPostCallback d, object state) { _posted.Enqueue((d, state)); }
		public override void OperationStarted() { Interlocked.Increment(ref _running); }
		public override void OperationCompleted() { Interlocked.Decrement(ref _running); }
	}

	/// <summary>
	/// The host's side of the engine: it steps frames, sends focus changes and clears the world.
	/// </summary>
	public static class PlayerLoop
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
		}

		internal static readonly List<GameObject> _objects = new List<GameObject>();
		internal static readonly List<Component> _components = new List<Component>();
		internal static readonly List<Invocation> _invokes = new List<Invocation>();
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool _loading;
		static int _frame;
		static MainThreadContext _context = new MainThreadContext();

		/// <summary>True while an async method of the game waits on another thread.</summary>
		public static bool awaiting { get { return _context._running > 0; } }

		internal static IEnumerable<Component> Live(Type type)
		{
			return _components.Where(c => !c._destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy).ToList();
		}

		static MethodInfo Find(Type type, string method)
		{
			if (_methods.TryGetValue((type, method), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return _methods[(type, method)] = found;
		}

		internal static object Send(MonoBehaviour target, string method, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), method);
			if (m == null || m.GetParameters().Length != args.Length) return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static void Activate(Component c)
		{
			if (_loading || !(c is MonoBehaviour mb) || mb._destroyed) return;
			if (!mb._awoken)
			{
				mb._awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && !mb._onEnabled && mb.gameObject.activeInHierarchy)
			{
				mb._onEnabled = true;
				Send(mb, "OnEnable");
			}
		}

		static void Deactivate(MonoBehaviour mb)
		{
			_coroutines.RemoveAll(co => co.owner == mb);
			if (!mb._onEnabled) return;
			mb._onEnabled = false;
			Send(mb, "OnDisable");
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (mb.enabled) Activate(mb);
			else if (mb._onEnabled)
			{
				mb._onEnabled = false;
				Send(mb, "OnDisable");
			}
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (_loading) return;
			if (nowActive && !go.activeInHierarchy) return;
			foreach (Component c in go._components.ToList())
			{
				if (nowActive && go.activeInHierarchy) Activate(c);
				else if (!nowActive && c is MonoBehaviour mb) Deactivate(mb);
			}
			foreach (Transform child in go.transform._children.ToList())
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
		}

		internal static void DestroyComponent(Component c)
		{
			if (c._destroyed) return;
			if (c is MonoBehaviour mb)
			{
				Deactivate(mb);
				if (mb._awoken) Send(mb, "OnDestroy");
				_invokes.RemoveAll(i => i.target == mb);
			}
			c._destroyed = true;
			c.gameObject._components.Remove(c);
			_components.Remove(c);
		}

		internal static void DestroyTree(GameObject go)
		{
			if (go._destroyed) return;
			foreach (Transform child in go.transform._children.ToList()) DestroyTree(child.gameObject);
			foreach (Component c in go._components.ToList()) DestroyComponent(c);
			go._destroyed = true;
			_objects.Remove(go);
		}

		/// <summary>Builds a scene: Awake and OnEnable wait until every object and field is set.</summary>
		internal static void Load(Action build)
		{
			foreach (GameObject go in _objects.ToList())
				if (go.transform.parent == null && !go._keepOnLoad) DestroyTree(go);
			_loading = true;
			try
			{
				build();
			}
			finally
			{
				_loading = false;
			}
			foreach (Component c in _components.ToList())
				if (!c._destroyed && c.gameObject.activeInHierarchy) Activate(c);
		}

		/// <summary>Destroys every object, those kept across scenes too.</summary>
		public static void DestroyAll()
		{
			foreach (GameObject go in _objects.ToList()) DestroyTree(go);
			_invokes.Clear();
			_coroutines.Clear();
			_context = new MainThreadContext();
			Input.SetTouches();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return _components.OfType<MonoBehaviour>().Where(mb => !mb._destroyed && mb._onEnabled).ToList();
		}

		internal static void Advance(Coroutine co)
		{
			_coroutines.Remove(co);
			if (co.owner._destroyed || !co.routine.MoveNext()) return;
			co.atEndOfFrame = co.routine.Current is WaitForEndOfFrame;
			co.frame = _frame;
			// Any other yielded value, a Coroutine included, resumes next frame here; Unity waits
			// until a yielded Coroutine has finished.
			co.resumeAt = co.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
			_coroutines.Add(co);
		}

		/// <summary>
		/// No FixedUpdate is sent; Unity calls it on a fixed timestep, zero or more times in each
		/// frame.
		/// </summary>
		public static void Step(float deltaTime)
		{
			SceneManagement.SceneManager.LoadPending();
			SynchronizationContext.SetSynchronizationContext(_context);
			_frame++;
			// The host's delta is taken as it is; Unity caps deltaTime at Time.maximumDeltaTime.
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;

			foreach (MonoBehaviour mb in Running())
				if (!mb._started && mb._onEnabled)
				{
					mb._started = true;
					Send(mb, "Start");
				}
			foreach (MonoBehaviour mb in Running())
				if (mb._started && mb._onEnabled) Send(mb, "Update");
			foreach (Coroutine co in _coroutines.Where(co => !co.atEndOfFrame && co.frame < _frame && co.resumeAt <= Time.time).ToList())
				if (_coroutines.Contains(co)) Advance(co);
			for (int n = _context._posted.Count; n > 0 && _context._posted.TryDequeue(out var work); n--)
				work.Item1(work.Item2);
			foreach (Invocation inv in _invokes.Where(i => i.due <= Time.time).ToList())
			{
				if (!_invokes.Contains(inv)) continue;
				if (inv.repeat > 0f) inv.due += inv.repeat;
				else _invokes.Remove(inv);
				// A method that is missing or takes parameters is skipped without a word; Unity
				// logs an error for an Invoke it cannot call.
				if (!inv.target._destroyed) Send(inv.target, inv.method);
			}
			foreach (Animator anim in _components.OfType<Animator>().ToList())
				if (anim.isActiveAndEnabled) anim._time += deltaTime;
			foreach (MonoBehaviour mb in Running())
				if (mb._started && mb._onEnabled) Send(mb, "LateUpdate");
			foreach (Coroutine co in _coroutines.Where(co => co.atEndOfFrame).ToList())
				if (_coroutines.Contains(co)) Advance(co);
		}

		public static void SendApplicationFocus(bool focus)
		{
			foreach (MonoBehaviour mb in Running()) Send(mb, "OnApplicationFocus", focus);
		}
	}
}
