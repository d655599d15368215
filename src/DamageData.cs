/*
 * Holds the nested "enemy" and "all" dictionaries taken from the source dictionary.
 */
using System.Collections;
using System.Collections.Generic;

public class DamageData 
{
	private IDictionary<string, object> _enemy;
	private IDictionary<string, object> _all;

	public DamageData (IDictionary<string, object> dict)
	{
		// The cast is to the concrete Dictionary type, so any other IDictionary implementation
		// throws InvalidCastException.
		_enemy = (Dictionary<string, object>)dict["enemy"];
		_all = (Dictionary<string, object>)dict["all"];
	}

	#region Properties
	public IDictionary<string, object> enemy
	{
		get
		{
			return _enemy;
		}
	}
	public IDictionary<string, object> all
	{
		get
		{
			return _all;
		}
	}
	#endregion

}
