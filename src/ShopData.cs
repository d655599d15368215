/*
 * Splits a shop dictionary into its four sub-dictionaries, weapons, options, jumps and specials,
 * and hands them out as they are.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopData
{
	private IDictionary<string, object> _weapons;
	private IDictionary<string, object> _options;
	private IDictionary<string, object> _jumps;
	private IDictionary<string, object> _specials;
	
	/// <summary>
	/// Each entry must be a Dictionary&lt;string, object&gt;: another IDictionary type throws
	/// InvalidCastException, a missing key throws from the indexer, and a null entry is stored as
	/// null.
	/// </summary>
	public ShopData(IDictionary<string, object> dict)
	{
		_weapons = (Dictionary<string,object>)dict["weapons"];
		_options = (Dictionary<string,object>)dict["options"];
		_jumps = (Dictionary<string,object>)dict["jumps"];
		_specials = (Dictionary<string,object>)dict["specials"];
	}
	
	public IDictionary<string, object> weapons {
		get {
			return _weapons;
		}
	}
	
	public IDictionary<string, object> options {
		get {
			return _options;
		}
	}
	
	public IDictionary<string, object> jumps {
		get {
			return _jumps;
		}
	}
		
	public IDictionary<string, object> specials {
		get {
			return _specials;
		}
	}

}
