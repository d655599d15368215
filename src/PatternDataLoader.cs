/*
 * Writes this object's name and world position as XML to a fixed test file under the Levels folder
 * when the object starts, and Load reads that file back to restore the position. Load parses the
 * file into an XmlDocument, re-parses its text as an XDocument and deserializes the PatternData
 * root element.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.IO;

public class PatternDataLoader : MonoBehaviour
{
	void Start()
	{
		Save();
	}
	// Example use of XmlSerializer. 
	public void Save()
	{
		var pattern = new PatternData
		{
			PatternName = gameObject.name,
			PatternPath = gameObject.name,
			Postion = transform.position
		};
		// http://msdn.microsoft.com/en-us/library/180ae654(v=vs.90).aspx
		var serializer = new XmlSerializer(typeof(PatternData));
		
		// FileMode.Create overwrites the file, so every Start replaces it.
		var stream = new FileStream(Path.Combine(Application.dataPath, "Game/LevelEditor/Levels/TestPattern.txt"), FileMode.Create);
		serializer.Serialize(stream, pattern);
		
		stream.Close();
	}
	public void Load()
	{
		XmlDocument xmlDoc = new XmlDocument();
		// A null resolver keeps external references in the file from being fetched.
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(Path.Combine(Application.dataPath, "Game/LevelEditor/Levels/TestPattern.txt"));
		XDocument xDoc = XDocument.Parse(xmlDoc.OuterXml);
		Debug.LogError(xDoc.ToString());
		var patternElement = xDoc.Element("PatternData");
		// http://msdn.microsoft.com/en-us/library/180ae654(v=vs.90).aspx
		var serializer = new XmlSerializer(typeof(PatternData));
		// Now deserialize our object
		var xr = patternElement.CreateReader();
		PatternData ourPattern = serializer.Deserialize(xr) as PatternData;
		transform.position = ourPattern.Postion;
		xr.Close();
	}
}
