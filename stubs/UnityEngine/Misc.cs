// Stand-in for Unity's small services, assets, components that draw nothing, and attributes.
using System;
using System.Collections.Generic;
using System.IO;
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		/// <summary>
		/// NextDouble never reaches 1, while Unity's Random.value can return 1.
		/// </summary>
		public static float value => (float)random.NextDouble();
	}
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs are kept only in memory, so they vanish with the process and Save does nothing,
		/// unlike Unity, which writes them to disk.
		/// </summary>
		private static Dictionary<string, object> prefs = new Dictionary<string, object>();
		private static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out object value) ? (T)value : defaultValue;
		public static int GetInt(string key) => Get(key, 0);
		public static float GetFloat(string key) => Get(key, 0f);
		public static string GetString(string key) => Get(key, "");
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void Save() { }
		public static void DeleteAll() => prefs.Clear();
	}
	public static class Screen
	{
		public static bool fullScreen;
		public static int width, height;
		/// <summary>
		/// Only stores the values; no window changes, unlike Unity.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}
	public static class Resources
	{
		private static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		// Host side, not Unity API.
		public static void Register(string path, GameObject prefab)
		{
			GameObject.scene.Remove(prefab);
			prefabs[path] = prefab;
		}
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (prefabs.TryGetValue(path, out GameObject prefab))
				return prefab;
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
		}
	}
	public class TextAsset : Object
	{
		public string text;
	}
	public class TextMesh : Component
	{
		public string text;
		public Color color;
	}
	public class SpriteRenderer : Component { }
	public class Camera : Behaviour { }
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
