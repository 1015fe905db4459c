// Stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): values only, nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction a) => listeners.Add(a);
		public void Invoke() { foreach (UnityAction a in listeners.ToList()) a(); }

		/// <summary>The copy of an instantiated tree: listeners on objects of the tree point at their copies.</summary>
		internal UnityEvent Copy(Dictionary<Object, Object> map)
		{
			var e = (UnityEvent)MemberwiseClone();
			e.listeners = listeners.Select(a => a.Target is Object o && map.TryGetValue(o, out Object n)
				? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), n, a.Method) : a).ToList();
			return e;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		/// <summary>About 15 pixels a character.</summary>
		public float preferredWidth => text.Length * 15f;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class HorizontalLayoutGroup : Behaviour { }
}
