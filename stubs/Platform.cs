// Stand-in for the Unity engine's platform side (UnityEngine.dll): Input (set by the host), Screen with its SleepTimeout values, Camera,
// RenderSettings, Application, PlayerPrefs (a readable text file), Resources (files beside the program)
// and WWW (a real HTTP GET).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// True for the frame in which the button went down, as is anyKey for a key.
		public static bool mouseButtonDown;
		public static bool anyKey;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonDown;
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get { return Player.scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		// Perspective projection: screen x, y in pixels, z the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * position.z;
			float w = h * Screen.width / Screen.height;
			Vector3 view = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, position.z);
			return transform.position + transform.rotation * view;
		}
	}

	public static class Application
	{
		// The last address OpenURL was given.
		public static string openedURL;

		// The folder named by PERSISTENT_DATA_PATH, else one under the user's local data folder.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}

		// Writes PlayerPrefs and ends the player.
		public static void Quit()
		{
			PlayerPrefs.Save();
			Player.quit = true;
		}
	}

	// Kept in memory, written to PlayerPrefs.txt (key, type, value a line) on Save and Application.Quit.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> all
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (!File.Exists(file)) return prefs;
				foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				{
					prefs[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
				}
				return prefs;
			}
		}

		internal static void Reset()
		{
			prefs = null;
		}

		public static void SetInt(string key, int value) { all[key] = value; }
		public static void SetFloat(string key, float value) { all[key] = value; }
		public static void SetString(string key, string value) { all[key] = value ?? ""; }
		public static int GetInt(string key) { return all.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return all.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static string GetString(string key) { return all.TryGetValue(key, out object v) && v is string s ? s : ""; }

		public static void Save()
		{
			File.WriteAllLines(file, all.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public sealed class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	// Reads Resources/ beside the program: text files as TextAsset, .wav files as AudioClip.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (systemTypeInstance == typeof(TextAsset) && File.Exists(file + ".txt"))
			{
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
			}
			if (systemTypeInstance == typeof(AudioClip) && File.Exists(file + ".wav"))
			{
				byte[] wav = File.ReadAllBytes(file + ".wav");
				return new AudioClip { name = Path.GetFileName(path), length = (wav.Length - 44) / (float)BitConverter.ToInt32(wav, 28) };
			}
			return null;
		}
	}

	// A real HTTP GET (the process's proxy settings apply); a coroutine that yields it resumes when it is in.
	public sealed class WWW
	{
		readonly Task<string> request;

		public WWW(string url)
		{
			HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
			request = Task.Run(async () => await (await http.GetAsync(url)).Content.ReadAsStringAsync());
		}

		public string text
		{
			get
			{
				Wait();
				return request.IsCompletedSuccessfully ? request.Result : "";
			}
		}

		internal void Wait()
		{
			((IAsyncResult)request).AsyncWaitHandle.WaitOne();
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
