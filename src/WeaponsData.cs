/*
 * Holds five integers read from a dictionary and converted to int. Each can be changed later
 * through its setter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeaponsData {
	int _normal;
	int _doubleShot;
	int _shortRange;
	int _wideShot;
	int _piercingLazer;
	
	/// <summary>
	/// Several property names differ from their keys: doubleShot reads "double", shortRange reads
	/// "short", wideShot reads "wide" and piercingLazer reads "lazer". A missing key throws.
	/// </summary>
	public WeaponsData(IDictionary<string, object> dict)
	{
		_normal = System.Convert.ToInt32(dict["normal"]);
		_doubleShot = System.Convert.ToInt32(dict["double"]);
		_shortRange = System.Convert.ToInt32(dict["short"]);
		_wideShot = System.Convert.ToInt32(dict["wide"]);
		_piercingLazer = System.Convert.ToInt32(dict["lazer"]);
	}
	
	public int normal {
		get {
			return _normal;
		}
		set {
			_normal = value;
		}
	}
	
	public int doubleShot {
		get {
			return _doubleShot;
		}
		set {
			_doubleShot = value;
		}
	}
	
	public int shortRange {
		get {
			return _shortRange;
		}
		set {
			_shortRange = value;
		}
	}
	
	public int wideShot {
		get {
			return _wideShot;
		}
		set {
			_wideShot = value;
		}
	}
	
	public int piercingLazer {
		get {
			return _piercingLazer;
		}
		set {
			_piercingLazer = value;
		}
	}
}
