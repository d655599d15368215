/*
 * Parses one purchasable item record from a dictionary into read-only fields; each of the seven
 * keys must exist or the indexer throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;


public class IAPMetadata
{
	private string _name;
	private int _price;
	private string _priceType;
	private string _itemType;
	private int _quantity;
	private int _bonus;
	private string _short_code;

	public IAPMetadata (IDictionary<string, object> dict)
	{
		_name = Convert.ToString(dict["name"]);
		_price = Convert.ToInt32(dict["price"]);
		_priceType = Convert.ToString(dict["priceType"]);
		// The key is "shortCode" although the field is named short_code.
		_short_code = Convert.ToString(dict["shortCode"]);
		_itemType = Convert.ToString(dict["itemType"]);
		// Numeric strings such as "100" convert too; text that is not a number throws
		// FormatException.
		_quantity = Convert.ToInt32(dict["quantity"]);
		// The bonus is stored apart from quantity and is not added to it here.
		_bonus = Convert.ToInt32(dict["bonus"]);
	}

	#region Properties
	public string name
	{
		get
		{
			return _name;
		}
	}
	public int price
	{
		get
		{
			return _price;
		}
	}
	public string priceType
	{
		get
		{
			return _priceType;
		}
	}
	public int bonus
	{
		get
		{
			return _bonus;
		}
	}
	public string short_code
	{
		get
		{
			return _short_code;
		}
	}
	public string itemType
	{
		get
		{
			return _itemType;
		}
	}
	public int quantity
	{
		get
		{
			return _quantity;
		}
	}
	#endregion
}
