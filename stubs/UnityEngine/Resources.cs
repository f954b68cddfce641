// Stand-in for UnityEngine's Resources: text and .wav files under Engine.ResourcesPath, prefabs registered with Engine.RegisterPrefab (Unity can't be had here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly string[] textExtensions = { ".json", ".txt", ".xml", ".bytes" };

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (typeof(GameObject).IsAssignableFrom(systemTypeInstance) || systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
			{
				GameObject prefab = Engine.Prefab(path);
				if (prefab != null) return prefab;
			}
			string dir = Path.GetDirectoryName(path), name = Path.GetFileName(path);
			return Files(dir).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
				.Select(f => Asset(f, path)).FirstOrDefault(a => a != null && systemTypeInstance.IsInstanceOfType(a));
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = path.TrimEnd('/');
			if (typeof(T) == typeof(GameObject))
				return Engine.PrefabPaths().Where(p => string.Equals(Path.GetDirectoryName(p)?.Replace('\\', '/') ?? "", dir, StringComparison.OrdinalIgnoreCase))
					.OrderBy(p => p, StringComparer.Ordinal).Select(p => (T)(Object)Engine.Prefab(p)).ToArray();
			return Files(dir).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Asset(f, (dir == "" ? "" : dir + "/") + Path.GetFileNameWithoutExtension(f))).OfType<T>().ToArray();
		}

		// Files directly in a Resources folder, the folder name matched without regard to case as Unity does.
		static IEnumerable<string> Files(string dir)
		{
			string at = Engine.ResourcesPath;
			foreach (string part in (dir ?? "").Split('/', '\\').Where(p => p != ""))
			{
				at = Directory.Exists(at) ? Directory.GetDirectories(at).FirstOrDefault(d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) : null;
				if (at == null) return Enumerable.Empty<string>();
			}
			return Directory.Exists(at) ? Directory.GetFiles(at) : Enumerable.Empty<string>();
		}

		static Object Asset(string file, string path)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant(), key = path + ext;
			if (cache.TryGetValue(key, out Object o)) return o;
			string name = Path.GetFileNameWithoutExtension(file);
			// Only these text extensions and .wav become assets here, and any other file, such as
			// an image, gives null where Unity would import it; a .wav gives a clip built from
			// just its name and length.
			if (textExtensions.Contains(ext)) o = new TextAsset(name, File.ReadAllBytes(file));
			else if (ext == ".wav") o = new AudioClip(name, WavLength(File.ReadAllBytes(file)));
			else return null;
			return cache[key] = o;
		}

		// Length in seconds: the data chunk's size over the fmt chunk's byte rate.
		static float WavLength(byte[] b)
		{
			int byteRate = 0;
			for (int i = 12; i + 8 <= b.Length; i += 8 + BitConverter.ToInt32(b, i + 4) + (BitConverter.ToInt32(b, i + 4) & 1))
			{
				string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
				if (id == "fmt ") byteRate = BitConverter.ToInt32(b, i + 16);
				else if (id == "data") return byteRate > 0 ? (float)BitConverter.ToInt32(b, i + 4) / byteRate : 0f;
			}
			return 0f;
		}
	}
}
