/// <summary>
/// Read-only wrapper that forwards a reward's name, value and rank range to its RewardMetadata.
/// </summary>
public class Reward
{
	private RewardMetadata _metadata;

	public Reward (RewardMetadata metadata)
	{
		_metadata = metadata;
	}
	
	#region Properties
	public string reward
	{
		get
		{
			return _metadata.reward;
		}
	}
	public int value
	{
		get
		{
			return _metadata.value;
		}
	}
	public int maxRank
	{
		get
		{
			return _metadata.maxRank;
		}
	}
	public int minRank
	{
		get
		{
			return _metadata.minRank;
		}
	}
	#endregion
}
