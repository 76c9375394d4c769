// Stand-in for the Unity engine's frame loop: Awake on add, Start once before the first update in
// the order the scripts were added, FixedUpdate each 0.02 s of game time, Update each frame,
// Invoke, InvokeRepeating and coroutines by game time, scene loads at the end of a frame, and an
// SDK's later answers at the start of the next frame.
// Game time runs at Time.timeScale. Run is the one entry through which the host advances time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Real seconds a frame lasts, and the game seconds a physics step lasts.</summary>
		public const float FrameTime = 0.02f;

		/// <summary>The host's builder of a scene's objects, called with the scene's name.</summary>
		public static Action<string> SceneBuilder;

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<KeyValuePair<MonoBehaviour, Stack<IEnumerator>>> routines = new List<KeyValuePair<MonoBehaviour, Stack<IEnumerator>>>();
		static readonly List<Action> answers = new List<Action>();
		internal static double GameTime;
		static double physicsTime;
		internal static string PendingScene;
		internal static string ActiveScene;

		class Invocation
		{
			public MonoBehaviour Owner;
			public string Method;
			public double Due;
			public float Rate;
		}

		/// <summary>Runs frames for the given real seconds.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>A fresh start: no objects, no saved prefs, normal time.</summary>
		public static void Reset()
		{
			ClearScene();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			GameTime = physicsTime = 0;
			PendingScene = ActiveScene = null;
			answers.Clear();
		}

		static bool Live(MonoBehaviour b) { return b && b.gameObject.activeInHierarchy; }

		/// <summary>Runs an SDK's answer at the start of the next frame, after the call has returned.</summary>
		internal static void NextFrame(Action answer) { answers.Add(answer); }

		static void Frame()
		{
			Action[] due = answers.ToArray();
			answers.Clear();
			foreach (Action answer in due) answer();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Live(b) && b.enabled && started.Add(b)) Call(b, "Start", null);
			double step = FrameTime * (double)Time.timeScale;
			physicsTime += step;
			while (physicsTime >= FrameTime * 0.999999)
			{
				physicsTime -= FrameTime;
				Time.deltaTime = FrameTime;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (Live(b) && b.enabled && started.Contains(b)) Call(b, "FixedUpdate", null);
			}
			GameTime += step;
			Time.deltaTime = (float)step;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Live(b) && b.enabled && started.Contains(b)) Call(b, "Update", null);
			RunInvocations();
			RunRoutines();
			if (PendingScene != null) LoadPendingScene();
		}

		static void LoadPendingScene()
		{
			string scene = PendingScene;
			PendingScene = null;
			ClearScene();
			ActiveScene = scene;
			if (SceneBuilder != null) SceneBuilder(scene);
		}

		static void ClearScene()
		{
			foreach (GameObject go in Objects) go.DestroyAll();
			Objects.Clear();
			behaviours.Clear();
			started.Clear();
			invocations.Clear();
			routines.Clear();
		}

		internal static void Add(MonoBehaviour b)
		{
			behaviours.Add(b);
			Call(b, "Awake", null);
		}

		internal static void Schedule(MonoBehaviour owner, string method, float time, float rate)
		{
			invocations.Add(new Invocation { Owner = owner, Method = method, Due = GameTime + time, Rate = rate });
		}

		internal static void Cancel(MonoBehaviour owner, string method)
		{
			invocations.RemoveAll(i => i.Owner == owner && i.Method == method);
		}

		static void RunInvocations()
		{
			bool ran = true;
			while (ran)
			{
				ran = false;
				foreach (Invocation i in invocations.ToArray())
				{
					if (!invocations.Contains(i) || i.Due > GameTime + 1e-9) continue;
					if (i.Rate > 0) i.Due += i.Rate; else invocations.Remove(i);
					if (i.Owner) Call(i.Owner, i.Method, null);
					else invocations.Remove(i);
					ran = true;
				}
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			var entry = new KeyValuePair<MonoBehaviour, Stack<IEnumerator>>(owner, new Stack<IEnumerator>());
			entry.Value.Push(routine);
			if (Step(entry.Value)) routines.Add(entry);
		}

		static void RunRoutines()
		{
			foreach (var entry in routines.ToArray())
				if (!entry.Key || !Step(entry.Value)) routines.Remove(entry);
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		static bool Step(Stack<IEnumerator> stack)
		{
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e); return false; }
				if (!more) { stack.Pop(); continue; }
				if (top.Current is IEnumerator inner) { stack.Push(inner); continue; }
				return true;
			}
			return false;
		}

		/// <summary>
		/// Calls a script's method, public or private, with the value when it takes one. As in
		/// Unity, an exception is logged and the loop goes on. False when there is no such method.
		/// </summary>
		internal static bool Call(MonoBehaviour target, string method, object value)
		{
			MethodInfo found = null;
			for (Type t = target.GetType(); t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == (value == null ? 0 : 1)))
						found = m;
			if (found == null) return false;
			try
			{
				found.Invoke(target, found.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}
}
