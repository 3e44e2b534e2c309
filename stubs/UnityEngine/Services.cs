// Stand-in for Unity's static services: Time, Input, Application, Screen, Debug, PlayerPrefs, Resources, GUI, Gizmos and WWW.
// PlayerPrefs keeps its values in the file named by PLAYERPREFS_FILE (default PlayerPrefs.txt).
// WWW sends every request to WWW_HOST (host:port on this machine, default 127.0.0.1:8000) in place of the URL's host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine {
	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode { Escape, Space }

	// Input held by the example: keys down for the current frame, axes and the tilt.
	public static class Input {
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static bool anyKey { get { return keys.Count > 0; } }
		/// <summary>
		/// Same test as GetKey: a key in the set counts as both held and just pressed, whereas
		/// Unity tells the two apart.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// An axis that was never set gives 0 here, whereas Unity throws for an axis that is not
		/// set up.
		/// </summary>
		public static float GetAxis(string axisName) { float value; axes.TryGetValue(axisName, out value); return value; }
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static string loadedLevelName;
		public static bool quitRequested;
		/// <summary>
		/// Always Android, whatever machine runs the program.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int levelCount { get { return Engine.Scenes.Count; } }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string levelName) { LoadLevel(levelName); return new AsyncOperation(); }
		// No store or browser here: prints the address.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { quitRequested = true; }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720, whereas Unity reports the real display.
		/// </summary>
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, object> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath)) {
						var f = line.Split('\t');
						values[f[0]] = f[1] == "i" ? int.Parse(f[2]) : f[1] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
					}
				return values;
			}
		}

		static T Get<T>(string key, T fallback) {
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : fallback;
		}

		static void Set(string key, object value) {
			Values[key] = value;
			// Rewrites the whole file on every set, whereas Unity keeps changes until Save or
			// quit.
			File.WriteAllLines(FilePath, values.Select(v => v.Key + "\t" + (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { values = new Dictionary<string, object>(); File.Delete(FilePath); }
	}

	public static class Resources {
		// Reads Resources/<path>.png beside the built program.
		public static Object Load(string path, Type systemTypeInstance) {
			// Reads only PNG files, as textures, and ignores the type asked for.
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			var texture = Texture2D.FromPng(File.ReadAllBytes(file));
			texture.name = path;
			return texture;
		}
	}

	public static class GUI {
		public static int depth;
		public static Color color = new Color(1, 1, 1, 1);
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public class WWW : YieldInstruction {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly byte[] bytes;
		public readonly string error;

		// A GET that is done before the constructor returns.
		public WWW(string url) {
			var uri = new UriBuilder(url);
			var host = (Environment.GetEnvironmentVariable("WWW_HOST") ?? "127.0.0.1:8000").Split(':');
			uri.Host = host[0];
			uri.Port = int.Parse(host[1]);
			try {
				using (var answer = client.GetAsync(uri.Uri).Result) {
					bytes = answer.Content.ReadAsByteArrayAsync().Result;
					if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
		}

		public string data { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return bytes == null ? null : Texture2D.FromPng(bytes); } }
	}
}
