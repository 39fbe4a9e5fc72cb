// A plain stand-in for the Unity engine, which can't run here: only the members that
// src/logicscript.cs calls, plus the few values that the host in example/ sets or reads.
// Nothing is rendered or played; GUI calls are recorded for the current frame instead.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class MonoBehaviour {
	}

	public class GameObject {
		// No scene is loaded here, so no object carries a tag.
		public static GameObject FindGameObjectWithTag(string tag) { return null; }
		public object GetComponent(Type type) { return null; }
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
	}

	public class Texture {
		public string name;
	}

	public class AudioSource {
		public string name;
		public void Play() { Console.WriteLine("play " + name); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) { return p.x >= x && p.x <= x + width && p.y >= y && p.y <= y + height; }
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Input {
		// As in Unity, y counts from the bottom of the screen.
		public static Vector3 mousePosition;
		public static bool mouseButtonReleased;
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseButtonReleased; }
	}

	public static class PlayerPrefs {
		static string file;
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		// The plain text file the values are kept in, a "key value" line each; setting it loads that file.
		public static string path {
			set {
				file = value;
				values.Clear();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						string[] parts = line.Split(' ');
						values[parts[0]] = int.Parse(parts[1]);
					}
				}
			}
		}

		public static int GetInt(string key) {
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) {
				lines.Add(pair.Key + " " + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf {
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class GUI {
		// What the current frame drew: kind, rect (y from the top), text, and style or texture name.
		public static readonly List<(string kind, Rect rect, string text, string name)> drawn = new List<(string, Rect, string, string)>();
		// Where this frame's mouse release fell, in GUI coordinates; null when there was none.
		public static Vector3? release;

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(("Label", position, text, style.name)); }
		public static void Box(Rect position, string text, GUIStyle style) { drawn.Add(("Box", position, text, style.name)); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add(("DrawTexture", position, string.Empty, image.name)); }

		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add(("Button", position, text, style.name));
			return release.HasValue && position.Contains(release.Value);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image.name, style); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool quitting;
		// There is no browser here, so the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
		public static void Quit() { quitting = true; }
	}
}
