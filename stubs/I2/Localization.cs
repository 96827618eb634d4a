// Stand-in for the rest of I2 Localization (I2.Loc): terms looked up in the app's language source.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		private static string[] s_Languages, s_Codes;
		private static Dictionary<string, string[]> s_Terms;
		private static string s_Current;
		internal static List<Localize> s_Live = new List<Localize>();

		public static string CurrentLanguage {
			get { return s_Current; }
			set { s_Current = value; foreach (Localize l in s_Live) l.OnLocalize(); }
		}

		public static string CurrentLanguageCode => s_Codes[Array.IndexOf(s_Languages, s_Current)];

		// The text of a term in the current language, or the term itself where it has none.
		public static string GetTranslation(string term)
		{
			string[] texts;
			int i = Array.IndexOf(s_Languages, s_Current);
			return s_Terms.TryGetValue(term, out texts) && texts[i] != "" ? texts[i] : term;
		}

		// Header "Term,English:en,Chinese:zh", then one line a term with its text in each language.
		static LocalizationManager()
		{
			string[][] rows = Resources.Load<TextAsset>("Languages").text.Split('\n').Select(l => l.TrimEnd('\r').Split(',')).ToArray();
			s_Languages = rows[0].Skip(1).Select(h => h.Split(':')[0]).ToArray();
			s_Codes = rows[0].Skip(1).Select(h => h.Split(':')[1]).ToArray();
			s_Terms = rows.Skip(1).Where(r => r.Length > s_Languages.Length).ToDictionary(r => r[0], r => r.Skip(1).ToArray());
			s_Current = s_Languages[0];
		}
	}

	public class Localize : MonoBehaviour
	{
		public string Term;

		public void SetTerm(string term)
		{
			Term = term;
			if (!LocalizationManager.s_Live.Contains(this))
				LocalizationManager.s_Live.Add(this);
			OnLocalize();
		}

		internal void OnLocalize() { GetComponent<Text>().text = LocalizationManager.GetTranslation(Term); }
	}

	public class SetLanguage : MonoBehaviour
	{
		public string _Language;

		public void ApplyLanguage() { LocalizationManager.CurrentLanguage = _Language; }
	}
}
