// Stand-in for Unity's Animator: no clip is animated. The scene gives it named clips (a trigger or
// bool name) with a length and events; events are sent with SendMessage as the clip's time passes.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public class Clip
		{
			public float length;
			public List<(float time, string method, GameObject receiver)> events = new List<(float, string, GameObject)>();
		}

		public Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
		/// <summary>The clip that starts when the Animator is enabled, and the state named while none plays.</summary>
		public string entry, defaultState;
		string playing;
		float time;
		bool entered;
		int plays;

		/// <summary>Stand-in only: adds a clip with its events, sent to this object unless a receiver is given.</summary>
		public Animator AddClip(string name, float length, params (float time, string method, GameObject receiver)[] events)
		{
			clips[name] = new Clip { length = length, events = new List<(float, string, GameObject)>(events) };
			return this;
		}

		public void SetTrigger(string name) => Play(name);

		public void SetBool(string name, bool value)
		{
			if (value) Play(name);
		}

		void Play(string name)
		{
			if (!clips.ContainsKey(name)) return;
			playing = name;
			time = 0f;
			entered = true;
			plays++;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(playing ?? defaultState);

		internal void Tick()
		{
			if (!enabled) { entered = false; return; }
			if (!entered) { entered = true; if (entry != null) Play(entry); }
			if (playing == null) return;
			Clip clip = clips[playing];
			int play = plays;
			float from = time;
			time += Time.deltaTime;
			foreach (var e in clip.events)
				if (e.time >= from && e.time < time)
				{
					(e.receiver ?? gameObject).SendMessage(e.method);
					if (plays != play) return;
				}
			if (time >= clip.length) playing = null;
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		public AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) => state == name;
	}
}
