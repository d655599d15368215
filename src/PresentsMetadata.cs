/*
 * Parses a present record. The id is kept as the nested "_id" dictionary and read from its "$oid"
 * entry on each access, while the other fields are converted once.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class PresentsMetadata
{
	private string _itemType;
	private int _quantity;
	private string _message;
	private long _timestamp;
	private IDictionary<string, object> _ID;
	public PresentsMetadata (IDictionary<string, object> dict)
	{
		_itemType = Convert.ToString(dict["itemType"]);
		_message = Convert.ToString(dict["message"]);
		_quantity = Convert.ToInt32(dict["quantity"]);
		// The cast throws InvalidCastException if "_id" is not a nested dictionary.
		_ID = (IDictionary<string, object>)dict["_id"];
		// Convert.ToInt64 keeps values past the int range; 5,000,000,000 fits here but would
		// overflow ToInt32.
		_timestamp = Convert.ToInt64(dict["timestamp"]);
	}

	#region Properties
	public string id
	{
		get
		{
			// Throws KeyNotFoundException if the nested dictionary has no "$oid" entry.
			return Convert.ToString(_ID["$oid"]);
		}
	}
	public string itemType
	{
		get
		{
			return _itemType;
		}
	}
	public string message
	{
		get
		{
			return _message;
		}
	}
	public int quantity
	{
		get
		{
			return _quantity;
		}
	}
	
	public long timestamp
	{
		get
		{
			return _timestamp;
		}
	}
	#endregion
}
