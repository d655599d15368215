/*
 * Parses one damage entry from a dictionary. Name, short code, damage, type and description are
 * fixed at construction. Stars is not read from the data and stays null until set, either here or
 * through DamageProfile.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class DamageMetaData
{
	private string _name;
	private string _shortCode;
	private string _type;
	private string _description;
	private int _damage;
	private bool[] _stars;
	private IDictionary<string, object> _dict;

	public DamageMetaData (IDictionary<string, object> dict)
	{
		_dict = dict;
		_name = Convert.ToString(dict["name"]);
		_shortCode = Convert.ToString(dict["shortCode"]);
		// Convert.ToInt32 rounds fractional numbers to even, so 2.5 gives 2 and 3.5 gives 4.
		_damage = Convert.ToInt32(dict["damage"]);
		_type = Convert.ToString(dict["type"]);
        _description = Convert.ToString(dict["description"]);

	}

	#region Properties
	public string name
	{
		get
		{
			return _name;
		}
	}
	public string shortCode
	{
		get
		{
			return _shortCode;
		}
	}
	public int damage
	{
		get
		{
			return _damage;
		}
	}
	public string type
	{
		get
		{
			return _type;
		}
	}
	public bool[] stars
	{
		get
		{
			return _stars;
		}
		set
		{
			_stars = value;
		}
	}
	public string description
	{
		get
		{
			return _description;
		}
	}
	#endregion

}
