using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Assets.SimpleLocalization
{
	/// <summary>
	/// Localization manager. Reads every sheet in Resources/Localization on first use: a first row
	/// "Key,English,Russian", then one key a row with its text in each language.
	/// </summary>
	public static class LocalizationManager
	{
		/// <summary>
		/// Fired when localization changed.
		/// </summary>
		public static event Action LocalizationChanged = () => { };

		private static readonly Dictionary<string, Dictionary<string, string>> Dictionary = new Dictionary<string, Dictionary<string, string>>();
		private static string _language = "English";

		/// <summary>
		/// Get or set language.
		/// </summary>
		public static string Language
		{
			get { return _language; }
			set { _language = value; LocalizationChanged(); }
		}

		/// <summary>
		/// Get localized value by localization key.
		/// </summary>
		public static string Localize(string localizationKey)
		{
			if (Dictionary.Count == 0) Read();
			if (!Dictionary.ContainsKey(Language)) throw new KeyNotFoundException("Language not found: " + Language);
			if (!Dictionary[Language].ContainsKey(localizationKey)) throw new KeyNotFoundException("Translation not found: " + localizationKey);
			return Dictionary[Language][localizationKey];
		}

		/// <summary>
		/// Get localized value by localization key, formatted with the arguments.
		/// </summary>
		public static string Localize(string localizationKey, params object[] args)
		{
			return string.Format(Localize(localizationKey), args);
		}

		private static void Read()
		{
			foreach (var sheet in Resources.LoadAll<TextAsset>("Localization"))
			{
				var rows = Parse(sheet.text);
				var languages = rows[0].Skip(1).ToList();
				foreach (var row in rows.Skip(1).Where(r => r.Count > 1))
				{
					for (var i = 0; i < languages.Count && i + 1 < row.Count; i++)
					{
						if (!Dictionary.ContainsKey(languages[i])) Dictionary[languages[i]] = new Dictionary<string, string>();
						Dictionary[languages[i]][row[0]] = row[i + 1];
					}
				}
			}
		}

		/// <summary>
		/// CSV rows: a quoted field may hold commas, line breaks and doubled quotes.
		/// </summary>
		private static List<List<string>> Parse(string text)
		{
			var rows = new List<List<string>> { new List<string>() };
			var field = new StringBuilder();
			var quoted = false;
			for (var i = 0; i < text.Length; i++)
			{
				var c = text[i];
				if (quoted)
				{
					if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') field.Append(text[++i]);
					else if (c == '"') quoted = false;
					else field.Append(c);
				}
				else if (c == '"') quoted = true;
				else if (c == ',') { rows[rows.Count - 1].Add(field.ToString()); field.Clear(); }
				else if (c == '\n')
				{
					rows[rows.Count - 1].Add(field.ToString());
					field.Clear();
					rows.Add(new List<string>());
				}
				else if (c != '\r') field.Append(c);
			}
			rows[rows.Count - 1].Add(field.ToString());
			return rows;
		}
	}
}
