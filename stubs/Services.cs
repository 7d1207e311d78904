// Stand-in for the Unity engine's static services that the game's scripts call: time, input fed by
// the host, the build list, saved preferences, the log and the Android bridge (which prints each call).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		// Set by the host for one frame.
		public static bool buttonDown;
		public static KeyCode? keyDown, keyUp;

		public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Player.scenes.Count) Player.pending = index;
			else Console.WriteLine($"error: scene {index} is not in the build list");
		}

		public static void LoadLevel(string name)
		{
			int index = Player.scenes.FindIndex(s => s.name == name);
			if (index < 0) Console.WriteLine($"error: scene {name} is not in the build list");
			else LoadLevel(index);
		}
	}

	// Kept as key=value lines in PlayerPrefs.txt in the folder the host runs in.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> All => prefs ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => All.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => All[key] = value;
		public static void DeleteAll() => prefs = new Dictionary<string, int>();
		public static void Save() => File.WriteAllLines(path, All.Select(p => p.Key + "=" + p.Value));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}

	public class AndroidJavaObject
	{
		protected string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) => Console.WriteLine($"android: {className}.{methodName}({string.Join(", ", args)})");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)new AndroidJavaObject(className);
		}
	}
}

namespace UnityEngine.UI
{
	class Placeholder { }
}
