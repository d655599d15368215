/*
 * Holds one row of the scenario table as typed fields built from the row's cell strings, and hands
 * any cell back as a string by column name. Scenes.SoundManager reads _SE_Number from every row.
 */
namespace Google2u {
	using System;
	using System.Globalization;
	using UnityEngine;
	
	[Serializable]
	public class ScenarioRow : IGoogle2uRow {
		#region Members
		public string _EVENT;
		public int _BKG;
		public string _CHARACTER;
		public string _CHARACTER_EN;
		public string _CHARACTER_FILENAME;
		public string _TEXT;
		public string _CHARACTER_SIDE;
		public float _TIME;
		public float _ALPHA;
		public string _SE_Number;
		/// <summary>
		/// The __ID, __NOTE and __SE_NOTE arguments are not stored. Numbers that don't parse read as 0.
		/// </summary>
		public ScenarioRow(string __ID, string __EVENT, string __BKG, string __CHARACTER, string __CHARACTER_EN, string __CHARACTER_FILENAME, string __TEXT, string __NOTE, string __CHARACTER_SIDE, string __TIME, string __ALPHA, string __SE_Number, string __SE_NOTE) {
			// Text cells are trimmed, so a cell of only spaces becomes "", which SoundManager then
			// drops from its sound list.
			_EVENT = __EVENT.Trim();
			int.TryParse(__BKG, out _BKG);
			_CHARACTER = __CHARACTER.Trim();
			_CHARACTER_EN = __CHARACTER_EN.Trim();
			_CHARACTER_FILENAME = __CHARACTER_FILENAME.Trim();
			_TEXT = __TEXT.Trim();
			_CHARACTER_SIDE = __CHARACTER_SIDE.Trim();
			// Parsed in invariant culture, so "0.5" gives 0.5 under any locale, while "" or "abc"
			// leaves 0.
			float.TryParse(__TIME, NumberStyles.Float, CultureInfo.InvariantCulture, out _TIME);
			float.TryParse(__ALPHA, NumberStyles.Float, CultureInfo.InvariantCulture, out _ALPHA);
			_SE_Number = __SE_Number.Trim();
		}
		#endregion
		/// <summary>
		/// Numbers come back in invariant form, so "0.5" round-trips. ID, NOTE, SE_NOTE and any
		/// unknown column give an empty string.
		/// </summary>
		public string GetStringData(string colID) {
			string ret = string.Empty;
			switch(colID) {
				case "EVENT":
					ret = _EVENT;
					break;
				case "BKG":
					ret = _BKG.ToString();
					break;
				case "CHARACTER":
					ret = _CHARACTER;
					break;
				case "CHARACTER_EN":
					ret = _CHARACTER_EN;
					break;
				case "CHARACTER_FILENAME":
					ret = _CHARACTER_FILENAME;
					break;
				case "TEXT":
					ret = _TEXT;
					break;
				case "CHARACTER_SIDE":
					ret = _CHARACTER_SIDE;
					break;
				case "TIME":
					ret = _TIME.ToString(CultureInfo.InvariantCulture);
					break;
				case "ALPHA":
					ret = _ALPHA.ToString(CultureInfo.InvariantCulture);
					break;
				case "SE_Number":
					ret = _SE_Number;
					break;
			}
			return ret;
		}
	}

}
