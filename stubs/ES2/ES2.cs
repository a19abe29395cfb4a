// Stand-in for Easy Save 2 (ES2): "file?tag=name" paths; each file is a JSON object (tag -> value) under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES2 {
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	static JsonObject Read(string path, out string file, out string tag) {
		int q = path.IndexOf("?tag=");
		file = Path.Combine(Application.persistentDataPath, q < 0 ? path : path.Substring(0, q));
		tag = q < 0 ? null : path.Substring(q + 5);
		return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject();
	}

	/// <summary>
	/// A path without "?tag=" leaves tag null, so this stub cannot save or load it, whereas Easy
	/// Save 2 accepts untagged paths.
	/// </summary>
	static void Write<T>(T value, string path) {
		JsonObject o = Read(path, out string file, out string tag);
		o[tag] = JsonSerializer.SerializeToNode(value, options);
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, o.ToJsonString());
	}

	static T Get<T>(string path) {
		if (!Read(path, out string file, out string tag).TryGetPropertyValue(tag, out JsonNode n)) throw new KeyNotFoundException("ES2: no tag " + tag + " in " + file);
		return n == null ? default(T) : n.Deserialize<T>(options);
	}

	public static void Save<T>(T value, string path) { Write(value, path); }

	public static void Save<T>(List<T> value, string path) { Write(value, path); }

	public static void Save<K, V>(Dictionary<K, V> value, string path) { Write(value, path); }

	public static T Load<T>(string path) { return Get<T>(path); }

	public static List<T> LoadList<T>(string path) { return Get<List<T>>(path); }

	public static Dictionary<K, V> LoadDictionary<K, V>(string path) { return Get<Dictionary<K, V>>(path); }

	public static bool Exists(string path) {
		JsonObject o = Read(path, out string file, out string tag);
		return tag == null ? File.Exists(file) : o.ContainsKey(tag);
	}
}
