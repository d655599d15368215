/*
 * Wraps a DamageMetaData and forwards each property to it. Stars writes through to the wrapped
 * metadata, so every profile sharing that metadata sees the change.
 */
using UnityEngine;

public class DamageProfile {
	private DamageMetaData _metadata;

	public DamageProfile (DamageMetaData metadata) {
		_metadata = metadata;
	}

	#region Properties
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
	public int damage {
		get {
			return _metadata.damage;
		}
	}
    public string description {
        get {
            return _metadata.description;
        }
    }
	/// <summary>
	/// Returns the metadata's array itself, so editing its elements also edits the metadata.
	/// </summary>
	public bool[] stars {
		get {
			return _metadata.stars;
		}
		set {
			_metadata.stars = value;
		}
	}
	public string type {
		get {
			return _metadata.type;
		}
	}
	#endregion
}
