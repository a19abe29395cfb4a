// The start: plays the engine's part. It starts the game server stand-in (unless GAME_SERVER_URL is
// set), loads the Logo scene, runs frames until MainPlay is up, then reads the player's input lines
// and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program {
	public static void Main() {
		GameServer server = null;
		// Only when GAME_SERVER_URL is unset or empty is a local server started; its Url is
		// written back so later reads of the variable in this process see it.
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL"))) {
			server = GameServer.Start();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
		}
		Scenes.Start();
		// The first screen prints before any input, after Scenes.Start has run frames up to
		// MainPlay.
		Console.Write(ScreenText());
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Blank or all-space lines are skipped without echo, so Run never gets an empty word
			// list from here.
			if (line.Trim().Length == 0) {
				continue;
			}
			Console.WriteLine("> " + line);
			Console.Write(Run(line));
			Console.Write(ScreenText());
		}
		// Only a server started here is disposed; one named by an outside GAME_SERVER_URL is left
		// alone.
		if (server != null) {
			server.Dispose();
		}
	}

	/// <summary>Runs one of the player's input lines; answers what could not be done.</summary>
	public static string Run(string line) {
		// Runs of spaces collapse, so "tap  10 20" yields tap, 10 and 20; a missing argument
		// throws IndexOutOfRangeException, which the catch reports.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Invariant culture makes "0.5" parse the same under any locale.
		CultureInfo c = CultureInfo.InvariantCulture;
		try {
			switch (words[0]) {
			case "click":
				return Host.Click(words[1]) ? string.Empty : "nothing named " + words[1] + " can be clicked\n";
			case "tap":
				Host.Tap(float.Parse(words[1], c), float.Parse(words[2], c));
				break;
			case "key":
				// Enum.Parse matches the KeyCode name case-sensitively and throws
				// ArgumentException for an unknown one, which the catch turns into a message.
				Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "wait":
				Host.Wait(float.Parse(words[1], c));
				break;
			case "answer":
				if (!NativeScreen.Answer(int.Parse(words[1]))) {
					return "no such dialog button\n";
				}
				// One frame runs after an answer so its effect shows on the screen printed next.
				Host.Frame();
				break;
			case "pause":
				Host.Pause();
				break;
			case "resume":
				Host.Resume();
				break;
			default:
				return "lines: click NAME, tap X Y, key NAME, wait SECONDS, answer N, pause, resume\n";
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			return "could not read that line: " + e.Message + "\n";
		}
		return string.Empty;
	}

	static string ScreenText() {
		StringBuilder screen = new StringBuilder("--- " + Host.CurrentScene + " ---\n");
		foreach (GameObject go in Host.SceneObjects.Where(g => g.activeInHierarchy)) {
			foreach (UILabel label in go.GetComponents<UILabel>().Where(l => l.enabled)) {
				screen.Append(PathOf(go.transform) + ": " + label.text + "\n");
			}
			if (go.tag == LIB.FISH_TAG && go.GetComponent<FishController>() != null) {
				Vector3 p = go.transform.position;
				// Positions are shifted by 640 and 360 and truncated, so a fish at world (-100.7,
				// 50) prints as 539 410.
				screen.Append("fish " + go.name + " at " + (int)(p.x + 640f) + " " + (int)(p.y + 360f) + "\n");
			}
		}
		foreach (string line in NativeScreen.Lines()) {
			screen.Append("native: " + line + "\n");
		}
		foreach (string line in Host.TakePrinted()) {
			screen.Append("* " + line + "\n");
		}
		return screen.ToString();
	}

	static string PathOf(Transform t) {
		// Recurses up to the root, giving paths such as "UI Root/HUD/CoinLabel".
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}
}
