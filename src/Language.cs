/*
 * Reads localized UI strings from Google2u tables. The locale returns "JA" for every system
 * language, so each lookup reads the JA column.
 */
using System.Collections.Generic;
using UnityEngine;

public class Language {

	public static string locale {
		get {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                return "JA";
            }else
            {
                return "JA";
            }
		}
	}

	private static Dictionary<string, Google2u.IGoogle2uDB> _dict;
	public static Dictionary<string, Google2u.IGoogle2uDB> dict {
		get {
			if (_dict == null) {
				_dict = new Dictionary<string, Google2u.IGoogle2uDB>();
				_dict.Add("UIStrings", Google2u.UIStrings.Instance);
			}
			return _dict;
		}
	}

	/// <summary>
	/// An unregistered page returns the key itself; the dictionary is built on first use and holds
	/// only "UIStrings".
	/// </summary>
	public static string Get(string key, string page) {
		if (dict.ContainsKey(page)) {
			return dict[page].GetGenRow(key).GetStringData(locale);
		}
		return key;
	}

	/// <summary>
	/// Returns true for any key and page.
	/// </summary>
	public static bool Has(string key, string page) {
        return true;
	}
}
