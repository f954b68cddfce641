using UnityEngine;
using SmartLocalization;

namespace Assets.Scripts.Com
{
	public class LocalizationController : SingletonMonoBehaviour<LocalizationController>
	{
		[SerializeField]
		private bool _useForceLang;

		[SerializeField]
		private string _localeID;

		protected override void Start ()
		{
			// Kept across scene loads so the chosen language is not reset on level change.
			LanguageManager.SetDontDestroyOnLoad ();
			// The locale forced in the inspector wins; else, with no supported device culture, the
			// language is left unchanged.
			SmartCultureInfo supportedLang = LanguageManager.Instance.GetDeviceCultureIfSupported ();
			if (_useForceLang) {
				LanguageManager.Instance.ChangeLanguage (_localeID);
			} else if (supportedLang != null) {
				Debug.Log (supportedLang.languageCode);
				LanguageManager.Instance.ChangeLanguage (supportedLang);
			} else {
				Debug.Log ("Supported Lang is null");
			}
		}
	}
}
