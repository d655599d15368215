/*
 * Wraps a PartsPropertiesMetaData and passes each of its values through unchanged. Several
 * profiles built on one metadata object all read the same values.
 */
using UnityEngine;

public class PartsPropertiesProfile
{
	PartsPropertiesMetaData _metadata;
	
	public PartsPropertiesProfile(PartsPropertiesMetaData metadata)
	{
		_metadata = metadata;
		
	}
	
	public string name {
		get {
			return _metadata.name;
		}
	}
	
	public string shortCode {
		get {
			return _metadata.shortCode;
		}
	}
	
	public string type {
		get {
			return _metadata.type;
		}
	}
	
	public string description {
		get {
			return _metadata.description;
		}
	}
	
	public int damage {
		get {
			return _metadata.damage;
		}
	}
	
	public int HP {
		get {
			return _metadata.HP;
		}
	}
	
	public int ScoreAttackPoints {
		get {
			return _metadata.ScoreAttackPoints;
		}
	}

}
