// this class handles the read/write of the persistent file system

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiniJSON;

public class JSONFile : MonoBehaviour {

	public string fileName;
	private IDictionary<string, object> _root;
	public IDictionary<string, object> root
	{
		get { return _root; }
	}

	private string fullPath
	{
		get { return Path.Combine(Application.persistentDataPath, fileName); }
	}

	public void Save()
	{
		// Serializes the whole root and overwrites the file each time.
		File.WriteAllText (fullPath, Json.Serialize(_root));
	}

	/// <summary>
	/// Loading in Awake makes root usable from other objects' Start onwards.
	/// </summary>
	void Awake() 
	{
		Load();
	}

	void Load() 
	{
		if(File.Exists(fullPath))
		{
			_root = (IDictionary<string, object>) Json.Deserialize(File.ReadAllText(fullPath));
			Debug.LogError ("e");

		}
		// A missing file, or JSON that deserializes to null, leaves an empty dictionary, so root
		// is never null after Load. A top-level JSON array would fail the cast above.
		if(_root == null) _root = new Dictionary<string, object>();
	}

}
