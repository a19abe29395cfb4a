// Stand-in for UnityEngine's WWW (a real HTTP GET, sent to GAME_SERVER_URL), JsonUtility,
// SceneManagement, Events, Unity Ads (Advertisements) and the empty UnityEngine.UI namespace.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine {
	public class WWW {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text = string.Empty;
		public string error;
		public bool isDone = true;

		/// <summary>
		/// Unlike Unity's asynchronous WWW, the request completes inside the constructor, so isDone
		/// is already true; only the URL's path and query are kept and sent to the GAME_SERVER_URL
		/// host.
		/// </summary>
		public WWW(string url) {
			string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(server) || server == "off") {
				error = "Cannot resolve destination host";
				return;
			}
			try {
				text = client.GetStringAsync(server.TrimEnd('/') + new Uri(url).PathAndQuery).GetAwaiter().GetResult();
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}

	public static class JsonUtility {
		public static T FromJson<T>(string json) {
			return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) { Host.LoadSceneAtEndOfFrame(sceneName); }
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent {
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) { call(); } }
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string gameId, bool testMode) {
			isInitialized = true;
			Host.Print("Unity Ads: initialized with game id " + gameId + (testMode ? " (test mode)" : string.Empty));
		}

		public static void Show() { Host.Print("Unity Ads: a video ad plays"); }
	}
}

namespace UnityEngine.UI {
	// No UnityEngine.UI type is used; the namespace only has to exist for the scripts' using lines.
	internal static class Namespace {
	}
}
