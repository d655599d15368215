/*
 * Parses one collection record from a string-keyed dictionary into read-only fields. Every key
 * must be present, or the indexer throws. A null value gives an empty string, zero or false rather
 * than throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class CollectionData
{
	private string _type;
	private string _itemname;
	private string _jname;
	private string _ename;
	private int _price;
	private int _id;
	private bool _isUnlock;

	public CollectionData (IDictionary<string, object> dict)
	{
		_type = Convert.ToString(dict["type"]);
		// The name is read from the "item_name" key.
		_itemname = Convert.ToString(dict["item_name"]);
		_jname = Convert.ToString(dict["jname"]);
		_ename = Convert.ToString(dict["ename"]);
		_price = Convert.ToInt32(dict["price"]);
		// The id is read from the "cid" key.
		_id = Convert.ToInt32(dict["cid"]);
		// Convert.ToBoolean accepts true or "True", and numbers where nonzero is true; other text
		// throws FormatException.
		_isUnlock = Convert.ToBoolean(dict["unlock"]);
	}

	#region Properties
	public string type
	{
		get
		{
			return _type;
		}
	}
	public string itemname
	{
		get
		{
			return _itemname;
		}
	}
	public string jname
	{
		get
		{
			return _jname;
		}
	}
	public string ename
	{
		get
		{
			return _ename;
		}
	}
	public int price
	{
		get
		{
			return _price;
		}
	}
	public int id
	{
		get
		{
			return _id;
		}
	}
	public bool isUnlock
	{
		get
		{
			return _isUnlock;
		}
	}
	#endregion
}
