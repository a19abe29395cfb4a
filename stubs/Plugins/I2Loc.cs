// Stand-in for I2 Localization (I2.Loc.LocalizationManager): the languages are the header of the game's Resources/I2Languages.csv.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace I2.Loc {
	public static class LocalizationManager {
		static string[] languages;
		internal static string current;

		static string[] Languages {
			get {
				if (languages == null) languages = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv")).First().Trim().Split(',').Skip(1).ToArray();
				return languages;
			}
		}

		public static bool HasLanguage(string language) { return Array.IndexOf(Languages, language) >= 0; }

		public static string CurrentLanguage {
			// Until set, this gives the first CSV language; I2 starts from the saved or device
			// language.
			get { return current ?? Languages[0]; }
			set {
				if (!HasLanguage(value)) return;
				current = value;
				Host.Print("I2: language " + value);
			}
		}
	}
}
