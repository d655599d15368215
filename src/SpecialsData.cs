/*
 * Holds two integers read from a dictionary by key and converted to int. Both can be changed
 * afterwards through their setters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpecialsData {
	int _tokuyama;
	int _fukuroku;
	
	public SpecialsData(IDictionary<string, object> dict)
	{
		_tokuyama = System.Convert.ToInt32(dict["tokuyama"]);
		_fukuroku = System.Convert.ToInt32(dict["fukuroku"]);
	}
	
	public int tokuyama {
		get {
			return _tokuyama;
		}
		set {
			_tokuyama = value;
		}
	}

	public int fukuroku {
		get {
			return _fukuroku;
		}
		set {
			_fukuroku = value;
		}
	}
}
