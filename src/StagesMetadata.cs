/*
 * Holds one stage's data read from a dictionary, converting each value in the constructor. stars
 * becomes a bool array and is the only value that can be replaced later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StagesMetadata
{	
	private string _stage;
	private string _area;
	private int _stamina;
	private string _scene;
	private int _exp;
	private bool _clear;
	private bool[] _stars;
	
	private IDictionary<string, object> _dict;
	
	public StagesMetadata(IDictionary<string, object> dict)
	{
		_dict = dict;
		
		_stage = System.Convert.ToString(dict["stage"]);
		_area = System.Convert.ToString(dict["area"]);
		_stamina = System.Convert.ToInt32(dict["stamina"]);
		_scene = System.Convert.ToString(dict["scene"]);
		_exp = System.Convert.ToInt32(dict["exp"]);
		_clear = System.Convert.ToBoolean(dict["clear"]);
		// stars must be a sequence. Each element is turned into text and parsed, so true, "True"
		// or "false" all work, but 1 throws FormatException. The array keeps the sequence's order
		// and length.
		var objList = (IEnumerable<object>)dict["stars"];
		var boolList = new List<bool>();
		foreach (var eachObj in objList){
			boolList.Add(bool.Parse(eachObj.ToString()));
		}
		
		_stars = boolList.ToArray();
	}
		
	public string stage {
		get {
			return _stage;
		}
	}
	
	public string area {
		get {
			return _area;
		}
	}
	
	public int stamina {
		get {
			return _stamina;
		}
	}
	
	public string scene {
		get {
			return _scene;
		}
	}
	
	public bool[] stars {
		get {
			return _stars;
		}
		set {
			_stars = value;
		}
	}
	
	public int exp {
		get {
			return _exp;
		}
	}
	public bool clear {
		get {
			return _clear;
		}
	}
}
