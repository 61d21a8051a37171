// Plain stand-in for I2 Localization (namespace I2.Loc), written from the calls in src/:
// SetLanguage picks the current language, Localize keeps the term of its text. No language source
// ships, so nothing is translated: texts stay as the scripts set them.
// For the host: LocalizationManager.CurrentLanguage reads the language last applied; Localize.Term
// reads the term last set. SetLanguage.Instance makes a SetLanguage object if the scene has none.
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		public static string CurrentLanguage { get; set; } = "English";
	}

	public class SetLanguage : MonoBehaviour
	{
		static SetLanguage instance;

		public string _Language;

		public static SetLanguage Instance
		{
			get
			{
				if (instance == null) instance = new GameObject("SetLanguage").AddComponent<SetLanguage>();
				return instance;
			}
		}

		void Awake()
		{
			if (instance == null) instance = this;
		}

		// Makes _Language the current language, if one is set.
		public void ApplyLanguage()
		{
			if (!string.IsNullOrEmpty(_Language)) LocalizationManager.CurrentLanguage = _Language;
		}
	}

	public class Localize : MonoBehaviour
	{
		public string Term;

		public void SetTerm(string term)
		{
			Term = term;
		}
	}
}
