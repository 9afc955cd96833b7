// Stand-in for Unity (UnityEngine): its static services. Input is the frame's, as the host gave it; GUI records
// what a frame drew, as text; the device (OpenURL, Quit) and Google Play games services (Social) only write what
// the game asked of them to the host log. This device has no Google account: Social answers each callback false.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	/// Kept in memory, for as long as the scene.
	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) => Engine.touch;
		public static bool GetKey(KeyCode key) => Engine.key == key;
	}

	/// A ray from a touch hits the object the host put under it.
	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit { transform = Engine.under?.transform };
			return Engine.under != null;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 768, height = 1024;
	}

	public static class Application {
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void Quit() { Engine.log.Add("Application.Quit()"); Engine.quit = true; }
		public static void OpenURL(string url) { Engine.log.Add("Application.OpenURL(" + url + ")"); }
	}

	/// What the host put under a path; a blank placeholder for a sprite it did not.
	public static class Resources {
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) => assets.GetValueOrDefault(path);
		public static T Load<T>(string path) where T : Object => (T)(Load(path) ?? (typeof(T) == typeof(Sprite) ? new Sprite { name = path } : null));
	}

	public class GUIStyle {
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		public static Color color;
		public static void Label(Rect position, string text, GUIStyle style) { Engine.drawn.Add(text); }

		/// True in the frame the host pressed the button with this label.
		public static bool Button(Rect position, string text, GUIStyle style) {
			Engine.drawn.Add("[" + text + "]");
			return text == Engine.press;
		}
	}

	public static class Social {
		public static LocalUser localUser = new LocalUser();
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Engine.log.Add("Social.ReportProgress(" + achievementID + ", " + progress + ")"); callback(false); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Engine.log.Add("Social.ReportScore(" + score + ", " + board + ")"); callback(false); }
		public static void ShowAchievementsUI() { Engine.log.Add("Social.ShowAchievementsUI()"); }
		public static void ShowLeaderboardUI() { Engine.log.Add("Social.ShowLeaderboardUI()"); }
	}

	public class LocalUser {
		public void Authenticate(Action<bool> callback) { Engine.log.Add("Social.localUser.Authenticate()"); callback(false); }
	}
}
