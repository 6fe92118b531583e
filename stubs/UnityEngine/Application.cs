// Stand-in of the engine's platform services (UnityEngine.Application, PlayerPrefs, Screen, QualitySettings, Cursor, Resources, TextAsset, ScreenCapture).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{

	public static class Application
	{
		internal static string s_dataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Data");
		public static string dataPath { get { return s_dataPath; } }
		/// <summary>
		/// isPlaying is fixed at true and isEditor at false in this stub, whereas Unity reports
		/// whether play mode or the editor is actually running.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string version { get; set; } = "1.0";
		public static void Quit() { Quit(0); }
		/// <summary>
		/// The exit code is ignored in this stub, unlike Unity, which passes it to the process on
		/// platforms that support it.
		/// </summary>
		public static void Quit(int exitCode) { EngineHost.RequestQuit(); }
	}

	// Settings kept in memory and written through to EngineHost.PlayerPrefsFile on each change.
	public static class PlayerPrefs
	{
		static JObject s_data;
		static string s_loadedFrom;

		static JObject Data
		{
			get
			{
				string file = EngineHost.PlayerPrefsFile;
				if (s_data != null && s_loadedFrom == file) return s_data;
				s_loadedFrom = file;
				string text = file != null && File.Exists(file) ? File.ReadAllText(file) : "";
				s_data = text.Trim().Length > 0 ? JObject.Parse(text) : new JObject();
				return s_data;
			}
		}
		internal static void Unload() { s_data = null; }
		static void Set(string key, string type, JToken value)
		{
			// Each Set writes the whole file at once in this stub, whereas Unity keeps changes in
			// memory until Save is called or the application quits.
			Data[key] = new JObject { ["t"] = type, ["v"] = value };
			Save();
		}
		static JToken Get(string key, string type)
		{
			JObject e = Data[key] as JObject;
			return e != null && (string)e["t"] == type ? e["v"] : null;
		}

		public static void SetInt(string key, int value) { Set(key, "i", value); }
		public static void SetFloat(string key, float value) { Set(key, "f", value); }
		public static void SetString(string key, string value) { Set(key, "s", value); }
		public static int GetInt(string key, int defaultValue) { JToken v = Get(key, "i"); return v != null ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { JToken v = Get(key, "f"); return v != null ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue) { JToken v = Get(key, "s"); return v != null ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return Data[key] != null; }
		public static void Save()
		{
			string file = EngineHost.PlayerPrefsFile;
			if (file == null || s_data == null) return;
			string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file));
			Directory.CreateDirectory(dir);
			File.WriteAllText(file, s_data.ToString());
		}
	}


	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1920 by 1080 here, unlike Unity, which reports the current window
		/// or display size.
		/// </summary>
		internal static int s_width = 1920, s_height = 1080;
		public static int width { get { return s_width; } }
		public static int height { get { return s_height; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public class TextAsset : Object
	{
		readonly byte[] m_bytes;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_bytes = System.Text.Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { m_bytes = bytes; }
		public string text
		{
			get
			{
				int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
				return System.Text.Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
			}
		}
		public override string ToString() { return text; }
	}

	// Assets are the files under Resources/ beside the program (src/Resources copied by the build), loaded as TextAssets.
	public static class Resources
	{
		internal static string Folder { get { return System.IO.Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		static string FindFile(string path)
		{
			string full = System.IO.Path.Combine(Folder, path.Replace('\\', '/'));
			string dir = System.IO.Path.GetDirectoryName(full), stem = System.IO.Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir))
				if (System.IO.Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta")) return f;
			return null;
		}
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			// Only TextAsset loads are served in this stub; Unity also loads other asset types,
			// which give null here.
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			string f = FindFile(path);
			if (f == null) return null;
			return new TextAsset(File.ReadAllBytes(f)) { name = System.IO.Path.GetFileNameWithoutExtension(f) };
		}
		public static Object[] FindObjectsOfTypeAll(Type type) { return EngineHost.FindAll(type, true); }
		public static T[] FindObjectsOfTypeAll<T>() where T : Object { return (T[])EngineHost.FindAll(typeof(T), true); }
		/// <summary>
		/// Nothing is freed in this stub, unlike Unity, which unloads assets no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public static class ScreenCapture
	{
		// Writes a blank (black, opaque) PNG of the screen's size times superSize.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			int s = Math.Max(1, superSize), w = Screen.width * s, h = Screen.height * s;
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + w * 3];
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, (uint)w); BigEndian(ihdr, 4, (uint)h); ihdr[8] = 8; ihdr[9] = 2;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", raw.ToArray()); Chunk(png, "IEND", new byte[0]);
			string dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filename));
			Directory.CreateDirectory(dir);
			File.WriteAllBytes(filename, png.ToArray());
		}
		static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8); s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFFu;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
			}
			byte[] c = new byte[4]; BigEndian(c, 0, crc ^ 0xFFFFFFFFu);
			s.Write(c, 0, 4);
		}
	}
}
