// Stand-in for the Unity engine: the player loop, the scene and the host's side of the player
// (the frame's screen, clicks, held buttons, sliders, typed text, keys and contacts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The host's scene builders: makes the named scene's objects, false when it has none.</summary>
		static Func<string, bool> sceneBuilder;
		public static string scene = string.Empty;
		public static int frame;
		public static bool quit;
		/// <summary>The last frame's screen: one line a control, GL triangles included.</summary>
		public static readonly List<string> screen = new List<string>();
		/// <summary>What the player does: a click armed for one button, a held repeat button, slider values by
		/// their label, the text for the next text field and the keys held down.</summary>
		public static string click, held, typed;
		public static readonly Dictionary<string, float> slides = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<KeyValuePair<IEnumerator, MonoBehaviour>> coroutines = new List<KeyValuePair<IEnumerator, MonoBehaviour>>();
		static readonly List<GameObject[]> contacts = new List<GameObject[]>();
		static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static AsyncOperation loading;
		internal static string pendingLevel;
		static bool inGUI;
		static string lastLabel;

		/// <summary>Starts the program: a fresh engine, the prefs file read, the first scene loaded.</summary>
		public static void Start(Func<string, bool> builder, string prefsFile, string firstScene) {
			sceneBuilder = builder;
			frame = 0;
			Time.time = 0;
			quit = false;
			click = held = typed = null;
			slides.Clear();
			keys.Clear();
			PlayerPrefs.Open(prefsFile);
			LoadLevel(firstScene);
		}

		static void LoadLevel(string name) {
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			contacts.Clear();
			destroyed.Clear();
			loading = null;
			pendingLevel = null;
			scene = name;
			if (sceneBuilder == null || !sceneBuilder(name)) Debug.Log("no scene named " + name);
		}

		/// <summary>One frame of the player loop.</summary>
		public static void Frame() {
			frame++;
			screen.Clear();
			lastLabel = null;
			for (int i = 0; i < behaviours.Count; i++) {
				if (!behaviours[i].started) {
					behaviours[i].started = true;
					Call(behaviours[i], "Start", null);
				}
			}
			foreach (var routine in coroutines.ToArray()) {
				var op = routine.Key.Current as AsyncOperation;
				if ((op == null || op.isDone) && !routine.Key.MoveNext()) coroutines.Remove(routine);
			}
			Each("FixedUpdate");
			foreach (var go in objects.ToArray()) {
				Rigidbody body = go.rigidbody;
				if (body == null) continue;
				body.velocity *= Math.Max(0, 1 - body.drag * Time.deltaTime);
				go.transform.position += body.velocity * Time.deltaTime;
			}
			foreach (var pair in contacts.ToArray()) {
				pair[0].SendMessage("OnCollisionStay", new Collision(pair[1]));
				pair[1].SendMessage("OnCollisionStay", new Collision(pair[0]));
			}
			Each("Update");
			Each("OnPostRender");
			inGUI = true;
			Each("OnGUI");
			inGUI = false;
			foreach (var go in destroyed) {
				objects.Remove(go);
				behaviours.RemoveAll(b => b.gameObject == go);
				coroutines.RemoveAll(r => r.Value.gameObject == go);
				contacts.RemoveAll(c => c[0] == go || c[1] == go);
			}
			destroyed.Clear();
			Time.time += Time.deltaTime;
			if (loading != null) {
				loading.tenths++;
				if (loading.isDone) pendingLevel = loading.level;
			}
			if (pendingLevel != null) LoadLevel(pendingLevel);
		}

		/// <summary>Contact between a and b begins or ends. A CharacterController on a gets
		/// OnControllerColliderHit instead; a contact that lasts gets OnCollisionStay each frame.</summary>
		public static void Contact(GameObject a, GameObject b, bool begins) {
			if (a.GetComponent<CharacterController>() != null) {
				if (begins) a.SendMessage("OnControllerColliderHit", new ControllerColliderHit(b));
				return;
			}
			if (begins) contacts.Add(new[] { a, b });
			else contacts.RemoveAll(c => c[0] == a && c[1] == b);
			string message = begins ? "OnCollisionEnter" : "OnCollisionExit";
			a.SendMessage(message, new Collision(b));
			b.SendMessage(message, new Collision(a));
		}

		internal static void Destroy(GameObject go) {
			destroyed.Add(go);
		}

		static void Each(string method) {
			foreach (var behaviour in behaviours.ToArray()) {
				if (behaviour.started) Call(behaviour, method, null);
			}
		}

		/// <summary>Calls a script's method whatever its access; a fault is logged and the frame goes on, as in
		/// the engine.</summary>
		internal static void Call(MonoBehaviour behaviour, string method, object value) {
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return;
			try {
				info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e) {
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + behaviour.GetType().Name + "." + method + ")");
			}
		}

		internal static void Draw(string kind, string style, string text) {
			if (!inGUI) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
			text = (text ?? string.Empty).Replace('\n', ' ').Trim();
			screen.Add(kind + (style == null ? string.Empty : " [" + style + "]") + (text.Length == 0 ? string.Empty : " " + text));
		}

		internal static void Label(string style, string text) {
			Draw("Label", style, text);
			lastLabel = text;
		}

		internal static bool Button(string kind, string style, string text) {
			Draw(kind, style, text);
			if (kind == "RepeatButton" && held != null && (text == held || style == held)) return true;
			if (click == null || (text != click && style != click)) return false;
			click = null;
			return true;
		}

		/// <summary>The host's value for the label drawn last, kept between the slider's two end values.</summary>
		internal static float Slider(float value, float end1, float end2) {
			Draw("Slider", null, value.ToString());
			float set;
			if (lastLabel != null && slides.Remove(lastLabel.Trim(), out set)) return Math.Clamp(set, Math.Min(end1, end2), Math.Max(end1, end2));
			return value;
		}

		internal static string TextField(string text, int maxLength) {
			Draw("TextField", null, text);
			if (typed == null) return text;
			string result = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			typed = null;
			return result;
		}
	}
}
