// Stand-in for the Unity engine: the player's services (scenes, time, saved settings, resources, screen).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName = string.Empty;
		public static int loadedLevel = -1;
		public static string dataPath = Path.GetFullPath ("Assets");
		/// <summary>The last address OpenURL was asked to open.</summary>
		public static string openedURL;

		/// <summary>The scene loads at the next Engine.Frame, as Unity loads at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Engine.sceneToLoad = name;
		}

		public static void LoadLevel (int index) {
			LoadLevel (Engine.scenes[index]);
		}

		public static void OpenURL (string url) {
			openedURL = url;
			System.Console.WriteLine ("open " + url);
		}

		public static void Quit () {
			// Only sends the message in this stub, and the program goes on running, while Unity's
			// player would close.
			Engine.Send (Engine.objects, "OnApplicationQuit", null);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time;

		public static float deltaTime {
			// Every frame lasts a fixed 0.02 s of game time in this stub, unlike Unity, which
			// measures the real frame time.
			get { return 0.02f * timeScale; }
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// This stub keeps values only in memory for the current run, unlike Unity, which keeps
		/// them between runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue) {
			return values.TryGetValue (key, out object value) ? (int)value : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue) {
			return values.TryGetValue (key, out object value) ? (float)value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void SetFloat (string key, float value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		/// <summary>A TextAsset read from Application.dataPath/Resources/path.txt, or null.</summary>
		public static Object Load (string path) {
			string file = Path.Combine (Application.dataPath, "Resources", path + ".txt");
			return File.Exists (file) ? new TextAsset { name = path, text = File.ReadAllText (file) } : null;
		}

		public static T Load<T> (string path) where T : Object {
			return Load (path) as T;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public static class Screen {
		public static int height = 1280;
		public static float dpi = 320;
	}

	public static class QualitySettings {
		static int level;

		public static void SetQualityLevel (int index) {
			level = index;
		}

		public static int GetQualityLevel () {
			return level;
		}
	}

	public class SerializeField : System.Attribute {
	}

	public class RangeAttribute : System.Attribute {
		public RangeAttribute (float min, float max) {
		}
	}

	public class AddComponentMenu : System.Attribute {
		public AddComponentMenu (string menuName) {
		}
	}
}

namespace UnityEngine.Serialization {
	public class FormerlySerializedAs : System.Attribute {
		public FormerlySerializedAs (string oldName) {
		}
	}
}

namespace UnityEngine.Events {
	public class UnityEvent {
	}
}
