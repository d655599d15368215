/*
 * Holds one row of two trimmed text columns, EN and JA, which can be read by position, by column
 * key, or as one formatted string.
 */
namespace Google2u {
	using System;
	using UnityEngine;
	
	[Serializable]
	public class UIStringsRow : IGoogle2uRow {
		#region Members
		public string _EN;
		public string _JA;
		/// <summary>
		/// The ID argument is not stored, and a null EN or JA argument throws when it is trimmed.
		/// </summary>
		public UIStringsRow(string __ID, string __EN, string __JA) {
			_EN = __EN.Trim();
			_JA = __JA.Trim();
		}
		public int Length { get { return 2; } }
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		#endregion
		public string GetStringDataByIndex(int index) { 
			string ret = string.Empty;
			// Index 0 is EN and 1 is JA; any other index, such as 2, returns an empty string.
			switch(index) {
				case 0:
					ret = _EN.ToString();
					break;
				case 1:
					ret = _JA.ToString();
					break;
			}
			return ret;
		}
		public string GetStringData(string colID) {
			string ret = string.Empty;
			// Key matching is exact and case-sensitive, so "en" returns an empty string.
			switch(colID) {
				case "EN":
					ret = _EN.ToString();
					break;
				case "JA":
					ret = _JA.ToString();
					break;
			}
			return ret;
		}
		#region To string
		public override string ToString() { 
			string ret = string.Empty;
			ret += "{EN : "+_EN.ToString()+"} ";
			ret += "{JA : "+_JA.ToString()+"} ";
			return ret;
		}
		#endregion
	}

}
