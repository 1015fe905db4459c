// Stand-in for the Unity engine's value types, clock, input, camera, colliders, sound and storage:
// only what the game calls, with no rendering and no art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public override string ToString() => $"({x:f2}, {y:f2}, {z:f2})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color Lerp(Color x, Color y, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
		public static float Clamp01(float v) => Math.Clamp(v, 0f, 1f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	/// <summary>A fixed seed, so every run of the program plays the same.</summary>
	public static class Random
	{
		static System.Random random = new System.Random(1);
		public static void InitState(int seed) => random = new System.Random(seed);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public static float time, deltaTime;
		public static float timeScale = 1f;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held;
		internal static bool down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		/// <summary>Stand-in only: the pointer goes down at screen pixels (x, y) and stays down.</summary>
		public static void Press(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			down = !held;
			held = true;
		}

		public static void Release() => held = down = false;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 7.5f;
		public static Camera main => Engine.Scene.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		/// <summary>Orthographic: the screen's centre is the camera's position; z is the distance in front of it.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize * 2f, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * w, c.y + (p.y / Screen.height - 0.5f) * h, c.z + p.z);
		}
	}

	/// <summary>An axis-aligned box around the object (z is not looked at).</summary>
	public class Collider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Overlaps(Collider o)
		{
			Vector3 a = transform.position + center, b = o.transform.position + o.center;
			return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
		}
	}

	public class Material { public Color color = new Color(1, 1, 1, 1); }

	public class SpriteRenderer : Behaviour { public Material material = new Material(); }

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	/// <summary>A blank placeholder: no sound data, only its name.</summary>
	public class AudioClip : Object { }

	/// <summary>Plays nothing aloud; it records the names of the clips it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public readonly List<string> played = new List<string>();
		public void Play() { isPlaying = clip != null; if (isPlaying) played.Add(clip.name); }
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip c) => played.Add(c.name);
	}

	public class TextAsset : Object { public string text; }

	public static class Resources
	{
		/// <summary>A TextAsset is read from the Resources folder beside the program; any other asset is a blank placeholder of that name.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			if (typeof(T) != typeof(TextAsset)) return new T { name = Path.GetFileName(path) };
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
		}
	}

	public static class Application
	{
		/// <summary>The user's own data folder; tests point it elsewhere.</summary>
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "ghost");
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
	}
}
