// Stand-in for the Facebook SDK (Facebook.Unity): never logged in unless a test logs in; calls are printed and answered at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {
	public delegate void FacebookDelegate<T>(T result);

	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult {
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface IShareResult : IResult { }

	public interface ILoginResult : IResult { }

	public interface IGraphResult : IResult { }

	class Result : IShareResult, ILoginResult, IGraphResult {
		public string Error { get { return null; } }
		public bool Cancelled { get { return false; } }
		public string RawResult { get { return "{}"; } }
	}

	public static class FB {
		public static bool IsLoggedIn { get; internal set; }

		public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null) {
			Host.Print("FB: shared " + contentURL + " \"" + contentTitle + "\"");
			if (callback != null) callback(new Result());
		}

		/// <summary>
		/// Login succeeds at once with no Error, not Cancelled and no FB.Init; the SDK shows a
		/// login dialog and answers later.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null) {
			IsLoggedIn = true;
			Host.Print("FB: logged in");
			if (callback != null) callback(new Result());
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null) {
			string form = "";
			if (formData != null) foreach (KeyValuePair<string, string> kv in formData) form += " " + kv.Key + "=" + kv.Value;
			Host.Print("FB: " + method + " " + query + form);
			if (callback != null) callback(new Result());
		}
	}
}
