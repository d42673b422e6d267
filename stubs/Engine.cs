// Stand-in for the Unity engine's static services (player settings, scene loading, time, input,
// screen, immediate-mode GUI, resources, log): only the members the scripts, the example and the
// tests call, with the behaviours listed in shared/design.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		public static int GetInt(string key, int defaultValue = 0) => Host.prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => Host.prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => Host.prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => Host.prefs[key] = value;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int targetFrameRate;
		public static int loadedLevel => Host.loadedLevel;
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

		public static void LoadLevel(int index) => Host.pendingLevel = index;

		public static void LoadLevel(string name) {
			int index = Host.scenes.FindIndex(s => s.name == name);
			if (index < 0) Debug.Log("Error: Level '" + name + "' is not in the build list");
			else LoadLevel(index);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime => timeScale / 60;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static bool mouseButtonDown, mouseButton, mouseButtonUp;
		public static List<Touch> touches = new List<Touch>();

		public static float GetAxis(string axis) => axes.TryGetValue(axis, out var v) ? v : 0;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
		public static bool GetMouseButton(int button) => button == 0 && mouseButton;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseButtonUp;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState active = new GUIStyleState(), normal = new GUIStyleState();
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI {
		public static GUISkin skin;
		public static Color color;
		public static int depth;

		public static void DrawTexture(Rect rect, Texture2D texture) => Host.drawn.Add((texture, rect, GUIUtility.rotation));

		public static bool Button(Rect rect, string text) {
			DrawTexture(rect, skin?.button.normal.background);
			return Input.mouseButtonDown && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class GUIUtility {
		internal static float rotation;
		public static void RotateAroundPivot(float angle, Vector2 pivot) => rotation += angle;
	}

	public static class Resources {
		public static Object Load(string path, Type type) {
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			var png = File.ReadAllBytes(file);
			int Size(int at) => png.Skip(at).Take(4).Aggregate(0, (n, b) => n << 8 | b);
			var texture = new Texture2D(Size(16), Size(20)) { name = path };
			if (type != typeof(GUISkin)) return texture;
			var skin = new GUISkin { name = path };
			skin.button.active.background = skin.button.normal.background = texture;
			return skin;
		}
	}

	public static class Debug {
		public static void Log(object message) => Host.Log(message?.ToString());
	}
}
