// Stand-in for the Unity engine: physics bodies and contacts, time, input, logging, PlayerPrefs,
// resources, levels, audio and URL escaping.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;

namespace UnityEngine {
	/// <summary>No gravity and no contact detection: each frame the player loop shrinks its velocity by
	/// drag·deltaTime of itself (never past zero), then moves it by its velocity.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity = Vector3.zero;
		public Vector3 angularVelocity = Vector3.zero;
		public float drag = 0;

		/// <summary>A push over one physics step on a mass of 1.</summary>
		public void AddForce(Vector3 force) {
			velocity += force * Time.deltaTime;
		}

		public void Sleep() {
			velocity = Vector3.zero;
			angularVelocity = Vector3.zero;
		}
	}

	public class CharacterController : Component {
		public bool SimpleMove(Vector3 speed) {
			transform.position += speed * Time.deltaTime;
			return true;
		}
	}

	public class MeshCollider : Component {
	}

	public class Collision {
		public readonly GameObject gameObject;

		internal Collision(GameObject other) {
			gameObject = other;
		}
	}

	public class ControllerColliderHit {
		public readonly GameObject gameObject;

		internal ControllerColliderHit(GameObject other) {
			gameObject = other;
		}
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	public enum KeyCode {
		A, D, S, W
	}

	public static class Input {
		public static bool GetKey(KeyCode key) {
			return Engine.keys.Contains(key);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in memory; read from the program's prefs file (one key=value a line) when it starts and
	/// written back by Application.Quit.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		internal static void Open(string path) {
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				int equals = line.IndexOf('=');
				if (equals > 0) values[line.Substring(0, equals)] = line.Substring(equals + 1);
			}
		}

		internal static void Save() {
			var lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue) {
			float value;
			return values.ContainsKey(key) && float.TryParse(values[key], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue) {
			return values.ContainsKey(key) ? values[key] : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value) {
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value) {
			values[key] = value ?? string.Empty;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public static class Resources {
		/// <summary>A blank placeholder object named after the path, not in the scene: the art is not part of
		/// the project.</summary>
		public static Object Load(string path) {
			return new GameObject(path, false);
		}
	}

	public class AsyncOperation {
		internal readonly string level;
		internal int tenths;

		internal AsyncOperation(string level) {
			this.level = level;
		}

		public float progress { get { return tenths / 10f; } }
		internal bool isDone { get { return tenths >= 10; } }
	}

	public static class Application {
		/// <summary>Switches at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			Engine.pendingLevel = name;
		}

		/// <summary>Progress rises by a tenth each frame; at 1 the level loads.</summary>
		public static AsyncOperation LoadLevelAsync(string name) {
			return Engine.loading = new AsyncOperation(name);
		}

		/// <summary>Writes PlayerPrefs and ends the host.</summary>
		public static void Quit() {
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	/// <summary>There is no audio device: playing does nothing.</summary>
	public class AudioSource : Component {
		public void Play() {
		}
	}

	public static class WWW {
		public static string EscapeURL(string s) {
			return WebUtility.UrlEncode(s);
		}

		public static string UnEscapeURL(string s) {
			return WebUtility.UrlDecode(s);
		}
	}
}
