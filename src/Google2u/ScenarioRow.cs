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
		public string _NOTE;
		public string _CHARACTER_SIDE;
		public float _TIME;
		public float _ALPHA;
		public string _SE_Number;
		public string _SE_NOTE;
		static readonly string[] columns = { "EVENT", "BKG", "CHARACTER", "CHARACTER_EN", "CHARACTER_FILENAME", "TEXT", "NOTE", "CHARACTER_SIDE", "TIME", "ALPHA", "SE_Number", "SE_NOTE" };
		/// <summary>
		/// The __ID argument is not stored. Numbers that don't parse read as 0.
		/// </summary>
		public ScenarioRow(string __ID, string __EVENT, string __BKG, string __CHARACTER, string __CHARACTER_EN, string __CHARACTER_FILENAME, string __TEXT, string __NOTE, string __CHARACTER_SIDE, string __TIME, string __ALPHA, string __SE_Number, string __SE_NOTE) {
			_EVENT = __EVENT.Trim();
			int.TryParse(__BKG, out _BKG);
			_CHARACTER = __CHARACTER.Trim();
			_CHARACTER_EN = __CHARACTER_EN.Trim();
			_CHARACTER_FILENAME = __CHARACTER_FILENAME.Trim();
			_TEXT = __TEXT.Trim();
			_NOTE = __NOTE.Trim();
			_CHARACTER_SIDE = __CHARACTER_SIDE.Trim();
			float.TryParse(__TIME, NumberStyles.Float, CultureInfo.InvariantCulture, out _TIME);
			float.TryParse(__ALPHA, NumberStyles.Float, CultureInfo.InvariantCulture, out _ALPHA);
			_SE_Number = __SE_Number.Trim();
			_SE_NOTE = __SE_NOTE.Trim();
		}
		public int Length { get { return 12; } }
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		#endregion
		/// <summary>
		/// Indexes follow the constructor's order without __ID. Any other index returns an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index) { 
			string ret = string.Empty;
			switch(index) {
				case 0: ret = _EVENT; break;
				case 1: ret = _BKG.ToString(); break;
				case 2: ret = _CHARACTER; break;
				case 3: ret = _CHARACTER_EN; break;
				case 4: ret = _CHARACTER_FILENAME; break;
				case 5: ret = _TEXT; break;
				case 6: ret = _NOTE; break;
				case 7: ret = _CHARACTER_SIDE; break;
				case 8: ret = _TIME.ToString(CultureInfo.InvariantCulture); break;
				case 9: ret = _ALPHA.ToString(CultureInfo.InvariantCulture); break;
				case 10: ret = _SE_Number; break;
				case 11: ret = _SE_NOTE; break;
			}
			return ret;
		}
		/// <summary>
		/// Column names match case-sensitively and without the underscore. Unknown names return an
		/// empty string.
		/// </summary>
		public string GetStringData(string colID) {
			return GetStringDataByIndex(Array.IndexOf(columns, colID));
		}
		#region To string
		public override string ToString() { 
			string ret = string.Empty;
			for (int i = 0; i < Length; i++) {
				ret += "{" + columns[i] + " : " + this[i] + "} ";
			}
			return ret;
		}
		#endregion
	}

}
