/*
 * Read-only wrapper that forwards each purchase item property to its IAPMetadata.
 */
using UnityEngine;

public class IAPItem  {
	private IAPMetadata _metadata;

	public IAPItem(IAPMetadata metadata)
	{
		_metadata = metadata;
	}

	#region Properties
	public string name
	{
		get
		{
			return _metadata.name;
		}
	}
	public int price
	{
		get
		{
			return _metadata.price;
		}
	}
	public string priceType
	{
		get
		{
			return _metadata.priceType;
		}
	}
	public string itemType
	{
		get
		{
			return _metadata.itemType;
		}
	}
	public int quantity
	{
		get
		{
			return _metadata.quantity;
		}
	}
	public int bonus
	{
		get
		{
			return _metadata.bonus;
		}
	}
	/// <summary>
	/// The value comes from the metadata's "shortCode" key.
	/// </summary>
	public string short_code
	{
		get
		{
			return _metadata.short_code;
		}
	}
	#endregion
}
