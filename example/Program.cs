// The host: loads the boot scene and runs frames of the engine on typed commands. Time is game
// time: `wait` runs its frames at once, and a click takes one frame.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		Scenes.Register();
		SceneManager.LoadScene("Boot");
		Console.WriteLine("Ghost run. Type help for the commands.");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splitting with empty entries removed means blank lines and runs of spaces give no
			// words, so they are skipped.
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try
			{
				switch (w[0])
				{
					case "quit": return;
					// A missing argument throws IndexOutOfRangeException and a bad number throws
					// FormatException; the catch below reports both.
					case "wait": Engine.Run(Number(w[1])); break;
					case "click":
						// A frame runs only when a button took the click, so the click's effects
						// show at once.
						if (Engine.Click(w[1])) Engine.Step();
						else Console.WriteLine("no active button " + w[1]);
						break;
					case "press": Input.Press(Number(w[1]), Number(w[2])); break;
					case "release": Input.Release(); break;
					case "show": Show(); break;
					default:
						Console.WriteLine("help | wait SECONDS | click NAME | press X Y | release | show | quit");
						Console.WriteLine("the pointer is in screen pixels, " + Screen.width + "x" + Screen.height + ", y up");
						break;
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				Console.WriteLine("missing or wrong argument; type help");
			}
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same on every machine whatever its locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Show()
	{
		Console.WriteLine($"time {Time.time:f2}{(Time.timeScale == 0 ? " (paused)" : "")}");
		Transform root = AppGame.app.ui.root;
		// Only active screens are printed, and Print skips inactive children as well.
		for (int i = 0; i < root.childCount; i++)
			if (root.GetChild(i).gameObject.activeSelf)
				Print(root.GetChild(i), 0);
		AudioSource music = AppGame.app.sound.music;
		Console.WriteLine("music: " + (music.isPlaying ? music.clip.name : "off"));
		foreach (string tag in new[] { "Player", "Boss", "Dog" })
		{
			GameObject go = GameObject.FindGameObjectWithTag(tag);
			// A Unity object converts to false when it is missing or destroyed, so this prints
			// "none".
			Console.WriteLine(tag + ": " + (go ? go.transform.position.ToString() : "none"));
		}
	}

	static void Print(Transform t, int depth)
	{
		string pad = new string(' ', depth * 2);
		Text text = t.GetComponent<Text>();
		Button button = t.GetComponent<Button>();
		Slider slider = t.GetComponent<Slider>();
		if (depth == 0) Console.WriteLine("[" + t.gameObject.name + "]");
		if (text) Console.WriteLine(pad + t.gameObject.name + ": " + text.text);
		if (button) Console.WriteLine(pad + "button " + t.gameObject.name + (button.interactable ? "" : " (disabled)"));
		if (slider) Console.WriteLine(pad + t.gameObject.name + " = " + slider.value.ToString("f2"));
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf)
				Print(t.GetChild(i), depth + 1);
	}
}
