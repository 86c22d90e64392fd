// A plain stand-in for the Unity engine: only the members that the scripts and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour {
		public static void print (object message) {
			Console.WriteLine(message);
		}

		// calls the component's method by name, private or not, as Unity calls Start, Update and OnGUI
		public void SendMessage (string methodName) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}

	public class GUIStyle { }
	public class Texture2D { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
	}

	public struct Quaternion {
		/// <summary>
		/// Left all zero here, unlike Unity, whose identity has w set to 1.
		/// </summary>
		public static readonly Quaternion identity;
	}

	// keeps only position and scale: the GUI here is not rotated
	public struct Matrix4x4 {
		internal Vector3 position, scale;
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { position = pos, scale = s };
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	// the display; the host may set another size
	public static class Screen {
		public static int width = 800, height = 1280;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// set by the host each frame: the key held, and the click in screen pixels from the top left
	public static class Input {
		public static KeyCode key;
		public static Vector3? click;
		public static bool GetKey (KeyCode k) {
			return key == k;
		}
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		/// <summary>
		/// Draws nothing here, unlike Unity, which paints the texture into the rect.
		/// </summary>
		public static void DrawTexture (Rect position, Texture2D image) { }
		public static void Label (Rect position, string text, GUIStyle style) {
			Console.WriteLine(text);
		}

		// true when this frame's click falls inside the rect as GUI.matrix places it on the screen
		public static bool Button (Rect r, string text, GUIStyle style) {
			Console.WriteLine($"Button ({r.x}, {r.y}, {r.width}, {r.height})");
			if (Input.click == null) return false;
			float x = (Input.click.Value.x - matrix.position.x) / matrix.scale.x;
			float y = (Input.click.Value.y - matrix.position.y) / matrix.scale.y;
			return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}
	}

	// records what was asked for, for the host to read
	public static class Application {
		public static string loadedLevelName, openedURL;
		public static bool quitCalled;
		// the player settings' identifier: Unity's default
		public static string bundleIdentifier = "com.Company.ProductName";
		/// <summary>
		/// Only records the name here; Unity goes on to load that scene.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}
		public static void Quit () {
			quitCalled = true;
			Console.WriteLine("Quit");
		}
		public static void OpenURL (string url) {
			openedURL = url;
			Console.WriteLine("OpenURL " + url);
		}
	}

	// kept in PlayerPrefs.txt in the working folder, one key=value a line
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path)) {
						int i = line.IndexOf('=');
						if (i > 0) prefs[line.Substring(0, i)] = line.Substring(i + 1);
					}
			}
			return prefs;
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return Prefs().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		}
		public static void SetInt (string key, int value) {
			Prefs()[key] = value.ToString();
		}
		public static string GetString (string key) {
			return Prefs().TryGetValue(key, out string v) ? v : "";
		}
		public static void SetString (string key, string value) {
			Prefs()[key] = value;
		}
		public static bool HasKey (string key) {
			return Prefs().ContainsKey(key);
		}
		public static void DeleteKey (string key) {
			Prefs().Remove(key);
		}
		public static void DeleteAll () {
			Prefs().Clear();
		}
		public static void Save () {
			File.WriteAllLines(path, Prefs().Select(p => p.Key + "=" + p.Value));
		}
	}
}
