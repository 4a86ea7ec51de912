// Stand-in for the Unity engine: IMGUI and GL draw nothing; each control is one line of the frame's
// screen (Engine.screen), and the host's clicks, holds, slides and typed text answer the controls.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUISkin : Object {
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class RenderTexture : Texture {
		public RenderTexture(int width, int height, int depth) {
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object {
		public bool SetPass(int pass) {
			return true;
		}
	}

	public enum ScaleMode {
		StretchToFill
	}

	public class GUILayoutOption {
		internal readonly float value;

		internal GUILayoutOption(float value) {
			this.value = value;
		}
	}

	public static class Screen {
		/// <summary>
		/// Always 1280 by 720 in this stub, whatever the window, whereas Unity reports the current
		/// screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		public static GUISkin skin;

		public static bool Button(Rect position, string text, string style) {
			return Engine.Button("Button", style, text);
		}

		/// <summary>True every frame the host holds it.</summary>
		public static bool RepeatButton(Rect position, string text, string style) {
			return Engine.Button("RepeatButton", style, text);
		}

		public static void Label(Rect position, string text) {
			Engine.Label(null, text);
		}

		public static void Label(Rect position, string text, string style) {
			Engine.Label(style, text);
		}

		public static void Box(Rect position, string text) {
			Engine.Draw("Box", null, text);
		}

		public static void Box(Rect position, Texture image) {
			Engine.Draw("Box", null, image == null ? null : image.name);
		}

		public static void DrawTexture(Rect position, Texture image) {
			Engine.Draw("DrawTexture", null, image == null ? null : image.name);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			DrawTexture(position, image);
		}

		/// <summary>Draws the window's contents at once.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, string style) {
			Engine.Draw("Window", style, text);
			func(id);
			return clientRect;
		}

		/// <summary>
		/// Nothing can scroll here, so the scroll position comes back unchanged, whereas Unity
		/// returns it moved by the user's scrolling.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			return scrollPosition;
		}

		public static void EndScrollView() {
		}

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, string slider, string thumb) {
			return Engine.Slider(value, topValue, bottomValue);
		}
	}

	public static class GUILayout {
		public static void Label(string text, params GUILayoutOption[] options) {
			Engine.Label(null, text);
		}

		public static void Label(string text, string style, params GUILayoutOption[] options) {
			Engine.Label(style, text);
		}

		public static bool Button(string text, string style, params GUILayoutOption[] options) {
			return Engine.Button("Button", style, text);
		}

		public static string TextField(string text, int maxLength) {
			return Engine.TextField(text, maxLength);
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) {
			return Engine.Slider(value, leftValue, rightValue);
		}

		public static void BeginArea(Rect screenRect) {
		}

		public static void EndArea() {
		}

		public static GUILayoutOption Width(float width) {
			return new GUILayoutOption(width);
		}

		public static GUILayoutOption Height(float height) {
			return new GUILayoutOption(height);
		}
	}

	/// <summary>Each triangle drawn adds its vertices, in 0..1 screen units, to the frame's screen.</summary>
	public static class GL {
		public const int TRIANGLES = 4;
		static readonly List<Vector3> vertices = new List<Vector3>();

		public static void LoadOrtho() {
		}

		/// <summary>
		/// This stub ignores the mode, and End always reads the vertices as triangles, unlike
		/// Unity, which draws lines or quads for those modes.
		/// </summary>
		public static void Begin(int mode) {
			vertices.Clear();
		}

		public static void Vertex3(float x, float y, float z) {
			vertices.Add(new Vector3(x, y, z));
		}

		public static void End() {
			for (int i = 0; i + 2 < vertices.Count; i += 3) {
				Engine.screen.Add("GL triangle " + vertices[i] + " " + vertices[i + 1] + " " + vertices[i + 2]);
			}
		}
	}
}
