// Stand-in for the Unity engine, which can't be had here: the screen, the clock, the application
// and the input that the host sets for each frame.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public enum KeyCode { Space, Escape }

	public enum TouchPhase { Began }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return released.Contains(key);
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		internal static int frames;

		// Every frame is one fixed step.
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return frames * deltaTime; } }
	}

	public static class Application {
		// Read by the host after each frame.
		public static string levelRequested;
		public static bool quitRequested;

		public static void LoadLevel(string name) {
			levelRequested = name;
		}

		public static void Quit() {
			quitRequested = true;
		}

		// PERSISTENT_DATA_PATH, else a folder under the user's home; the folder is created.
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".climb");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
}
