// Stand-in for the engine's assets and services used by src/: Sprite, Font, AudioClip, AudioSource, Resources,
// PlayerPrefs and Application. Resources.Load gives blank placeholder assets named by the path's file name; a
// placeholder sound lasts one second. PlayerPrefs are kept in the file that VOCA_PLAYERPREFS names (memory only when
// unset). Application.OpenURL is recorded in EngineHost.OpenedURLs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
		internal float width = 100, height = 100;
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		private float playedAt = float.NaN;

		public bool isPlaying { get { return clip != null && !float.IsNaN(playedAt) && Time.time < playedAt + clip.length; } }
		public void Play() { playedAt = Time.time; }
		public void Stop() { playedAt = float.NaN; }
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object, new()
		{
			string key = typeof(T).Name + ":" + path;
			if (!loaded.TryGetValue(key, out Object asset))
				loaded[key] = asset = new T { name = Path.GetFileNameWithoutExtension(path) };
			return (T)asset;
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;

		private static string file { get { return Environment.GetEnvironmentVariable("VOCA_PLAYERPREFS"); } }

		private static Dictionary<string, string> all()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (!string.IsNullOrEmpty(file) && File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
				}
			return values;
		}

		private static void save()
		{
			if (!string.IsNullOrEmpty(file))
				File.WriteAllLines(file, all().Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
		}

		public static string GetString(string key, string defaultValue)
		{
			return all().TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) { all()[key] = value; save(); }

		public static void DeleteKey(string key) { all().Remove(key); save(); }
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			EngineHost.OpenedURLs.Add(url);
			Debug.Log("OpenURL " + url);
		}
	}

	public enum FontStyle { Normal, Bold }

	public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter, MiddleRight }
}
