/*
 * Builds one cost entry: a category and a name as strings, plus an int array parsed from the
 * "costs" list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class CostsMetadata 
{
	private string _category;
	private string _name;
	private int[] _costs;

	public CostsMetadata (IDictionary<string, object> dict)
	{
		_category = Convert.ToString(dict["category"]);
		_name = Convert.ToString(dict["name"]);

		// The cast requires costs to be a sequence of objects, such as a deserialized list. Each
		// element is turned into text and parsed, so 5 and "5" both give 5, while "5.5" throws.
		IEnumerable<object> values = (IEnumerable<object>) dict["costs"];
		List<int> parsedCosts = new List<int>();
		foreach (object value in values) {
			parsedCosts.Add(int.Parse(value.ToString()));
		}
		// The property returns this array itself, so callers can change its entries in place.
		_costs = parsedCosts.ToArray();
	}

	#region Properties
	public string category
	{
		get
		{
			return _category;
		}
	}
	public string name
	{
		get
		{
			return _name;
		}
	}
	public int[] costs
	{
		get
		{
			return _costs;
		}
	}
	#endregion

}
