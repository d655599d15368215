/*
 * Holds six option levels read from a dictionary. SetOptionByName updates one level by the same
 * short keys the source data uses. GetActiveOptions reports which single option is on, checking
 * them in a fixed priority order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class OptionsData
{
	private int _itemMagnet;
	private int _homingMissile;
	private int _energyBarrier;
	private int _shieldBarrier;
	private int _rotatingShield;
	private int _healthRegen;

	public OptionsData (IDictionary<string, object> dict)
	{
		// The keys are short names, magnet through health, which SetOptionByName matches as well.
		_itemMagnet = Convert.ToInt32(dict["magnet"]);
		_homingMissile = Convert.ToInt32(dict["missile"]);
		_energyBarrier = Convert.ToInt32(dict["energy"]);
		_shieldBarrier = Convert.ToInt32(dict["shield"]);
		_rotatingShield = Convert.ToInt32(dict["rotating"]);
		_healthRegen = Convert.ToInt32(dict["health"]);
	}

	#region Properties
	public int itemMagnet
	{
		get
		{
			return _itemMagnet;
		}
		set
		{
			_itemMagnet = value;
		}
	}
	public int homingMissile
	{
		get
		{
			return _homingMissile;
		}
		set
		{
			_homingMissile = value;
		}
	}
	public int energyBarrier
	{
		get
		{
			return _energyBarrier;
		}
		set
		{
			_energyBarrier = value;
		}
	}
	public int shieldBarrier
	{
		get
		{
			return _shieldBarrier;
		}
		set
		{
			_shieldBarrier = value;
		}
	}
	public int rotatingShield
	{
		get
		{
			return _rotatingShield;
		}
		set
		{
			_rotatingShield = value;
		}
	}
	public int healthRegen
	{
		get
		{
			return _healthRegen;
		}
		set
		{
			_healthRegen = value;
		}
	}
	#endregion
	static Dictionary<string, int> jr ;
	/// <summary>
	/// An unknown name leaves every field unchanged. The name is returned as given either way, so
	/// the result does not show whether a field was set.
	/// </summary>
	public string SetOptionByName(string name, int value)
	{
		switch(name)
		{
		case "magnet":
			this.itemMagnet = value;
			break;
		case "missile":
			this.homingMissile = value;
			break;
		case "energy":
			this.energyBarrier = value;
			break;
		case "shield":
			this.shieldBarrier = value;
			break;
		case "rotating":
			this.rotatingShield = value;
			break;
		case "health":
			this.healthRegen = value;
			break;
		}
		return name;
	}
	
	/*
	 * Return Order:
	 * 0: none
	 * 1: itemMagnet
	 * 2: homingMissile
	 * 3: energyBarrier
	 * 4: shieldBarrier
	 * 5: rotatingShield
	 * 6: healthRegen
	 */
	public int GetActiveOptions()
	{
		// Only the first nonzero option in the order above is reported; for example, missile 2 and
		// shield 1 with magnet 0 return 2. Negative values count as active because the test is
		// inequality with zero.
		int returnInt = 0;
		
		if( this.itemMagnet != 0)
		{
			returnInt = 1;
		}
		else if( this.homingMissile != 0)
		{
			returnInt = 2;
		}
		else if( this.energyBarrier != 0)
		{
			returnInt = 3;
		}
		else if( this.shieldBarrier != 0)
		{
			returnInt = 4;
		}
		else if( this.rotatingShield != 0)
		{
			returnInt = 5;
		}
		else if( this.healthRegen != 0)
		{
			returnInt = 6;
		}
		
		// Returns 0 only when all six values are zero.
		return returnInt;
	}
}
