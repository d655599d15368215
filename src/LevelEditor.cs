/*
 * Keeps the level being edited as a map from placed scene objects to their PatternData (pool id,
 * position, extra layer), and writes that map to, or rebuilds it from, XML text files under the
 * LevelEditor folder. Objects enter the map through SaveSelectedPattern, AddPatternGO or the
 * instance LoadLevel, while CreatePattern and LoadPatternGO only set SelectedObject, which the
 * save, delete and cancel methods then act on. In random mode SaveLevel writes pattern names and
 * usage numbers from PatternList instead of positions. One instance survives scene loads and is
 * reached through the static Instance.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Xml;

public class LevelEditor : MonoBehaviour
{
	
	public static LevelEditor Instance;
	
	public List<GameObject> PrefabList;
	
	/// <summary>
	/// Key is the object in the scene; value is what SaveLevel writes for it.
	/// </summary>
	public Dictionary<GameObject, PatternData> createdPattern = new Dictionary<GameObject, PatternData>();

	/// <summary>
	/// The object currently being placed or moved, or null when nothing is selected; several
	/// methods below use it without a null check.
	/// </summary>
	public GameObject SelectedObject = null;
	
	/// <summary>
	/// Instantiated as the parent for a loaded pattern; LoadPatternGO reads a PatternHolder
	/// component from each copy.
	/// </summary>
	public GameObject PatternHodler = null;

	public List<Pattern> PatternList;
	
	// Use this for initialization
	void Awake ()
	{
		// A second instance removes its whole GameObject.
		if(Instance != null)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad (this);
			Instance = this;
		}
	}
	void Start ()
	{
	}

	void saveData()
	{
		

	}



	public void CreatePattern(string index)
	{
		LevelEditorUI.Instance.Blocker.SetActive(true);
		if (SelectedObject != null)
		{
			
			DeleteSelectedPattern();
		}
		// The index arrives as text and selects by position, so "2" picks the third prefab.
		GameObject Prefab = PrefabList.ToArray()[(int.Parse(index))];

		GameObject createdObj = Instantiate(Prefab);

		createdObj.AddComponent<GameObjectDragger>();


		Obstacles obs = createdObj.GetComponent<Obstacles>();
		float w = obs.width;
		float h = obs.height;
		
		// A new object goes ten layers above the highest placed one unless that is already 70 or
		// more: top 30 gives 40, top 75 stays 75, and an empty level gives 10.
		int maxLayer = getMaxLayer();
		if (maxLayer < 70)
			maxLayer += 10;

		obs.setAddLayer(maxLayer);
		
		Debug.LogError("HEIGHT LAYER = " + maxLayer);
		
		// The collider matches the obstacle's width and height but starts disabled while the
		// object is being placed.
		createdObj.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		createdObj.GetComponent<BoxCollider>().enabled = false;


		// Colliders of all registered objects are turned off until selection is turned back on.
		SetCreatePatternSelectable(false);
		SelectedObject = createdObj;


	}

	IEnumerator WaitToDeactiveBloker()
	{
		yield return new WaitForSeconds(0.11f);
		LevelEditorUI.Instance.Blocker.SetActive(false);

	}

	public void SaveLevel()
	{
		
		XDocument xdoc = new XDocument();
		
		XElement levelData = new XElement("Level");
		// The "auto" attribute records which of the two layouts below the file holds.
		levelData.Add(new XAttribute("auto", LELevelActionSelectionPanel.IsRandomLevel));
		
		if (LELevelActionSelectionPanel.IsRandomLevel == false)
		{
			foreach (var p in createdPattern)
			{
				XElement patternData = new XElement("PatternData");
				XElement poolid = new XElement("PoolId", p.Value.PoolId);
				XElement postion = new XElement("Position");
				// XElement writes floats in invariant format, matching the InvariantCulture
				// parsing in the load methods.
				XElement x = new XElement("x", p.Value.Postion.x);
				XElement y = new XElement("y", p.Value.Postion.y);
				XElement z = new XElement("z", p.Value.Postion.z);
				XElement addlayer = new XElement("AddLayer", p.Value.AddLayer);
				
				postion.Add(x);
				postion.Add(y);
				postion.Add(z);
				patternData.Add(poolid);
				patternData.Add(addlayer);
				patternData.Add(postion);
				levelData.Add(patternData);
			}
		}
		else
		{
			
			foreach (var pt in PatternList)
			{
				XElement patternData = new XElement("PatternData");
				XElement patternName = new XElement("PatternName", pt.PatternName);
				XElement percentage = new XElement("Percentage", pt.UsingPatternNumber);
				
				patternData.Add(patternName);
				patternData.Add(percentage);
				
				levelData.Add(patternData);
			}
			
		}
		
		
		
		xdoc.Add(levelData);
		
		// Contents are XML even though the file is named with a .txt extension after the active
		// level name.
		xdoc.Save(Path.Combine(Application.dataPath, "Game/LevelEditor/Levels/" + LELevelEditingPanel.ActivePattern + ".txt"));
		
	}
	
	public void LoadLevel() //load gamedata
	{
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, no external DTDs or entities are fetched; the text is then re-parsed
		// into an XDocument for LINQ queries.
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(Path.Combine(Application.dataPath, "Game/LevelEditor/Levels/" + LELevelEditingPanel.ActivePattern + ".txt"));
		
		XDocument doc = XDocument.Parse(xmlDoc.OuterXml);
		
		var level = doc.Element("Level");
		var patternDatas = level.Elements("PatternData");
		
		// Expects the position layout of SaveLevel: PoolId, AddLayer and Position x/y/z in each
		// entry.
		foreach (var pData in patternDatas)
		{
			int id = int.Parse(pData.Element("PoolId").Value);
			float x = float.Parse(pData.Element("Position").Element("x").Value, CultureInfo.InvariantCulture);
			float y = float.Parse(pData.Element("Position").Element("y").Value, CultureInfo.InvariantCulture);
			float z = float.Parse(pData.Element("Position").Element("z").Value, CultureInfo.InvariantCulture);

			int addLayer = int.Parse(pData.Element("AddLayer").Value);
			
			FastPool pool = FastPoolManager.GetPool(id);
			GameObject go = pool.FastInstantiate();
			go.transform.position = new Vector3(x, y, z);
			
			
			var patternData = new PatternData();
			var iPos = go.transform.position;
			
			patternData.PoolId = id;
			patternData.Postion = iPos;
			patternData.AddLayer = addLayer;
			// Loaded objects get a stopped dragger and an enabled collider, and are registered at
			// once, unlike CreatePattern.
			go.AddComponent<GameObjectDragger>().ChangeState(GameObjectDragState.STOP);
			
			
			LELevelEditingPanel.Instance.ShowEditorDropList(false);
			
			Obstacles obs = go.GetComponent<Obstacles>();
			float w = obs.width;
			float h = obs.height;

			obs.getChildRender();
			
			obs.setAddLayer(addLayer);
			
			go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);

			
			createdPattern.Add(go, patternData);
		}
		
	}




	/// <summary>
	/// Only places pooled objects at their positions; the AddLayer value is ignored, and no
	/// dragger, collider or registration is added.
	/// </summary>
	public static void LoadLevel(string levelName) //load gamedata
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(Path.Combine(Application.dataPath, "Game/LevelEditor/Levels/" + levelName + ".txt"));
		
		XDocument doc = XDocument.Parse(xmlDoc.OuterXml);
		
		var level = doc.Element("Level");
		var patternDatas = level.Elements("PatternData");
		
		foreach (var pData in patternDatas)
		{
			int id = int.Parse(pData.Element("PoolId").Value);
			float x = float.Parse(pData.Element("Position").Element("x").Value, CultureInfo.InvariantCulture);
			float y = float.Parse(pData.Element("Position").Element("y").Value, CultureInfo.InvariantCulture);
			float z = float.Parse(pData.Element("Position").Element("z").Value, CultureInfo.InvariantCulture);
			
			FastPool pool = FastPoolManager.GetPool(id);
			GameObject go = pool.FastInstantiate();
			go.transform.position = new Vector3(x, y, z);

		}
		
	}




	public void SaveSelectedPattern()
	{
		// A first save creates the record; later saves update position and layer in place. Both
		// store the position as the dragger's SavePosition, the point CancelUpdateSelectedPattern
		// returns to.
		if (!createdPattern.ContainsKey(SelectedObject))
		{
			var patternData = new PatternData();
			var pos = SelectedObject.transform.position;
			var obs = SelectedObject.GetComponent<Obstacles>();
			int id = obs.FastPoolID;
			int addLayer = obs.addLayer;
			
			SelectedObject.GetComponent<GameObjectDragger>().SavePosition = pos;
			
			
			patternData.PoolId = id;
			patternData.AddLayer = addLayer;
			patternData.Postion = pos;
			
			createdPattern.Add(SelectedObject, patternData);
		}
		else
		{
			PatternData storedData = null;
			int addLayer = SelectedObject.GetComponent<Obstacles>().addLayer;
			createdPattern.TryGetValue(SelectedObject, out storedData);
			storedData.Postion = SelectedObject.transform.position;
			storedData.AddLayer = addLayer;
			SelectedObject.GetComponent<GameObjectDragger>().SavePosition = storedData.Postion;
		}
		
		// Saving always ends the selection.
		SelectedObject = null;
		
	}
	
	public void DeleteSelectedPattern()
	{
		// Registered or not, the object is destroyed; only a registered one is also removed from
		// the map.
		if (createdPattern.ContainsKey(SelectedObject))
		{
			createdPattern.Remove(SelectedObject);
			Destroy(SelectedObject);

		}
		else
		{
			Destroy(SelectedObject);

		}
		
		SelectedObject = null;


		
	}

	public void CancelUpdateSelectedPattern()
	{
		// Moves the object back to its last saved position, then saves; the layer is re-read from
		// the obstacle, so a layer change is kept.
		SelectedObject.transform.position = SelectedObject.GetComponent<GameObjectDragger>().SavePosition;
		SaveSelectedPattern();
		
	}
	
	public void ClearAll()
	{
		foreach (var p in createdPattern)
		{
			// Only registered objects are destroyed here; the selection reference is simply
			// dropped.
			DestroyObject(p.Key);
		}
		SelectedObject = null;
		createdPattern.Clear();
	}
	
	public void LoadPatternGO(string patternName)
	{

		SelectedObject = null;
		// Each object from the pattern file becomes a child of this holder, so the whole pattern
		// moves as one selected object.
		GameObject host = Instantiate(PatternHodler);
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(Path.Combine(Application.dataPath, "Game/LevelEditor/Patterns/" + patternName + ".txt"));
		
		XDocument doc = XDocument.Parse(xmlDoc.OuterXml);
		
		// Pattern files use the same "Level"/"PatternData" layout as level files.
		var pattern = doc.Element("Level");
		var patternDatas = pattern.Elements("PatternData");
		
		foreach (var pData in patternDatas)
		{
			int id = int.Parse(pData.Element("PoolId").Value);
			float x = float.Parse(pData.Element("Position").Element("x").Value, CultureInfo.InvariantCulture);
			float y = float.Parse(pData.Element("Position").Element("y").Value, CultureInfo.InvariantCulture);
			float z = float.Parse(pData.Element("Position").Element("z").Value, CultureInfo.InvariantCulture);

			int addLayer = int.Parse(pData.Element("AddLayer").Value);


			FastPool pool = FastPoolManager.GetPool(id);
			
			if (pool == null)
				Debug.LogError("Null pool object id = " + id);
			
			GameObject go = pool.FastInstantiate();
			go.transform.position = new Vector3(x, y, z);
			
			
			var patternData = new PatternData();
			var iPos = go.transform.position;
			
			patternData.PoolId = id;
			patternData.Postion = iPos;
			patternData.AddLayer = addLayer;
			
			Debug.Log("patternData.AddLayer is :" + patternData.AddLayer);
			
			
			go.AddComponent<GameObjectDragger>().ChangeState(GameObjectDragState.STOP);
			
			Obstacles obs = go.GetComponent<Obstacles>();
			float w = obs.width;
			float h = obs.height;
			// The layer is assigned directly to the field here, whereas the level loader calls
			// setAddLayer.
			obs.addLayer = addLayer;
			go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
			
			
			// Children are not added to createdPattern here; AddPatternGO registers objects one at
			// a time.
			go.transform.SetParent(host.transform);
		}

		SelectedObject = host;

		LELevelEditingPanel.Instance.ShowEditorDropList(false);
		
		host.GetComponent<PatternHolder>().IsMoving = true;

	}
	
	/// <summary>
	/// Registers an object with its pool id, position and the layer set on its obstacle.
	/// </summary>
	public void AddPatternGO(GameObject go)
	{
		var patternData = new PatternData();
		var iPos = go.transform.position;
		int id = go.GetComponent<Obstacles>().FastPoolID;
		patternData.PoolId = id;
		patternData.Postion = iPos;
		patternData.AddLayer = go.GetComponent<Obstacles>().addLayer;
		
		
		// Dictionary.Add throws if this object is already registered.
		createdPattern.Add(go, patternData);
	}



	public void SetCreatePatternSelectable(bool selectable)
	{

		foreach (var p in createdPattern)
		{
			BoxCollider c = p.Key.gameObject.GetComponent<BoxCollider>();

			// Objects without a BoxCollider are skipped.
			if (c != null)
			{
				c.enabled = selectable;
			}


		}
	}

	public int getMaxLayer()
	{
		// An empty level reports 0, which CreatePattern raises to 10.
		if (createdPattern.Count == 0)
			return 0;

		// Starts from the first entry so negative layers are handled.
		int max = createdPattern.First().Key.GetComponent<Obstacles>().addLayer;

		foreach (var pat in createdPattern)
		{
			int addLayerOfPat = pat.Key.GetComponent<Obstacles>().addLayer;

			// With layers 5, 20 and -3, the result is 20.
			if (addLayerOfPat > max)
			{
				max = addLayerOfPat;
			}
		}

		Debug.LogError("GET MAX = " + max);

		return max;
	}


}
