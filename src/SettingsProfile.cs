/*
 * Wraps a SettingsMetaData and forwards each of its values unchanged. Nothing is copied, so every
 * read goes to the wrapped object.
 */
using UnityEngine;

public class SettingsProfile
{
	SettingsMetaData _metadata;
	
	/// <summary>
	/// A null metadata is stored as given. It only fails, with a NullReferenceException, when a
	/// property is read.
	/// </summary>
	public SettingsProfile(SettingsMetaData metadata)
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
	
	public string whatThisControls {
		get {
			return _metadata.whatThisControls;
		}
	}
	
	public float decimalNumber {
		get {
			return _metadata.decimalNumber;
		}
	}
	
	public int wholeNumber {
		get {
			return _metadata.wholeNumber;
		}
	}

	public bool trueFalse {
		get {
			return _metadata.trueFalse;
		}
	}
	public string text {
		get {
			return _metadata.text;
		}
	}
	
	public float a {
		get {
			return _metadata.a;
		}
	}
	
	public float b {
		get {
			return _metadata.b;
		}
	}
	
	public float c {
		get {
			return _metadata.c;
		}
	}
	
	public float d {
		get {
			return _metadata.d;
		}
	}
	
	public float e {
		get {
			return _metadata.e;
		}
	}
	

}
