/// <summary>
/// Read-only view that forwards each property to one CollectionData record. The static all array
/// holds a shared list of collections and stays null until something assigns it.
/// </summary>
public class Collection
{
	private CollectionData _metadata;
	/// <summary>
	/// Public field behind all; writing either one changes the same shared array.
	/// </summary>
	public static Collection[] _all;
	public Collection (CollectionData metadata)
	{
		_metadata = metadata;
	}

	#region Properties
	public string type
	{
		get
		{
			return _metadata.type;
		}
	}
	public string itemname
	{
		get
		{
			return _metadata.itemname;
		}
	}
	public string jname
	{
		get
		{
			return _metadata.jname;
		}
	}
	public string ename
	{
		get
		{
			return _metadata.ename;
		}
	}
	public int price
	{
		get
		{
			return _metadata.price;
		}
	}
	public int id
	{
		get
		{
			return _metadata.id;
		}
	}
	public bool isUnlock
	{
		get
		{
			return _metadata.isUnlock;
		}
	}
	public static Collection[] all
	{
		get
		{
			return _all;
		}
		set
		{
			_all = value;
		}
	}
	#endregion
}
