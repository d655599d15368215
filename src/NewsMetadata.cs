/*
 * Parses a news record. The "_id" value must be a nested dictionary, and newsID reads its "$oid"
 * entry on each access.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class NewsMetadata
{
	private string _id;
	private string _title;
	private string _message;
	private IDictionary<string, object> _newsID;
	public NewsMetadata (IDictionary<string, object> dict)
	{
		_id = Convert.ToString(dict["_id"]);
		_title = Convert.ToString(dict["title"]);
		_message = Convert.ToString(dict["message"]);
		// The cast throws InvalidCastException if "_id" is a plain string rather than a nested
		// dictionary.
		_newsID = (IDictionary<string, object>)dict["_id"];
        
	}

	#region Properties
	public string newsID
	{
		get
		{
			// Throws KeyNotFoundException if the nested dictionary has no "$oid" entry.
			return Convert.ToString(_newsID["$oid"]);
		}
	}
    
	public string id
	{
		get
		{
			return _id;
		}
	}
	public string title
	{
		get
		{
			return _title;
		}
	}
	public string message
	{
		get
		{
			return _message;
		}
	}
	#endregion
}
