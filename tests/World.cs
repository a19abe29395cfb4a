using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for one test: its own save folder, its own game server stand-in (or no network),
/// and the example's scenes started as `dotnet run --project example` starts them.
/// </summary>
public sealed class World : IDisposable {
	readonly string dataPath = Path.Combine(Path.GetTempPath(), "fish-test-" + Guid.NewGuid());
	readonly GameServer server;
	public readonly List<string> Printed = new List<string>();

	public World(bool network = true, string platform = null, string country = null, bool start = true) {
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
		Environment.SetEnvironmentVariable("UNITY_PLATFORM", platform);
		Environment.SetEnvironmentVariable("GAME_SERVER_COUNTRY", country);
		if (network) {
			server = GameServer.Start();
		}
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", network ? server.Url : "off");
		if (start) {
			Restart();
		}
	}

	/// <summary>Starts the game again on the same saves, as a second launch does.</summary>
	public void Restart() {
		Scenes.Start();
		Take();
	}

	/// <summary>Runs the player's input lines, as the example reads them.</summary>
	public World Run(params string[] lines) {
		foreach (string line in lines) {
			Assert.Equal(string.Empty, Program.Run(line));
		}
		return this;
	}

	/// <summary>What the stand-ins printed since the last call (all of it stays in Printed).</summary>
	public List<string> Take() {
		List<string> lines = Host.TakePrinted();
		Assert.DoesNotContain(lines, l => l.StartsWith("Exception"));
		Printed.AddRange(lines);
		return lines;
	}

	public static GameObject Find(string name) {
		return Host.SceneObjects.First(g => g.name == name);
	}

	public static T Get<T>(string name) {
		return Find(name).GetComponent<T>();
	}

	public static string Text(string name) {
		return Get<UILabel>(name).text;
	}

	public static List<FishController> Fish() {
		return Host.SceneObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<FishController>()).Where(f => f != null && f.tag == LIB.FISH_TAG).ToList();
	}

	/// <summary>Taps at a world point, converted to the screen pixels a player taps.</summary>
	public World TapAt(Vector3 world) {
		Host.Tap(world.x + 640f, world.y + 360f);
		return this;
	}

	public static T Saved<T>(string tag) {
		return ES2.Load<T>("Core.dll?tag=" + tag);
	}

	public void Dispose() {
		Take();
		if (server != null) {
			server.Dispose();
		}
		if (Directory.Exists(dataPath)) {
			Directory.Delete(dataPath, true);
		}
	}
}
