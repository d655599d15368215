/*
 * Reads five jump strength values from a dictionary. Every one is settable afterwards, so the
 * stored values can differ from the source data.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class JumpsData
{
	private int _minimum;
	private int _normal;
	private int _power;
	private int _hipower;
	private int _ultrapower;

	public JumpsData (IDictionary<string, object> dict)
	{
		_minimum = Convert.ToInt32(dict["minimum"]);
		// The normal value is read from the "jnormal" key, not "normal".
		_normal = Convert.ToInt32(dict["jnormal"]);
		_power = Convert.ToInt32(dict["power"]);
		_hipower = Convert.ToInt32(dict["hipower"]);
		// Every key is required; if one is missing the indexer throws before the object is built.
		_ultrapower = Convert.ToInt32(dict["ultrapower"]);
	}

	#region Properties
	public int minimum
	{
		get
		{
			return _minimum;
		}
		set
		{
			_minimum = value;
		}
	}
	public int normal
	{
		get
		{
			return _normal;
		}
		set
		{
			_normal = value;
		}
	}
	public int power
	{
		get
		{
			return _power;
		}
		set
		{
			_power = value;
		}
	}
	public int hipower
	{
		get
		{
			return _hipower;
		}
		set
		{
			_hipower = value;
		}
	}
	public int ultrapower
	{
		get
		{
			return _ultrapower;
		}
		set
		{
			_ultrapower = value;
		}
	}
	#endregion
}
