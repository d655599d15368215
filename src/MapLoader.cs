/*
 * Builds the runner's level at run time from XML text assets. Start picks the level, by
 * ScoreAttack.difficultyLevel in score attack, and reads the Level element's auto attribute. In
 * auto mode it fills a weighted list of pattern names; otherwise Update places the whole hand-made
 * level once. In auto mode Update places one randomly chosen pattern ahead of the player each time
 * the player nears the last trigger point, up to numberOfRandoms patterns. LoadPatternGO and
 * LoadLevelByCraftGO take objects from FastPool by id, position them, set their layer through the
 * Obstacles component and parent them under target.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;

public class MapLoader : MonoBehaviour
{

    /// <summary>
    /// World width of one pattern; outside score attack, Update lays patterns end to end by this
    /// step.
    /// </summary>
    public const float patternLength = 20f;
    public const int patternNum = 8;
    /// <summary>
    /// Static, so the name chosen by one instance is what every instance loads later.
    /// </summary>
    public static string LevelName = "stage11";
    public float distanceFromCharToNextGeneratedPatternFactor = 10f;

    public float LevelLength = 160f;

    public static MapLoader instance;
    private bool IsAuto = true;
    public TextAsset[] patternTextFiles;

    public TextAsset levelTextFile;

    public GameObject target;

    public int numberOfRandoms = 8;

    public float CurrentLength = 0;
    public float PaddingLength = 0;

    private string tempAuto;
    /// <summary>
    /// Scales generateByChance's roll to the range 0 to 100, matching percentage weights.
    /// </summary>
    private int chanceMultiple = 100;

    private System.Random random = new System.Random();

    public float playerOffset = 6;
    public float patternLoadOffset = 8.7f;
    /// <summary>
    /// Weighted pattern entries, cleared in Start before each refill; generateByPlayerPos changes
    /// the weights in place.
    /// </summary>
    private List<Data> PatternList = new List<Data>();

    // Use this for initialization
    void Awake ()
    {
        instance = this;
        loadPatterFromResource ();
    }

    public float StartCoordinate = 0;

    bool loaded = false;

    public bool IsScoreAttack = false;
    public bool raiseTheDifficulty;

    public TextAsset levelFileD1;
    public TextAsset levelFileD2;
    public TextAsset levelFileD3;
    public TextAsset levelFileD4;
    public TextAsset levelFileD5;

    public int localDifficulty;

    /// <summary>
    /// Score attack forces two patterns and maps difficulty 0 to 1, 1 to 4 to their own files, and
    /// anything above 4 to the fifth file. A negative value keeps the current LevelName.
    /// </summary>
    void Start ()
    {
        if (IsScoreAttack) {
			
            numberOfRandoms = 2;

            if (ScoreAttack.difficultyLevel == 0) {
                Debug.Log ("Difficulty is Zero, Lets make it One");
                ScoreAttack.difficultyLevel = 1;
                localDifficulty = ScoreAttack.difficultyLevel;
            }

            if (ScoreAttack.difficultyLevel == 1) {
                Debug.Log ("Diff 1");
                LevelName = levelFileD1.name;
				levelTextFile = levelFileD1;
                localDifficulty = ScoreAttack.difficultyLevel;
            }


            if (ScoreAttack.difficultyLevel == 2) {
                Debug.Log ("Diff 2");
                LevelName = levelFileD2.name;
				levelTextFile = levelFileD2;
                localDifficulty = ScoreAttack.difficultyLevel;
            }


            if (ScoreAttack.difficultyLevel == 3) {
                Debug.Log ("Diff 3");
                LevelName = levelFileD3.name;
                levelTextFile = levelFileD3;
                localDifficulty = ScoreAttack.difficultyLevel;
            }

            if (ScoreAttack.difficultyLevel == 4) {
                Debug.Log ("Diff 4");
                LevelName = levelFileD4.name;
                levelTextFile = levelFileD4;
                localDifficulty = ScoreAttack.difficultyLevel;
            }

            if (ScoreAttack.difficultyLevel > 4) {
                Debug.Log ("Diff 5");
                LevelName = levelFileD5.name;
                levelTextFile = levelFileD5;
                localDifficulty = ScoreAttack.difficultyLevel;
            }
        }

        // The level text is loaded by name from Resources/Levels, so LevelName must match an asset
        // there.
        TextAsset txtAsset = (TextAsset)Resources.Load ("Levels/" + LevelName, typeof(TextAsset));

        var doc = new XmlDocument ();
        doc.XmlResolver = null;
        doc.LoadXml (txtAsset.text);
        var XMLPattern = doc.DocumentElement.SelectNodes ("/Level");

        List<Level> AXMLLevel = new List<Level> ();
        foreach (XmlNode nodePattern in XMLPattern) {
            var level = new Level ();

            // A missing auto attribute throws here.
            tempAuto = nodePattern.Attributes ["auto"].Value;
        }
        // Any value other than exactly "true" turns auto mode off.
        if (tempAuto == "true") {
            IsAuto = true;
        } else {
            IsAuto = false;
        }
        // Reloads levelTextFile from Resources by LevelName, replacing the asset set above, and
        // loadPatternsInLevel reads that result.
        loadLevelFromResource ();
        if (IsAuto) {
            // A restart on a difficulty change replaces the old level's patterns with the new ones.
            PatternList.Clear ();
            loadPatternsInLevel ();
        }
    }

    int currentPatternNum = 0;

    float _currentPos = 0;

    // Update is called once per frame
    void Update ()
    {
        PlayerController Player = PlayerController.instance;

        // Nothing is generated while paused or before a player exists.
        if (Game._isPause == false && Player != null) {
            if (IsAuto) {
                if (IsScoreAttack) {
                    // A changed difficulty resets the pattern count and reruns Start, which
                    // reloads the level and refills the weights; _currentPos is kept.
                    if (localDifficulty != ScoreAttack.difficultyLevel) {
                        Debug.Log ("Difficult has been raised run start again" + localDifficulty + ScoreAttack.difficultyLevel);
                        currentPatternNum = 0;
						localDifficulty = ScoreAttack.difficultyLevel;
						Start ();
					}

                    // The pattern starts playerOffset ahead of the player. With the defaults and
                    // the player at x 30, it starts at 36 and _currentPos becomes 30 + 20 + 8.7 =
                    // 58.7, so the next one comes once the player passes 48.7.
                    if (Player.transform.position.x > (_currentPos - distanceFromCharToNextGeneratedPatternFactor) && currentPatternNum < numberOfRandoms) {
                        generateByPlayerPos(Player.transform.position.x + playerOffset);
						_currentPos = Player.transform.position.x + patternLength + patternLoadOffset;
						currentPatternNum++;
					}
				} else {
                    // Patterns are laid end to end from _currentPos, which starts at 0. The first
                    // is placed once the player x is above −10, and the second, at 20, once the
                    // player passes 10.
                    if (Player.transform.position.x > (_currentPos - distanceFromCharToNextGeneratedPatternFactor) && currentPatternNum < numberOfRandoms) {
                        generateByPlayerPos (_currentPos);
                        _currentPos += patternLength;
                        currentPatternNum++;
                    }
                }
            }

            // The hand-made level is placed only once, since loaded is never reset.
            if (!IsAuto && !loaded) {
                loaded = true;
                LoadLevelByCraftGO (LevelName, 0);
            }
        }
    }

    public void loadPatterFromResource ()
    {
        // Loads every text asset under Resources/Patterns; LoadPatternGO finds them by asset name.
        patternTextFiles = Resources.LoadAll<TextAsset> ("Patterns");
    }

    private void loadLevelFromResource ()
    {
        levelTextFile = Resources.Load<TextAsset> ("Levels/" + LevelName);
    }

    /// <summary>
    /// Reads the level from a file path under Application.dataPath instead of a text asset, and
    /// otherwise fills PatternList like the overload below. Percentages parse with the invariant
    /// culture, so "12.5" reads the same in any locale.
    /// </summary>
    public void loadPatternsInLevel (string _levelName)
    {
        XmlDocument levelText = new XmlDocument ();
        levelText.XmlResolver = null;

        levelText.Load (System.IO.Path.Combine (Application.dataPath, "Game/LevelEditor/Levels/" + _levelName + ".txt"));

        XDocument xDoc = XDocument.Parse (levelText.OuterXml);

        XElement level = xDoc.Element ("Level");

        IEnumerable<XElement> patternDatas = level.Elements ("PatternData");

        foreach (XElement patternDa in patternDatas) {
            string patternName = patternDa.Element ("PatternName").Value;

            float patternPercent = float.Parse (patternDa.Element ("Percentage").Value, CultureInfo.InvariantCulture);

            Data data = new Data ();
            data.patternName = patternName;
            data.patternLength = "20";
            data.patternPercent = patternPercent;

            PatternList.Add (data);
        }
    }

    /// <summary>
    /// Appends without clearing, so each call adds every entry again; Start clears the list first.
    /// </summary>
    public void loadPatternsInLevel ()
    {
        XmlDocument levelText = new XmlDocument ();
        levelText.XmlResolver = null;

        levelText.LoadXml (levelTextFile.text);

        XDocument xDoc = XDocument.Parse (levelText.OuterXml);

        XElement level = xDoc.Element ("Level");

        IEnumerable<XElement> patternDatas = level.Elements ("PatternData");

        foreach (XElement patternDa in patternDatas) {
            string patternName = patternDa.Element ("PatternName").Value;

            float patternPercent = float.Parse (patternDa.Element ("Percentage").Value, CultureInfo.InvariantCulture);

            Data data = new Data ();
            data.patternName = patternName;
            data.patternLength = "20";
            data.patternPercent = patternPercent;
			
            PatternList.Add (data);
        }
       
    }

    /// <summary>
    /// Places patternNum patterns end to end from StartCoordinate. Each roll from 0 to 100 takes
    /// the first pattern, in ascending weight order, whose weight is at least the roll. With
    /// weights 10, 40 and 50, a roll of 35 picks the 40 pattern. The loop stops before the last
    /// entry, so the heaviest pattern is reached only through the fallback, and an empty list
    /// throws at Last.
    /// </summary>
    public void generateByChance ()
    {

        var List = PatternList.OrderBy (x => x.patternPercent);

        float currentStationPos = StartCoordinate;
        for (int i = 1; i <= patternNum; i++) {
            bool found = false;

            float chanceIndexPosition = chanceMultiple * UnityEngine.Random.Range (0f, 1f);

            for (int j = 0; j < List.Count() - 1; j++) {
                if (chanceIndexPosition <= List.ElementAt (j).patternPercent) {
                    LoadPatternGO (List.ElementAt (j).patternName, currentStationPos);
                    currentStationPos += float.Parse (List.ElementAt (j).patternLength) + PaddingLength;
                    found = true;
                    break;
                }
            }
            if (!found) {
                LoadPatternGO (List.Last ().patternName, currentStationPos);
                currentStationPos += float.Parse (List.Last ().patternLength) + PaddingLength;
            }
        }
    }

    public void generateByPlayerPos (float currentPos)
    {
        var List = PatternList;

        foreach (Data data in List) {
            if (data.patternPercent > 0.5f) {
                // Every weight above 0.5 grows by 1 to 1.1 on each call, so those weights climb
                // over a run. Weights at or below 0.5 stay as they are and are never picked inside
                // the loop.
                data.patternPercent += UnityEngine.Random.Range (1f, 1.1f);
            }
        }

        var ListOrdered = List.OrderByDescending (x => x.patternPercent);

        for (int i = 1; i <= 1; i++) {
            bool found = false;

            // The roll falls between 0 and the total weight, and each skipped entry's weight is
            // taken off it. With weights 3, 2 and 1 and a roll of 4, the first test fails and
            // leaves 1, and 1 < 2 picks the second. The loop never tests the last entry; the
            // fallback below places it.
            float chanceIndexPosition = ListOrdered.Sum (x => x.patternPercent) * UnityEngine.Random.Range (0f, 1f);

            for (int j = 0; j < ListOrdered.Count() - 1; j++) {
                if (chanceIndexPosition < ListOrdered.ElementAt (j).patternPercent && ListOrdered.ElementAt (j).patternPercent > 0.5f) {
                    LoadPatternGO (ListOrdered.ElementAt (j).patternName, currentPos);

                    currentPos += float.Parse (ListOrdered.ElementAt (j).patternLength) + PaddingLength;
                    found = true;
                    break;
                } else {
                    chanceIndexPosition -= ListOrdered.ElementAt (j).patternPercent;
                }
            }
            if (!found) {
                Debug.Log ("This should never happen");
                LoadPatternGO (ListOrdered.Last ().patternName, currentPos);
                currentPos += float.Parse (ListOrdered.Last ().patternLength) + PaddingLength;
            }
        }
    }

    /// <summary>
    /// Finds the pattern asset by exact name, and First throws if none matches. Each entry's x is
    /// offset by currentLevelLength, so x 4.5 placed at 40 lands at 44.5, while y and z are kept.
    /// </summary>
    public void LoadPatternGO (string patternName, float currentLevelLength)
    {

        XmlDocument patternText = new XmlDocument ();
        patternText.XmlResolver = null;

        TextAsset currentPattern = patternTextFiles.First (n => n.name == patternName);

        patternText.LoadXml (currentPattern.text);
        XDocument xDoc = XDocument.Parse (patternText.OuterXml);

        XElement level = xDoc.Element ("Level");
        XElement w = level.Element ("w");
        XElement h = level.Element ("h");
        IEnumerable<XElement> patternDatas = level.Elements ("PatternData");

        foreach (XElement patternDa in patternDatas) {
            int poolId = int.Parse (patternDa.Element ("PoolId").Value);

            float x = float.Parse (patternDa.Element ("Position").Element ("x").Value, CultureInfo.InvariantCulture);
            float y = float.Parse (patternDa.Element ("Position").Element ("y").Value, CultureInfo.InvariantCulture);
            float z = float.Parse (patternDa.Element ("Position").Element ("z").Value, CultureInfo.InvariantCulture);

            FastPool Newpool = FastPoolManager.GetPool (poolId, null, true);

            int AddLayer = int.Parse (patternDa.Element ("AddLayer").Value);

            // A missing pool skips only that entry. AddLayer is parsed before this check, so that
            // element must exist even for skipped entries.
            if (Newpool == null) {
                Debug.LogError ("Null pool object id = " + poolId);
                continue;
            }

            GameObject NewUserObject = Newpool.FastInstantiate (null);

            float xRecalculated = x + currentLevelLength;

            NewUserObject.transform.position = new Vector3 (xRecalculated, y, z);

            PatternData data = new PatternData ();
            Vector3 Position = NewUserObject.transform.position;
            data.PoolId = poolId;
            data.Postion = Position;
            data.AddLayer = AddLayer;
			
            // The pooled object needs an Obstacles component, or reading its width throws.
            Obstacles obstacle = NewUserObject.GetComponent<Obstacles> ();
            float width = obstacle.width;
            float height = obstacle.height;
            obstacle.getChildRender ();
            obstacle.setAddLayer (AddLayer);
            // Every placed object ends up under the one target parent.
            NewUserObject.transform.parent = target.transform;
        }
    }

    /// <summary>
    /// One weighted pattern entry; patternLength is text and is parsed as a float when patterns are
    /// laid end to end.
    /// </summary>
    private class Data
    {
        public string patternName;
        public string patternLength;
        public float patternPercent;
    }

    /// <summary>
    /// Places every object of a hand-made level the same way as LoadPatternGO, reading
    /// Resources/Levels by the static LevelName.
    /// </summary>
    public void LoadLevelByCraftGO (string levelName, float currentLevelLength)
    {

        XmlDocument patternText = new XmlDocument ();
        patternText.XmlResolver = null;

        TextAsset txtAsset = (TextAsset)Resources.Load ("Levels/" + LevelName, typeof(TextAsset));

        patternText.LoadXml (txtAsset.text);
        XDocument xDoc = XDocument.Parse (patternText.OuterXml);

        XElement level = xDoc.Element ("Level");
        XElement w = level.Element ("w");
        XElement h = level.Element ("h");
        IEnumerable<XElement> patternDatas = level.Elements ("PatternData");

        foreach (XElement patternDa in patternDatas) {
            int poolId = int.Parse (patternDa.Element ("PoolId").Value);

            float x = float.Parse (patternDa.Element ("Position").Element ("x").Value, CultureInfo.InvariantCulture);
            float y = float.Parse (patternDa.Element ("Position").Element ("y").Value, CultureInfo.InvariantCulture);
            float z = float.Parse (patternDa.Element ("Position").Element ("z").Value, CultureInfo.InvariantCulture);

            FastPool Newpool = FastPoolManager.GetPool (poolId, null, true);
            int AddLayer = int.Parse (patternDa.Element ("AddLayer").Value);

            if (Newpool == null) {
                Debug.LogError ("Null pool object id = " + poolId);
                continue;
            }

            GameObject NewUserObject = Newpool.FastInstantiate (null);

            float xRecalculated = x + currentLevelLength;

            NewUserObject.transform.position = new Vector3 (xRecalculated, y, z);

            PatternData data = new PatternData ();
            Vector3 Position = NewUserObject.transform.position;
            data.PoolId = poolId;
            data.Postion = Position;
            data.AddLayer = AddLayer;
			
            Obstacles obstacle = NewUserObject.GetComponent<Obstacles> ();
            float width = obstacle.width;
            float height = obstacle.height;
            obstacle.getChildRender ();
            obstacle.setAddLayer (AddLayer);
            NewUserObject.transform.parent = target.transform;
        }
    }

    /// <summary>
    /// Runs whenever this component is disabled, including when its object is destroyed, so the
    /// next Start can pick the next difficulty file.
    /// </summary>
    void OnDisable ()
    {
        if (IsScoreAttack && raiseTheDifficulty) {
            ScoreAttack.difficultyLevel++;
        }
    }

    private class Level
    {
        public string auto;
    }
}
