// Stand-in for Unity's runtime services (engine stand-in): time, input, application, screen, device id, PlayerPrefs, console, coroutines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		internal static int frameCount;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public enum KeyCode
	{
		None, Escape, Mouse0
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Touch[] touchList = new Touch[0];

		public static Vector3 acceleration { get; internal set; }
		// as Unity does by default, the first touch is also mouse button 0 at its position
		public static Vector3 mousePosition { get { return touchList.Length > 0 ? (Vector3)touchList[0].position : Vector3.zero; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key) || key == KeyCode.Mouse0 && GetMouseButtonDown(0); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touchList.Length > 0 && touchList[0].phase == TouchPhase.Began; }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		// no gamepad is attached to the host
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static string[] GetJoystickNames() { return new string[0]; }
	}

	public enum EventType { KeyDown, KeyUp, Repaint }

	public class Event
	{
		public static Event current { get; internal set; }
		public EventType type = EventType.Repaint;
		public KeyCode keyCode;
		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public class AsyncOperation : YieldInstruction
	{
		internal int framesLeft = 10;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		/// <summary>
		/// Always Android, even in the editor, and the next two names are fixed; Unity reports the
		/// platform actually running and the names from the player settings.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string identifier { get { return "com.game.app"; } }
		public static string productName { get { return "Game"; } }
		public static int loadedLevel { get { return Host.current.index; } }
		public static string loadedLevelName { get { return Host.current.name; } }

		public static void LoadLevel(int index) { Host.RequestLevel(Host.SceneAt(index), null); }
		public static void LoadLevel(string name) { Host.RequestLevel(Host.SceneNamed(name), null); }
		public static AsyncOperation LoadLevelAsync(int index) { return Host.RequestLevel(Host.SceneAt(index), new AsyncOperation()); }
		public static AsyncOperation LoadLevelAsync(string name) { return Host.RequestLevel(Host.SceneNamed(name), new AsyncOperation()); }
		/// <summary>
		/// Only prints the address; Unity hands it to the device to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080; Unity reports the real screen, which can change with orientation.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	// the device is this machine
	public static class SystemInfo
	{
		/// <summary>
		/// The machine's name stands in; Unity gives an identifier unique to the device.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		/// <summary>
		/// Prefs go to a text file named by the PLAYERPREFS environment variable, or in the working
		/// folder; Unity keeps them in the platform's own store.
		/// </summary>
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		// one "key<TAB>type<TAB>value" a line; type i, f or s
		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object>();
					if (File.Exists(Path))
						foreach (string line in File.ReadAllLines(Path)) {
							string[] p = line.Split(new[] { '\t' }, 3);
							if (p.Length == 3)
								prefs[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
									: p[1] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : p[2].Replace("\\n", "\n");
						}
				}
				return prefs;
			}
		}

		static T Get<T>(string key, T defaultValue) {
			object v;
			return Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetFloat(string key, float value) { Prefs[key] = value; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); }
		public static void DeleteAll() { Prefs.Clear(); }

		public static void Save() {
			File.WriteAllLines(Path, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t"
				+ (p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture)
					: Convert.ToString(p.Value, CultureInfo.InvariantCulture).Replace("\n", "\\n"))));
		}

		// forget what is in memory, so that the next use reads the file again, as a new start of the game does
		internal static void Reload() { prefs = null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		/// <summary>
		/// Draws nothing; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
		internal float resumeAt;
		internal int started;
		internal object waitFor;
		internal bool done;
	}

	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
}
