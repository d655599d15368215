/*
 * Holds one setting entry read from a string-keyed dictionary: several strings, a float, an int, a
 * bool and the five floats a to e. Each is converted once in the constructor and then exposed
 * read-only.
 */
using UnityEngine;
using System.Collections.Generic;

public class SettingsMetaData
{
	private string _name;
	private string _shortCode;
	private string _type;
	private string _description;
	private string _whatThisControls;
	private float _decimalNumber;
	private int _wholeNumber;
	private bool _trueFalse;
	private string _text;
	private float _a;
	private float _b;
	private float _c;
	private float _d;
	private float _e;
	
	private IDictionary<string, object> _dict;
		
	/// <summary>
	/// All fourteen keys must be present, since the indexer is used directly. decimalNumber and a
	/// to e go through Convert.ToSingle, so a boxed double 0.1 becomes the nearest float. trueFalse
	/// accepts a bool or the strings "True" and "False" in any case. A null entry gives false, 0 or
	/// an empty string.
	/// </summary>
	public SettingsMetaData(IDictionary<string, object> dict)
	{
		_dict = dict;
		
		_name = System.Convert.ToString(dict["name"]);
		_shortCode = System.Convert.ToString(dict["shortCode"]);
		_type = System.Convert.ToString(dict["type"]);
		_description = System.Convert.ToString(dict["description"]);
		_whatThisControls = System.Convert.ToString(dict["whatThisControls"]);
		_decimalNumber = System.Convert.ToSingle(dict["decimalNumber"]);
		// A fractional value is rounded to the nearest even integer, so 2.5 gives 2 and 3.5 gives
		// 4.
		_wholeNumber = System.Convert.ToInt32(dict["wholeNumber"]);
		_trueFalse = System.Convert.ToBoolean(dict["trueFalse"]);
		_text = System.Convert.ToString(dict["text"]);
		_a = System.Convert.ToSingle(dict["a"]);
		_b = System.Convert.ToSingle(dict["b"]);
		_c = System.Convert.ToSingle(dict["c"]);
		_d = System.Convert.ToSingle(dict["d"]);
		_e = System.Convert.ToSingle(dict["e"]);
	}
	
    public string name {
		get {
			return _name;
		}
    }
	
    public string shortCode {
		get {
			return _shortCode;
		}
    }
	
    public string type {
		get {
			return _type;
		}
    }
	
    public string description {
		get {
			return _description;
		}
    }
	
    public string whatThisControls {
		get {
			return _whatThisControls;
		}
    }
	
    public float decimalNumber {
		get {
			return _decimalNumber;
		}
    }
	
    public int wholeNumber {
		get {
			return _wholeNumber;
		}
    }
	
    public bool trueFalse {
		get {
			return _trueFalse;
		}
    }
	public string text {
		get {
			return _text;
		}
    }
	
    public float a {
		get {
			return _a;
		}
    }
	
    public float b {
		get {
			return _b;
		}
    }
	
    public float c {
		get {
			return _c;
		}
    }
	
    public float d {
		get {
			return _d;
		}
    }
	
    public float e {
		get {
			return _e;
		}
    }

}
