// Stand-in for the Unity engine (not Unity): time, input, the application, the screen, the log, saved
// preferences, resources, yields and attributes, as the game's scripts use them. What the game asks of the
// device (quit, open a page, take a screenshot) is kept for the host to read back.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; private set; }

		public static float unscaledDeltaTime { get; private set; }

		public static float time { get; private set; }

		public static float realtimeSinceStartup { get; private set; }

		public static int frameCount { get; private set; }

		internal static void Step(float seconds)
		{
			deltaTime = seconds * timeScale;
			unscaledDeltaTime = seconds;
			time += deltaTime;
			realtimeSinceStartup += seconds;
			frameCount++;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
			frameCount = 0;
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly HashSet<int> buttonsDown = new HashSet<int>();

		/// <summary>Set by the host.</summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }

		/// <summary>HOST: the key is released in the next frame.</summary>
		public static void SetKeyUp(KeyCode key) { keysUp.Add(key); }

		/// <summary>HOST: the button is pressed in the next frame.</summary>
		public static void SetMouseButtonDown(int button) { buttonsDown.Add(button); }

		internal static void Clear()
		{
			keysUp.Clear();
			buttonsDown.Clear();
		}
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

	public enum SystemLanguage { English, Japanese }

	public static class Application
	{
		/// <summary>Set by the host; the game is built for Android.</summary>
		public static RuntimePlatform platform;

		public static SystemLanguage systemLanguage;

		/// <summary>HOST: what the game asked of the device.</summary>
		public static bool quitRequested;
		public static string openedURL, capturedScreenshot;

		public static string loadedLevelName { get; internal set; }

		static Application() { Reset(); }

		public static string persistentDataPath { get { return Path.Combine(AppContext.BaseDirectory, "persistent"); } }

		public static void Quit() { quitRequested = true; }

		public static void OpenURL(string url) { openedURL = url; }

		public static void CaptureScreenshot(string filename) { capturedScreenshot = filename; }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		internal static void Reset()
		{
			platform = RuntimePlatform.Android;
			systemLanguage = SystemLanguage.English;
			quitRequested = false;
			openedURL = capturedScreenshot = null;
			loadedLevelName = "";
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		/// <summary>The placeholder Resources/path.png shipped with the game, as a Sprite; null where there is none.</summary>
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) != typeof(Sprite) || !File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
			{
				return null;
			}
			return (T)(Object)new Sprite { name = Path.GetFileName(path) };
		}
	}

	public class YieldInstruction { }

	public class Coroutine : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class WWW
	{
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public abstract class PropertyAttribute : Attribute { }
}
