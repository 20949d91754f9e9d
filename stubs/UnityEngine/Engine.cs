// Stand-in for the Unity engine, a host these machines lack: the engine's part, which holds one scene
// and plays it frame by frame for the start and the tests, with the time, screen and level it gives.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject>();

		private static Action sceneBuilder;
		internal static bool loadRequested;

		/// <summary>
		/// Empties the scene and builds it through sceneBuilder, which Application.LoadLevel uses again.
		/// </summary>
		public static void Load(Action sceneBuilder) {
			Engine.sceneBuilder = sceneBuilder;
			scene.Clear();
			if(sceneBuilder != null) {
				sceneBuilder();
			}
		}

		/// <summary>
		/// Start once before a behaviour's first Update, then Update, LateUpdate, OnGUI and OnDrawGizmos
		/// on each enabled behaviour in the scene; GUI and Gizmos record what this frame draws.
		/// </summary>
		public static void PlayFrame() {
			GUI.drawn.Clear();
			Gizmos.drawn.Clear();
			foreach(string message in new[] { "Start", "Update", "LateUpdate", "OnGUI", "OnDrawGizmos" }) {
				foreach(MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
					if(behaviour.enabled && scene.Contains(behaviour.gameObject) && behaviour.started != (message == "Start")) {
						behaviour.started = true;
						behaviour.Send(message);
					}
				}
			}
			GUILayout.click = null;
			Time.time += Time.deltaTime;
			if(loadRequested) {
				loadRequested = false;
				Load(sceneBuilder);
			}
		}
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// A fixed step that floats hold exactly.
		/// </summary>
		public const float deltaTime = 1f / 64;
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Application {
		public static readonly int loadedLevel;

		/// <summary>
		/// The scene is emptied and built again at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) {
			Engine.loadRequested = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}
