/*
 * Builds one pattern in the editor: pieces are placed from prefabs, kept in a map from scene
 * object to its saved data, and written to or read from an XML file named after the active
 * pattern. CreateUnit makes the piece being placed and holds it in SelectedObject.
 * SaveSelectedPattern, DeleteSelectedPattern or CancelUpdateSelectedPattern then ends that
 * placement and clears the selection. While a piece is selected, the colliders of placed pieces
 * are turned off so clicks reach only the new one. Save and Load use the same folder and element
 * names, so a saved file loads back piece by piece.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using System.Linq;
using System.Xml.Linq;

public class PatternEditor : MonoBehaviour 
{
	public static PatternEditor Instance;
	/// <summary>
	/// Pieces CreateUnit can make, looked up by the index it is given.
	/// </summary>
	public List<GameObject> PrefabList;
	public GameObject SelectedObject;
	/// <summary>
	/// Pieces whose x falls left of LeftBoder or right of RightBoder are removed instead of saved.
	/// </summary>
	public GameObject LeftBoder;
	public GameObject RightBoder;
	
	/// <summary>
	/// Placed pieces and the pool id, position and layer that Save writes for each; the selected
	/// piece joins only when SaveSelectedPattern keeps it.
	/// </summary>
	public Dictionary<GameObject, PatternData> createdPattern = new Dictionary<GameObject,PatternData>();

	// Use this for initialization
	void Awake () 
	{
		// A second instance removes its whole object, so the first instance stays the one
		// reached through Instance.
		if(Instance != null)
		{
			DestroyImmediate(gameObject);
		}else
		{
			Instance = this;
			DontDestroyOnLoad(this);
		}
	}
	
	public void CreateUnit(string index)
	{
		// The blocker stays up for about 0.11 seconds, until WaitToDeactiveBloker lowers it.
		LevelEditorUI.Instance.Blocker.SetActive(true);
		// Only one piece is placed at a time: a piece still selected is discarded first, and taken
		// out of the pattern if it was in it.
		if(SelectedObject != null)
		{
			DeleteSelectedPattern();
		}


		// The index arrives as text and is parsed here; for example "2" picks the third prefab.
		GameObject prefab =PrefabList.ToArray()[int.Parse(index)];

			
		GameObject instanceGO = Instantiate(prefab);


		instanceGO.AddComponent<GameObjectDragger>();


		Obstacles obs = instanceGO.GetComponent<Obstacles>();
		float currentWidth = obs.width;
		float currentHeight = obs.height;

		// The new piece goes 10 above the highest placed layer, but only while that highest is
		// below 70: with layers 20 and 40 placed it gets 50, with nothing placed 10, and with 70
		// placed it stays 70.
		int l_layer =getMaxLayer();

		if(l_layer < 70){
			l_layer+=10;
		}
		obs.setAddLayer(l_layer);

		UnityEngine.Debug.LogError("HEIGHT LAYER = "+ l_layer);
			
		// The collider matches the piece's width and height and starts switched off.
		instanceGO.AddComponent<BoxCollider>().size = new Vector3(currentWidth, currentHeight, 1);
		instanceGO.GetComponent<BoxCollider>().enabled = false;
			
		// Placed pieces stop taking clicks while the new one is being placed.
		SetCreatePatternSelectable(false);
		SelectedObject = instanceGO;

		StartCoroutine(WaitToDeactiveBloker());
	}
	
	IEnumerator WaitToDeactiveBloker()
	{
		yield return new WaitForSeconds(0.11f);
		LevelEditorUI.Instance.Blocker.SetActive(false);

		
	}

	public void Save()
	{
		XDocument xdoc = new XDocument();

		XElement root = new XElement("Level");
		// Header width and height come from GetPatternSize.
		Vector2 currentSize = GetPatternSize(createdPattern);

		XElement width = new XElement("w", currentSize.x);
		XElement height = new XElement("h", currentSize.y);

		GameObject first = FirstPatternObject(createdPattern);
		// Start x is the left edge of the leftmost piece, its centre x minus half its width; a
		// centre of 4 and a width of 2 give 3.
		XElement start = new XElement("x", first.transform.position.x - first.GetComponent<Obstacles>().width/2);
		
		root.Add(width, height, start);
		
		// One PatternData element per placed piece, in the dictionary's order, holding PoolId,
		// AddLayer and a Position with x, y and z.
		foreach (KeyValuePair<GameObject, PatternData> p in createdPattern)
		{
			// Create Root data XML
			XElement data = new XElement("PatternData");
			
			//Create Pool Object
			XElement poolID = new XElement("PoolId", p.Value.PoolId);
			
			//Create Position
			XElement position = new XElement("Position");
			
			XElement x = new XElement("x", p.Value.Postion.x);
			XElement y = new XElement("y", p.Value.Postion.y);
			XElement z = new XElement("z", p.Value.Postion.z);

			XElement addLayer = new XElement("AddLayer",p.Value.AddLayer);
			
			position.Add(x);
			position.Add(y);
			position.Add(z);
			
			
			data.Add(poolID);
			data.Add(addLayer);
			data.Add(position);

			root.Add(data);
			
		}

		
		xdoc.Add(root);

		// The file is the active pattern's name plus .txt in Game/LevelEditor/Patterns under
		// Application.dataPath, the same path Load reads.
		string filename = LEPatternEditingPanel.ActivePattern;
		
		xdoc.Save(Path.Combine (Application.dataPath, "Game/LevelEditor/Patterns/"+ filename +".txt"));
	}
	
	public void Load()
	{
		// Entries are rebuilt from the file, so the map and the selection start empty.
		createdPattern.Clear();
		SelectedObject = null;
		System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
		// With no resolver set, loading fetches no external resources referenced by the file.
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(Path.Combine (Application.dataPath, "Game/LevelEditor/Patterns/"+ LEPatternEditingPanel.ActivePattern +".txt"));
		
		
		
		
		// The loaded text is parsed again with LINQ to XML so elements can be read by name.
		XDocument doc = XDocument.Parse(xmlDoc.OuterXml);
		
		XElement level = doc.Element("Level");
		var Datas = level.Elements("PatternData");
		
		foreach(XElement d in Datas)
		{
			// Save writes invariant numbers, so they are read back invariant whatever the culture.
			int poolID = int.Parse(d.Element("PoolId").Value);
			float x = float.Parse(d.Element("Position").Element("x").Value, CultureInfo.InvariantCulture);
			float y = float.Parse(d.Element("Position").Element("y").Value, CultureInfo.InvariantCulture);
			float z = float.Parse(d.Element("Position").Element("z").Value, CultureInfo.InvariantCulture);

			int layer = int.Parse(d.Element("AddLayer").Value);
			// Each piece comes from the pool registered under its saved id, not from PrefabList.
			FastPool pool = FastPoolManager.GetPool(poolID);

			
			GameObject go = pool.FastInstantiate();

				
			go.transform.position =  new Vector3(x,y,z);
				
				
			PatternData newData = new PatternData();
			Vector3 p = go.transform.position;
				
			newData.PoolId = poolID;
			newData.Postion = p;
			newData.AddLayer = layer;

			// Loaded pieces start in the dragger's STOP state instead of being dragged.
			go.AddComponent<GameObjectDragger>().ChangeState(GameObjectDragState.STOP);

			LEPatternEditingPanel.Instance.ShowEditorDropList(false);

			Obstacles crrObs =  go.GetComponent<Obstacles>();
			float currentWidth = crrObs.width;
			float currentHeight = crrObs.height;
			crrObs.getChildRender();
			
			crrObs.setAddLayer(layer);

			// Unlike in CreateUnit, the new collider is left enabled, so loaded pieces can be
			// clicked at once.
			go.AddComponent<BoxCollider>().size = new Vector3(currentWidth, currentHeight, 1);
			// The key is the pooled object, so Save writes it back with the same pool id and
			// layer.
			createdPattern.Add(go,newData);
		}
	}
	
	public void DeleteSelectedPattern()
	{
		// A saved piece is taken out of the pattern; the object is destroyed either way.
		if(createdPattern.ContainsKey(SelectedObject)){
			createdPattern.Remove(SelectedObject);
			Destroy(SelectedObject);
		}else{
			Destroy(SelectedObject);
		}
		SelectedObject = null;
  	}
	
	public void SaveSelectedPattern()
	{
		// Dropping a piece past either border discards it instead of saving it.
		if(	SelectedObject.transform.position.x > RightBoder.transform.position.x || 
		   	SelectedObject.transform.position.x < LeftBoder.transform.position.x)
		{
			DeleteSelectedPattern();
			return;
		}
		// A new piece gets an entry with its pool id, position and layer; a piece already in the
		// map has its position and layer updated in place.
		if(!createdPattern.ContainsKey(SelectedObject))
		{
			PatternData data = new PatternData();
			Vector3 p = SelectedObject.transform.position;

			Obstacles obs =  SelectedObject.GetComponent<Obstacles>();
			int poolID = obs.FastPoolID;
			int layer = obs.addLayer;
			// SavePosition is where CancelUpdateSelectedPattern moves the piece back to.
			SelectedObject.GetComponent<GameObjectDragger>().SavePosition = p;
			data.PoolId = poolID;
			data.Postion = p;
			data.AddLayer = layer;

			createdPattern.Add(SelectedObject, data);
		}else
		{
			PatternData updateData = null;
			Obstacles obs =  SelectedObject.GetComponent<Obstacles>();
			int layer = obs.addLayer;
			createdPattern.TryGetValue(SelectedObject, out updateData);
			updateData.Postion = SelectedObject.transform.position;
			updateData.AddLayer = layer;
			SelectedObject.GetComponent<GameObjectDragger>().SavePosition = updateData.Postion;
		}

		SelectedObject = null;
	}
	public void CancelUpdateSelectedPattern()
	{
		// Restores the position from before the edit, then saves the piece as usual.
		SelectedObject.transform.position = SelectedObject.GetComponent<GameObjectDragger>().SavePosition;
		this.SaveSelectedPattern();
	}
	
	public void ClearAll()
	{
		foreach(KeyValuePair<GameObject, PatternData> entry in createdPattern)
		{
			// Every placed object is destroyed before the map is emptied.
			DestroyObject(entry.Key);
		}
		SelectedObject = null;
		createdPattern.Clear();
	}
	
	public static GameObject FirstPatternObject(Dictionary<GameObject,PatternData> pattern)
	{
		// Orders pieces by left edge, centre x minus half width; an empty dictionary gives a null
		// key.
		return pattern.OrderBy(x=>x.Key.transform.position.x-x.Key.GetComponent<Obstacles>().width/2).FirstOrDefault().Key;
	}
	
	public static GameObject LastPatternObject(Dictionary<GameObject,PatternData> pattern)
	{
		// Orders pieces by right edge, centre x plus half width, and takes the largest.
		return pattern.OrderBy(x=>x.Key.transform.position.x+x.Key.GetComponent<Obstacles>().width/2).LastOrDefault().Key;
	}
	
	public static Vector2 GetPatternSize(Dictionary<GameObject, PatternData> pattern)
	{
		GameObject first = FirstPatternObject(pattern);
		GameObject end = LastPatternObject(pattern);
		
		float x = Vector3.Distance(first.transform.position, end.transform.position) + first.GetComponent<Obstacles>().width/2 + end.GetComponent<Obstacles>().width/2;
		float y = 8;
		
		// The size returned is MapLoader.patternLength wide and 8 high.
		return new Vector2(MapLoader.patternLength, y);
	}
	
	public void SetCreatePatternSelectable(bool selectable){
		foreach(KeyValuePair<GameObject, PatternData> entry in createdPattern){
			// Pieces without a BoxCollider are skipped.
			BoxCollider l_collider = entry.Key.gameObject.GetComponent<BoxCollider>();
			if(l_collider != null){
				l_collider.enabled = selectable;
			}
		}
		
	}

	public int getMaxLayer(){

		// With nothing placed the maximum is 0, which CreateUnit turns into layer 10.
		if(createdPattern.Count == 0)
			return 0;

		// Layers are read from each object's Obstacles component, so changes made through
		// setAddLayer since the last save are counted.
		int l_result = createdPattern.First().Key.GetComponent<Obstacles>().addLayer;

		foreach(KeyValuePair<GameObject, PatternData> entry in createdPattern){
			int l_layer = entry.Key.GetComponent<Obstacles>().addLayer;
			if(l_layer>l_result){
				l_result = l_layer;
			}
		}
		UnityEngine.Debug.LogError("GET MAX = "+ l_result);
		return l_result;
	}

}
