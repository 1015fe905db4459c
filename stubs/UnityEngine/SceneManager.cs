// Stand-in for Unity's scene loading: scenes are builder methods of the game, registered by name.
// A load destroys all but the DontDestroyOnLoad objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Stand-in only: the scenes, each a method that builds its objects.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static (string name, AsyncOperation op)? pending;

		public static void LoadScene(string name)
		{
			Engine.Unload();
			scenes[name]();
			Engine.WakeAll();
		}

		/// <summary>The load happens at the end of the frame; progress is 1 once it is done.</summary>
		public static AsyncOperation LoadSceneAsync(string name)
		{
			var op = new AsyncOperation();
			pending = (name, op);
			return op;
		}

		internal static void Finish()
		{
			if (pending == null) return;
			var (name, op) = pending.Value;
			pending = null;
			LoadScene(name);
			op.progress = 1f;
			op.isDone = true;
		}
	}
}
