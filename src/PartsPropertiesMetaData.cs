/*
 * Holds one part's properties read from a string-keyed dictionary. Each entry is converted once in
 * the constructor, and the results are exposed through read-only properties.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartsPropertiesMetaData 
{
	private string _name;
	private string _shortCode;
	private string _type;
	private string _description;
	private int _damage;
	private int _HP;
	private int _ScoreAttackPoints;
	
	private IDictionary<string, object> _dict;
		
	/// <summary>
	/// Every key read here must be present, or the dictionary indexer throws. The integer fields
	/// accept values such as "12". A null entry gives 0 for them and an empty string for the text
	/// fields.
	/// </summary>
	public PartsPropertiesMetaData(IDictionary<string, object> dict)
	{
		_dict = dict;
		
		_name = System.Convert.ToString(dict["name"]);
		_shortCode = System.Convert.ToString(dict["shortCode"]);
		_type = System.Convert.ToString(dict["type"]);
		_description = System.Convert.ToString(dict["description"]);
		_damage = System.Convert.ToInt32(dict["damage"]);
		_HP = System.Convert.ToInt32(dict["HP"]);
		_ScoreAttackPoints = System.Convert.ToInt32(dict["ScoreAttackPoints"]);
					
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
	
    public int damage {
		get {
			return _damage;
		}
    }
	
    public int HP {
		get {
			return _HP;
		}
    }
	
    public int ScoreAttackPoints {
		get {
			return _ScoreAttackPoints;
		}
    }
}
