// Stand-in for the Unity engine, a host these machines lack: its camera, GUI, gizmos and renderers,
// with only the members that the scripts call. Nothing is rendered: GUI and Gizmos record what they
// draw in a frame as text, for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Orthographic, looking along its own z axis.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject obj = GameObject.FindWithTag("MainCamera");
				return obj == null ? null : obj.GetComponent<Camera>();
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = transform.InverseTransformPoint(position);
			float pixels = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + local.x * pixels, Screen.height / 2f + local.y * pixels, local.z);
		}
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) {
			drawn.Add(text + " " + matrix + " " + color);
		}

		public static void DrawTexture(Rect position, Texture2D image) { }
	}

	/// <summary>
	/// Button is true in the frame in which the host clicks its caption; Toggle and VerticalSlider give
	/// back the value they are given, the slider's clamped to its range.
	/// </summary>
	public static class GUILayout {
		public static string click;

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }

		public static void Label(string text, GUIStyle style = null) {
			GUI.drawn.Add(text);
		}

		public static bool Button(string text) {
			GUI.drawn.Add("[" + text + "]");
			return text == click;
		}

		public static bool Toggle(bool value, string text) {
			GUI.drawn.Add((value ? "[x] " : "[ ] ") + text);
			return value;
		}

		public static float VerticalSlider(float value, float topValue, float bottomValue) {
			value = Mathf.Clamp(value, topValue, bottomValue);
			GUI.drawn.Add("slider " + value + " of " + topValue + " to " + bottomValue);
			return value;
		}
	}

	public class GUIStyle {
		public int fontSize = 12;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other) {
			fontSize = other.fontSize;
		}

		public Vector2 CalcSize(GUIContent content) {
			return new Vector2(content.text.Length * fontSize / 2f, fontSize);
		}
	}

	public class GUIContent {
		public string text;

		public GUIContent(string text) {
			this.text = text;
		}
	}

	public class Texture2D {
		public static readonly Texture2D whiteTexture = new Texture2D(1, 1);

		public readonly int width;
		public readonly int height;
		private readonly Color[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void Apply() { }
	}

	public class Material {
		public Texture2D mainTexture;
	}

	public static class Gizmos {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static readonly List<string> drawn = new List<string>();

		public static void DrawLine(Vector3 from, Vector3 to) { drawn.Add("line " + color + " " + from + " " + to); }
		public static void DrawCube(Vector3 center, Vector3 size) { drawn.Add("cube " + color + " " + center + " " + size); }
		public static void DrawWireSphere(Vector3 center, float radius) { drawn.Add("sphere " + color + " " + center + " " + radius); }
	}

	public class LineRenderer : Component {
		public Material material;
		private Vector3[] positions = new Vector3[0];

		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}
}
