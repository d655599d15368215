/*
 * Parses one reward entry, with its value and the rank range it covers, from a dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class RewardMetadata
{
	private string _reward;
	private int _value;
	private int _maxRank;
	private int _minRank;

	public RewardMetadata (IDictionary<string, object> dict)
	{
		_reward = Convert.ToString(dict["reward"]);
		_value = Convert.ToInt32(dict["value"]);
		// maxRank and minRank are stored as given, in whatever order the data puts them.
		_maxRank = Convert.ToInt32(dict["maxRank"]);
		_minRank = Convert.ToInt32(dict["minRank"]);
	}

	#region Properties
	public string reward
	{
		get
		{
			return _reward;
		}
	}
	public int value
	{
		get
		{
			return _value;
		}
	}
	public int maxRank
	{
		get
		{
			return _maxRank;
		}
	}
	public int minRank
	{
		get
		{
			return _minRank;
		}
	}
	#endregion
}
