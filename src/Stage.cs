/*
 * Exposes a StagesMetadata's values. All of them are read-only except stars, whose getter and
 * setter act on the shared metadata's array, so other holders of that metadata see any change.
 */
using UnityEngine;

public class Stage
{
	StagesMetadata _metadata;
	
	public Stage(StagesMetadata metadata)
	{
		_metadata = metadata;
	}
	
	public string stage {
		get {
			return _metadata.stage;
		}
	}
	
	public string area {
		get {
			return _metadata.area;
		}
	}
	
	public int stamina {
		get {
			return _metadata.stamina;
		}
	}
	
	public string scene {
		get {
			return _metadata.scene;
		}
	}
	
	public bool[] stars {
		get {
			return _metadata.stars;
		}
		set {
			_metadata.stars = value;
		}
	}
	
	public int exp {
		get {
			return _metadata.exp;
		}
	}
	public bool clear {
		get {
			return _metadata.clear;
		}
	}
}
