// Stand-in for the Unity engine's player loop. Engine.Step() runs one frame of 0.02 s game time
// (times Time.timeScale); the host and the tests drive the game with it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static readonly List<(float time, Object obj)> destroys = new List<(float, Object)>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		/// <summary>Stand-in only: what other stand-ins answer after this frame, as a device's callbacks come later.</summary>
		public static readonly List<Action> later = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Clears the scene, the clock and the input, as at a fresh start of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) go.Kill();
			invokes.Clear(); destroys.Clear(); touching.Clear(); later.Clear();
			Time.time = Time.deltaTime = 0f; Time.frameCount = 0; Time.timeScale = 1f;
			Input.Release();
			Random.InitState(1);
			SceneManagement.SceneManager.pending = null;
		}

		internal static IEnumerable<GameObject> Scene => objects.Where(o => o.inScene && o.activeInHierarchy).ToList();

		static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

		public static void Step()
		{
			Time.frameCount++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			WakeAll();
			List<MonoBehaviour> scripts = Scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in scripts)
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale > 0)
				foreach (MonoBehaviour b in scripts) if (Live(b)) Call(b, "FixedUpdate");
			Triggers();
			foreach (MonoBehaviour b in scripts) if (Live(b)) Call(b, "Update");
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (!due.target.destroyed) Call(due.target, due.method);
			}
			foreach (MonoBehaviour b in scripts) if (Live(b)) Call(b, "LateUpdate");
			foreach (Animator a in Scene.SelectMany(o => o.components.OfType<Animator>()).ToList()) a.Tick();
			foreach (var due in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove(due);
				if (due.obj is GameObject go) go.Kill(); else ((Component)due.obj).Kill();
			}
			SceneManagement.SceneManager.Finish();
			foreach (Action a in later.ToList()) { later.Remove(a); a(); }
			Input.down = false;
		}

		/// <summary>Runs frames for the given game seconds (frames of 0.02 s).</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt(seconds / 0.02f); i++) Step();
		}

		/// <summary>Clicks the active, interactable button of that name; false when there is none.</summary>
		public static bool Click(string name)
		{
			Button b = Scene.Where(o => o.name == name).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b && b.interactable);
			b?.onClick.Invoke();
			return b != null;
		}

		/// <summary>Awake for what is new or newly active; each root wakes its own tree.</summary>
		internal static void WakeAll()
		{
			foreach (GameObject go in Scene.Where(o => o.transform.parent == null)) go.Wake();
		}

		internal static void Unload()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList()) go.Kill();
		}

		static void Triggers()
		{
			List<Collider> all = Scene.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			touching.RemoveWhere(p => !all.Contains(p.Item1) || !all.Contains(p.Item2) || !p.Item1.Overlaps(p.Item2));
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].Overlaps(all[j]) && touching.Add((all[i], all[j])))
					{
						all[i].gameObject.SendMessage("OnTriggerEnter", all[j]);
						all[j].gameObject.SendMessage("OnTriggerEnter", all[i]);
					}
		}

		internal static void Call(object target, string name, object arg = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
