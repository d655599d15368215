/// <summary>
/// Read-only wrapper that forwards each present property, including id and timestamp, to its
/// PresentsMetadata.
/// </summary>
public class Present
{
	private PresentsMetadata _metadata;
	
	public Present (PresentsMetadata metadata)
	{
		_metadata = metadata;
	}
	
	#region Properties
	public string itemType
	{
		get
		{
			return _metadata.itemType;
		}
	}
	public string message
	{
		get
		{
			return _metadata.message;
		}
	}
	public int quantity
	{
		get
		{
			return _metadata.quantity;
		}
	}

	public string id
	{
		get
		{
			return _metadata.id;
		}
	}
    
	public long timestamp
	{
		get
		{
			return _metadata.timestamp;
		}
	}
	#endregion
}
