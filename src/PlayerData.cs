/*
 * Static cache of game data from the server, filled through GameClient event requests whose
 * response callbacks parse script data into metadata arrays and profile objects. GetPlayerData
 * loads shop items, stages, the stage in progress, stamina, boost timers, currencies and costs. It
 * then sends the damage, settings and parts-properties requests and calls successAction, but those
 * three arrays are set only inside their own response callbacks. IsUnlocked reads the cached
 * stages, so _allStages must be filled first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using GameSparks;
using GameSparks.Core;
using GameSparks.Api;
using GameSparks.Api.Responses;
using MiniJSON;

public class PlayerData : MonoBehaviour
{
	/// <summary>
	/// Set to whichever PlayerData last ran Awake; the data itself lives in static fields.
	/// </summary>
	static PlayerData _instance = null;
	
	/// <summary>
	/// The backing fields are public as well, so writing either the field or its property has the
	/// same effect.
	/// </summary>
	public static DamageProfile[] _allDamageProfiles;
	public static SettingsProfile[] _allSettingsProfiles;
	public static PartsPropertiesProfile[] _allPartsPropertiesProfiles;
	
	public static int numberOfPresent;
	public static string numberOfwatches;

	public static WeaponsData metaWeapons;
	public static OptionsData metaOptions;
	public static JumpsData metaJumps;
	public static SpecialsData metaSpecials;

	/// <summary>
	/// Null when the server reports an empty area; otherwise it is the server's dictionary with a
	/// scene entry added from the matching stage metadata.
	/// </summary>
	public static IDictionary<string, object> currentStage;
	/// <summary>
	/// Kept whole as received; only its value entry is pushed into the Stamina resource below.
	/// </summary>
	public static IDictionary<string, object> stamina;

	public static ShopData shopData;
	public static Stage lastStageUnlocked;
	
	public static Stage[] allStages
	{
		get { return _allStages; }
		set { _allStages = value; }
	}

	public static DamageProfile[] allDamageProfiles
	{
		get { return _allDamageProfiles; }
		set { _allDamageProfiles = value; }
	}
	public static SettingsProfile[] allSettingsProfiles
	{
		get { return _allSettingsProfiles; }
		set { _allSettingsProfiles = value; }
	}
	public static PartsPropertiesProfile[] allPartsPropertiesProfiles
	{
		get { return _allPartsPropertiesProfiles; }
		set { _allPartsPropertiesProfiles = value; }
	}
	public static Stage[] _allStages;

	public static int stagePlayTimes = 0;
	public static int collectedLua = 0;

	
	
	public static IAPItem[] _allIPAItem;

	public static IAPItem[] allIPAItem
	{
		get { return _allIPAItem; }
		set { _allIPAItem = value; }
	}


	
	public static Present[] _allPresents;

	public static Present[] allPresents
	{
		get { return _allPresents; }
		set { _allPresents = value; }
	}

	public static CostsMetadata[] costMetadatas;


	void Awake()
	{
		_instance = this;
	}
	
	

	/// <summary>
	/// Orders stages by area 1 to 5, keeping server order within each area, then compares the index
	/// of checkStage with the highest index of a cleared stage. A stage is open when its index is
	/// at most one past that. With stages cleared up to index 3, index 4 is open and index 5 is
	/// not.
	/// </summary>
	public static bool IsUnlocked(Stage checkStage)
	{
		Stage[] stageArea1 = _allStages.Where(u => u.area == "1").ToArray();
		Stage[] stageArea2 = _allStages.Where(u => u.area == "2").ToArray();
		Stage[] stageArea3 = _allStages.Where(u => u.area == "3").ToArray();
		Stage[] stageArea4 = _allStages.Where(u => u.area == "4").ToArray();
		Stage[] stageArea5 = _allStages.Where(u => u.area == "5").ToArray();
		// The array is sized to all stages, so stages whose area is not 1 to 5 are left out and
		// the trailing slots stay null, which the null checks below allow for.
		Stage[] allStages = new Stage[_allStages.Length];
		
		stageArea1.CopyTo(allStages, 0);
		stageArea2.CopyTo(allStages , stageArea1.Length);		
		stageArea3.CopyTo(allStages , stageArea1.Length + stageArea2.Length);		
		stageArea4.CopyTo(allStages , stageArea1.Length + stageArea2.Length + stageArea3.Length);		
		stageArea5.CopyTo(allStages , stageArea1.Length + stageArea2.Length + stageArea3.Length + stageArea4.Length);		

		int lastClearedStage = 0;
		int CheckStageIndex = 0;
		for (int i = 0; i < allStages.Length; i++)
		{
			if (allStages[i] != null && allStages[i].clear)
				lastClearedStage = i;
			if (allStages[i] != null && allStages[i].area == checkStage.area && allStages[i].stage == checkStage.stage)
				CheckStageIndex = i;
		}

		//해금조건식
		if(allStages[0] != null && !allStages[0].clear && CheckStageIndex > 0) return false;
		//해금조건식
		return (lastClearedStage + 1 >= CheckStageIndex);
	}


	/// <summary>
	/// Replaces the damage profiles when the response arrives. On error it only logs, so the
	/// previous array, possibly null, stays.
	/// </summary>
	public static void GetDamageData()
	{
		
		string eventKey = Constants.SCGetDamage;
		GameClient.SendEventRequest(eventKey, 
		        response => {
			IList<System.Object> rawDamageList = response.ScriptData.GetObjectList("damage").ToArray();
			DamageMetaData[] tmp_allDamageMeta = LoadDamageMetaDatas(rawDamageList);
			_allDamageProfiles = tmp_allDamageMeta.Select(p => new DamageProfile(p)).ToArray();

		},
		        errorResponse => {
			Debug.Log(errorResponse);
		}, false);
	}
	public static void GetSettingsData()
	{
		
		string eventKey = Constants.SCGetSettings;
		GameClient.SendEventRequest(eventKey, 
		                            response => {
			IList<System.Object> rawSettingsList = response.ScriptData.GetObjectList("settings").ToArray();
			SettingsMetaData[] tmp_allSettingsMeta = LoadSettingsMetaDatas(rawSettingsList);
			_allSettingsProfiles = tmp_allSettingsMeta.Select(p => new SettingsProfile(p)).ToArray();

		},
		                            errorResponse => {
			Debug.Log(errorResponse);
		}, false);
	}
	public static void GetPartsPropertiesData()
	{
		string eventKey = Constants.SCGetPartsProperties;
		GameClient.SendEventRequest(eventKey, 
		                            response => {
			IList<System.Object> rawPartsPropertiesList = response.ScriptData.GetObjectList("partsproperties").ToArray();
			PartsPropertiesMetaData[] tmp_allPartsPropertiesMeta = LoadPartsPropertiesMetaDatas(rawPartsPropertiesList);
			_allPartsPropertiesProfiles = tmp_allPartsPropertiesMeta.Select(p => new PartsPropertiesProfile(p)).ToArray();
			
		},
		                            errorResponse => {
			Debug.Log(errorResponse);
		}, false);
	}

	/// <summary>
	/// Order inside the success callback matters. shopData must exist before the weapon, option,
	/// jump and special data are built from it, and the stage metadata must be parsed before the
	/// current stage looks up its scene.
	/// </summary>
	public static void GetPlayerData(Action successAction , Action failAction)
	{
		string eventKey = Constants.SCPlayerData;
		GameClient.SendEventRequest(eventKey, 
				                    response => 
				                    {
			/**
			 * 
			 * SHOP
			 */
			string jsonString = response.ScriptData.GetObject("ShopData").JSON;
			IDictionary<string, object> dataObject = Json.Deserialize(jsonString) as IDictionary<string, object>;
			shopData = new ShopData(dataObject);
			
			//Get Weapons
			metaWeapons = new WeaponsData(shopData.weapons);

			//Get Options
			metaOptions = new OptionsData(shopData.options);

			//Get Jumps
			metaJumps = new JumpsData(shopData.jumps);

			//Get Specials
			metaSpecials = new SpecialsData(shopData.specials);
			
			//Get Stages    
			IList<System.Object> rawStageList = response.ScriptData.GetObjectList("stages").ToArray();
			StagesMetadata[] tmp_allStageMeta = LoadStagesMetadatas(rawStageList);		
			_allStages = tmp_allStageMeta.Select(m => new Stage (m)).ToArray();
			

			
			string  jsonstring = response.ScriptData.GetObject("CurrentStage").JSON;
			currentStage = Json.Deserialize(jsonstring) as IDictionary<string, object>;
			// An empty area string means no stage is in progress, so currentStage is cleared
			// rather than given a scene.
			if(String.IsNullOrEmpty(currentStage["area"].ToString()))
			{
				currentStage = null;
			}
			else
			{
                string _area = currentStage["area"].ToString();
                string _stage = currentStage["stage"].ToString();
                // FirstOrDefault returns null when no stage matches, and reading scene then throws.
                string currentScene = tmp_allStageMeta.Where(x => x.area == _area && x.stage == _stage).FirstOrDefault().scene;
                currentStage.Add("scene", currentScene);
			}

			
			jsonstring = response.ScriptData.GetObject ("stamina").JSON;
			stamina = Json.Deserialize(jsonstring) as IDictionary<string, object>;

			// Converting through double accepts an integer or a floating value from the JSON, and
			// the cast truncates, so 12.0 becomes 12.
			ResourceGenerator.Get("Stamina").Value = (int)Convert.ToDouble(stamina["value"]);
			
			float boost2xLuaTime = (float)response.ScriptData.GetDouble("boost2xLuaTime");
			// Each boost's full time is copied as received and is not checked or clamped here.
			BoostTime.Get ("Boost2xLua").FullTime = boost2xLuaTime;
		
			float boost2xHealthTime = (float)response.ScriptData.GetDouble("boost2xHealthTime");
			BoostTime.Get ("Boost2xHealth").FullTime = boost2xHealthTime;

			float boost2xDamageTime = (float)response.ScriptData.GetDouble("boost2xDamageTime");
			BoostTime.Get ("Boost2xDamage").FullTime = boost2xDamageTime;

			int lua = Convert.ToInt32(response.ScriptData.GetInt("lua"));
			Game.Lua = lua;
			int gem = Convert.ToInt32(response.ScriptData.GetInt("Gem"));
			Game.Gems = gem;

			int gem_present = Convert.ToInt32(response.ScriptData.GetInt("gems_present"));
			Game.Gems_Present = gem_present;

			float experience = (float)response.ScriptData.GetFloat("Exp");
			Game.Experience = experience;
			
			numberOfPresent = (int)response.ScriptData.GetInt("numberOfPresents");
			
			//Get Costs
			IList<System.Object> rawCostsList = response.ScriptData.GetObjectList("costs").ToArray();
			costMetadatas = LoadCostsMetadatas (rawCostsList);


			#region Call additional PlayerData
			// These requests are sent only after the player data has arrived, and this method does
			// not wait for their responses before calling successAction.
			GetDamageData();
			GetPartsPropertiesData();
			GetSettingsData();
			#endregion
			if(successAction != null) successAction();
		}, 
		                    errorResponse => 
		                    {
			// Parsing happens only in the success callback, so on failure nothing cached above is
			// touched.
			if(failAction != null) failAction();
		}
		                   , false
		);
	}
	/// <summary>
	/// Each list item must be an IDictionary&lt;string, object&gt;. Cast defers the check until
	/// ToArray enumerates the items, and any other item type throws there.
	/// </summary>
	private static StagesMetadata[] LoadStagesMetadatas(IList<System.Object> list)
	{
		IEnumerable<IDictionary<string, object>> dictionaryList = list.Cast<IDictionary<string, object>>();
		return dictionaryList.Select(dict => new StagesMetadata(dict)).ToArray();
	}
	private static CostsMetadata[] LoadCostsMetadatas(IList<System.Object> list)
	{
		IEnumerable<IDictionary<string, object>> dictionaryList = list.Cast<IDictionary<string, object>>();
		return dictionaryList.Select(dict => new CostsMetadata(dict)).ToArray();
	}

	private static IAPMetadata[] LoadIPAMetadatas(IList<System.Object> list)
	{
		IEnumerable<IDictionary<string, object>> dictionaryList = list.Cast<IDictionary<string, object>>();
		return dictionaryList.Select(dict => new IAPMetadata(dict)).ToArray();
	}
	private static DamageMetaData[] LoadDamageMetaDatas(IList<System.Object> list)
	{
		IEnumerable<IDictionary<string, object>> dictionaryList = list.Cast<IDictionary<string, object>>();
		return dictionaryList.Select(dict => new DamageMetaData(dict)).ToArray();
	}

	private static SettingsMetaData[] LoadSettingsMetaDatas(IList<System.Object> list)
	{
		IEnumerable<IDictionary<string, object>> dictionaryList = list.Cast<IDictionary<string, object>>();
		return dictionaryList.Select(dict => new SettingsMetaData(dict)).ToArray();
	}
	private static PartsPropertiesMetaData[] LoadPartsPropertiesMetaDatas(IList<System.Object> list)
	{
		IEnumerable<IDictionary<string, object>> dictionaryList = list.Cast<IDictionary<string, object>>();
		return dictionaryList.Select(dict => new PartsPropertiesMetaData(dict)).ToArray();
	}

}
