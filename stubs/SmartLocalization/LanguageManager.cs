// Stand-in for SmartLocalization's LanguageManager (the plug-in can't be had here): reads the language files
// Resources/Localization/Language.<code> (a JSON object of key -> text); "ru" is loaded first.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode;

		public SmartCultureInfo(string languageCode)
		{
			this.languageCode = languageCode;
		}
	}

	public class LanguageManager : MonoBehaviour
	{
		const string DefaultLanguage = "ru";

		static LanguageManager instance;

		Dictionary<string, string> texts = new Dictionary<string, string>();

		public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new GameObject("LanguageManager").AddComponent<LanguageManager>();
					instance.ChangeLanguage(DefaultLanguage);
				}
				return instance;
			}
		}

		public static void SetDontDestroyOnLoad()
		{
			DontDestroyOnLoad(Instance.gameObject);
		}

		// Null for a key the loaded language lacks.
		public string GetTextValue(string key)
		{
			string value;
			return key != null && texts.TryGetValue(key, out value) ? value : null;
		}

		// The device's language (CultureInfo.CurrentUICulture) when a language file exists for it, else null.
		public SmartCultureInfo GetDeviceCultureIfSupported()
		{
			string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			return Load(code) != null ? new SmartCultureInfo(code) : null;
		}

		public void ChangeLanguage(SmartCultureInfo culture)
		{
			ChangeLanguage(culture.languageCode);
		}

		public void ChangeLanguage(string languageCode)
		{
			TextAsset file = Load(languageCode);
			if (file == null)
			{
				Debug.LogError("LanguageManager: no language file for " + languageCode);
				return;
			}
			texts = JsonSerializer.Deserialize<Dictionary<string, string>>(file.text);
			CurrentlyLoadedCulture = new SmartCultureInfo(languageCode);
		}

		static TextAsset Load(string languageCode)
		{
			return Resources.Load<TextAsset>("Localization/Language." + languageCode);
		}
	}
}
