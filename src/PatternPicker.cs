/*
 * Lists saved pattern files as UI rows and lays patterns out along a level. LoadPatterns makes one
 * Pattern row per file, and GenerateLevel and generateByChance pick rows. LoadPatternGO places
 * each chosen pattern's pieces from step onward, and step then advances by the pattern length plus
 * PaddingLength. Both generators then switch the panel to its craft window and hide the pattern
 * loader and unit panel. Disabling the picker copies the list to the level editor and destroys the
 * rows.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

public class PatternPicker : MonoBehaviour 
{
	public static PatternPicker Instance;
	public GameObject Pattern;
	public GameObject Content;
	public UILabel TotalLength;
	/// <summary>
	/// One row per file in the patterns folder; LoadPatterns shares this list with LevelEditor
	/// until OnDisable hands over a copy.
	/// </summary>
	public List<Pattern> PatternList;

	//To predefine new patterns for level generating auto
	public List<Pattern> BeUsedPatternList;

	//Lenght of the level
	public float LevelLength = 160f;

	//Current length configured by patterns
	public float CurrentLength;
	//How width we would like a gap is 
	public float PaddingLength;
	//Where we start genrating
	public float StartCoordinate;
	
	void Awake () 
	{
		Instance = this;
	}
	
	/// <summary>
	/// The level editor reads the picker's list while it is open; before the UI rows are destroyed it
	/// gets a copy.
	/// </summary>
	void OnDisable()
	{
		LevelEditor.Instance.PatternList = PatternList.ToList();
		CleanScrollView();
	}
	
	void addPattern(FileInfo fileInfo)
	{
		// Names lose their last four characters, so "Hill.txt" becomes "Hill"; rows start with
		// length "20" and use count "0".
		string[] a= fileInfo.Name.Remove(fileInfo.Name.Length - 4).Split('_');
		
		string patternName = fileInfo.Name.Remove(fileInfo.Name.Length - 4);
		string patternLength = "20";
		string patternNumber = "0";
		
		
		GameObject instanceGO = Instantiate(Pattern);
		// Rows go under Content at unit scale.
		instanceGO.transform.SetParent(Content.transform);
		instanceGO.transform.localScale = new Vector3(1,1,1);
		
		Pattern p = instanceGO.GetComponent<Pattern>();
		p.SetPatternData(patternName,patternLength,patternNumber);
		PatternList.Add(p);
		
		
	}
	
	public void LoadPatterns()
	{ 
		string path = Path.Combine (Application.dataPath, "Game/LevelEditor/Patterns");
		LevelEditor.Instance.PatternList = PatternList;
		if(Directory.Exists(path))
		{
			DirectoryInfo directoryInfo = new DirectoryInfo (path);
			FileInfo[] fileInfo = directoryInfo.GetFiles ();
			// Skips hidden files and Unity's .meta files. The remaining files each become one row in the list.
			var validPatternList = fileInfo.Where(f=>(f.Attributes & FileAttributes.Hidden) == 0 && f.Extension != ".meta");
			foreach (var f in validPatternList)
			{
				this.addPattern(f);
			}
		}else
		{
			Debug.LogError("Don't exist this folder !!!");
		}
	}


	public void GenerateLevel()
	{
		LevelEditor.Instance.createdPattern.Clear();
		float step = this.StartCoordinate;
		// Each turn picks a random remaining pattern, places it at step and uses up one of its
		// count; a pattern leaves the list once its count reads zero or less.
		while(BeUsedPatternList.Count >0)
		{
			int randomNum = UnityEngine.Random.Range(0,BeUsedPatternList.Count);

			Pattern p = BeUsedPatternList.ElementAt(randomNum);

			this.LoadPatternGO(p.PatternName,step);

			// With step 0, length "20" and padding 5, the next pattern starts at 25.
			step += float.Parse(p.PatternLength) + PaddingLength;

			float usingPatternNumber = float.Parse(p.UsingPatternNumber);
			usingPatternNumber--;
			p.usingPatternNumber = usingPatternNumber.ToString();
			if(float.Parse(p.UsingPatternNumber) <=0)
			{
				BeUsedPatternList.Remove(p);
			}


		}


		LELevelEditingPanel.Instance.ChangeToCraftWindow();

		LELevelEditingPanel.Instance.PatternLoader.gameObject.SetActive(false);



		LELevelEditingPanel.Instance.UnitPanel.gameObject.SetActive(false);



	}

	public void generateByChance(){

		// Rows are sorted by UsingPatternNumber, which is read here as a threshold for a roll
		// between 0 and 100.
		var orderList = PatternList.OrderBy(x => float.Parse(x.UsingPatternNumber));
		float step = this.StartCoordinate;

		// Eight patterns are placed. Each roll picks the first sorted row whose value is at least
		// the roll, searching all rows but the last, and uses the last row when none matches;
		// values 30, 70 and 100 with a roll of 50 pick the second.
		for (int i = 1; i <= 8; i++) {
			bool found = false;
			float target = 100 * UnityEngine.Random.Range (0.0f, 1.0f);
			for (int j = 0; j < orderList.Count()-1; j++) {
				if (target <= float.Parse (orderList.ElementAt (j).UsingPatternNumber)) {
					this.LoadPatternGO (orderList.ElementAt (j).PatternName, step);
					step += float.Parse (orderList.ElementAt (j).PatternLength) + PaddingLength;
					found =true;
					break;
				}
			}
			if(!found){
				this.LoadPatternGO (orderList.Last().PatternName, step);
				step += float.Parse (orderList.Last().PatternLength) + PaddingLength;
			}

		}

		LELevelEditingPanel.Instance.ChangeToCraftWindow();
		
		LELevelEditingPanel.Instance.PatternLoader.gameObject.SetActive(false);
		
		
		
		LELevelEditingPanel.Instance.UnitPanel.gameObject.SetActive(false);

	}
	
	
	public void CleanScrollView()
	{
		
		// Rows are destroyed and both lists emptied, and the UIGrid on Content is enabled again.
		BeUsedPatternList.Clear();

		foreach (Pattern l_pattern in  PatternList){
			Destroy(l_pattern.gameObject);
		}
		PatternList.Clear();
		Content.GetComponent<UIGrid>().enabled = true;
	}

	public void LoadPatternGO(string patternName, float currentLevelLength)
	{

		System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
		xmlDoc.XmlResolver = null;
		// Reads the same file layout that PatternEditor.Save writes.
		xmlDoc.Load(Path.Combine (Application.dataPath, "Game/LevelEditor/Patterns/"+ patternName +".txt"));
		
		
		
		
		XDocument doc = XDocument.Parse(xmlDoc.OuterXml);
		
		XElement level = doc.Element("Level");

		XElement width = level.Element("w");
		XElement height = level.Element("h");

		var Datas = level.Elements("PatternData");
		
		foreach(XElement d in Datas)
		{
			int poolID = int.Parse(d.Element("PoolId").Value);
			float x = float.Parse(d.Element("Position").Element("x").Value, CultureInfo.InvariantCulture);
			float y = float.Parse(d.Element("Position").Element("y").Value, CultureInfo.InvariantCulture);
			float z = float.Parse(d.Element("Position").Element("z").Value, CultureInfo.InvariantCulture);
			FastPool pool = FastPoolManager.GetPool(poolID);

			int layer =  int.Parse(d.Element("AddLayer").Value);
			// Unknown pool ids are logged and skipped, and the rest of the pattern still loads.
			if(pool == null){
				UnityEngine.Debug.LogError("Null pool object id = "+ poolID);
				continue;
			}
			
			GameObject go = pool.FastInstantiate();
			
			// Saved x is relative to the pattern, so each piece is shifted by the given offset; x
			// 3 at offset 25 lands at 28.
			float coordinate = x + currentLevelLength; 
			go.transform.position =  new Vector3(coordinate, y,z);
			
			
			PatternData data = new PatternData();
			Vector3 p = go.transform.position;
			
			data.PoolId = poolID;
			data.Postion = p;
			data.AddLayer = layer;

			Obstacles crrObs =  go.GetComponent<Obstacles>();
			float currentWidth = crrObs.width;
			float currentHeight = crrObs.height;
			crrObs.getChildRender();
			
			crrObs.setAddLayer(layer);

			// The piece joins the level editor's pattern through AddPatternGO.
			LevelEditor.Instance.AddPatternGO(go);

		}

		LELevelEditingPanel.Instance.ShowEditorDropList(false);

	}
	
	public void SetLevelLength()
	{
		// The value comes from the NGUI input that raised the event; float.Parse throws on text
		// that is not a number.
		LevelLength = float.Parse(UIInput.current.value);
	}
	
	public void UpdatePatternLength()
	{
		// CurrentLength becomes the sum of every row's UsingPatternNumber.
		CurrentLength = 0;
		
		foreach(Pattern p in PatternList)
		{
			CurrentLength += float.Parse(p.UsingPatternNumber) ;
		}
	}
}
