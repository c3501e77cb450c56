// Stand-in for the Unity engine: time, screen, input, saved values, scenes, assets, the log and the immediate-mode GUI.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		/// <summary>The frame's step times timeScale.</summary>
		public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
	}

	public static class Screen
	{
		/// <summary>Set by the host.</summary>
		public static int width = 1334, height = 750;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Moved, Stationary }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host for a frame.</summary>
	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode? keyDown;
		internal static Touch? touch;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touch == null ? 0 : 1; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		public static Touch GetTouch(int index) { return touch.Value; }
	}

	/// <summary>Kept in memory; a missing key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	/// <summary>A load takes effect at the end of the frame.</summary>
	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			Request(index, index.ToString(), index >= 0 && index < Engine.Scenes.Count);
		}

		public static void LoadLevel(string name)
		{
			int index = Engine.Scenes.FindIndex(s => s.Key == name);
			Request(index, name, index >= 0);
		}

		static void Request(int index, string label, bool inBuild)
		{
			if (!inBuild)
			{
				Engine.Log("scene " + label + " is not part of this build");
				return;
			}
			Engine.pendingScene = index;
			Engine.pendingLabel = label;
		}
	}

	public static class Resources
	{
		/// <summary>A blank placeholder asset named after the last part of the path.</summary>
		public static T Load<T>(string path) where T : Object
		{
			T asset = (T)Activator.CreateInstance(typeof(T), true);
			asset.name = path.Split('/').Last();
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message.ToString()); }
	}

	public enum CameraClearFlags { Nothing }

	/// <summary>Keeps what was drawn in the frame's OnGUI for the host to read.</summary>
	public static class GUI
	{
		internal static readonly List<string> drawn = new List<string>();
		internal static string pressed, typed;

		public static GUISkin skin;
		public static Matrix4x4 matrix;

		public static void Label(Rect position, string text) { drawn.Add("label \"" + text + "\""); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

		public static bool Button(Rect position, string text)
		{
			drawn.Add("button \"" + text + "\"");
			return pressed == text;
		}

		public static string TextField(Rect position, string text)
		{
			text = typed ?? text;
			typed = null;
			drawn.Add("field \"" + text + "\"");
			return text;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
