/*
 * Keeps the player's saved state and tuning values as static properties. Most are backed by
 * PlayerPrefs keys, a few are read through ResourceGenerator and BoostTime objects looked up by
 * name. A MonoBehaviour instance registers itself as a singleton in Awake and survives scene
 * loads. reduceGames spends gems from two pools, present gems before regular ones. GetOptionName
 * turns a numeric option index into a name.
 */
using UnityEngine;

public class Game : MonoBehaviour{

	// Instance
	private static Game _instance = null;
	/// <summary>
	/// Set only by the first Game to run Awake; it stays null until then.
	/// </summary>
	public static Game instance{ get{ return _instance; } }
	
	public GameMode mode;
	
	private bool _isConnected;

	/// <summary>
	/// Awake sets this to true; nothing else in this class changes it.
	/// </summary>
	public static bool _isPause;


	/// <summary>
	/// Plays "opening.mp4" full screen on a black background, scaled to fit its aspect ratio, and
	/// any input cancels it.
	/// </summary>
	public static void PlayIntroMovie ()
	{
		Handheld.PlayFullScreenMovie("opening.mp4",Color.black,FullScreenMovieControlMode.CancelOnInput,FullScreenMovieScalingMode.AspectFit);
	}


	/// <summary>
	/// Each PlayerPrefs-backed property reads and writes the key shown in its body. With no default
	/// given, an unsaved key reads as an empty string, 0 or 0f.
	/// </summary>
	public static string UserName{
		get{
			return PlayerPrefs.GetString("UserName");
		}
		set{
			PlayerPrefs.SetString("UserName",value);
		}
	}


	public static int IsAgreeTerm{
		get{
			return 1;
		}
		set{
			PlayerPrefs.SetInt("IsAgreeTerm",value);
		}
	}

	
	public static string Password{
		get{
			return PlayerPrefs.GetString("Password");
		}
		set{
			PlayerPrefs.SetString("Password",value);
		}
	}
	
	public static string UserID{
		get{
			return PlayerPrefs.GetString("UserID");
		}
		set{
			PlayerPrefs.SetString("UserID",value);
		}
	}
	
	/// <summary>
	/// Reads as 99 until a value has been saved.
	/// </summary>
	public static int Lua{
		get{
			return PlayerPrefs.GetInt("Lua",99);
		}
		set{
			PlayerPrefs.SetInt("Lua",value);
		}
	}

	/// <summary>
	/// Stamina and Boost2xLua are not stored here; they go through the objects named "Stamina" and
	/// "Boost2xLua".
	/// </summary>
	public static int Stamina{
		get{
			return ResourceGenerator.Get("Stamina").Value;
		}
		set{
			ResourceGenerator.Get("Stamina").Value = value;
		}
	}

	public static int Boost2xLua{
		get{
			return BoostTime.Get("Boost2xLua").Value;
		}
		set{
			BoostTime.Get("Boost2xLua").Value = value;
		}
	}

	public static int Weapon{
		get{
			return PlayerPrefs.GetInt("Weapon");
		}
		set{
			PlayerPrefs.SetInt("Weapon",value);
		}
	}

	public static int Options{
		get{
			return PlayerPrefs.GetInt("Options");
		}
		set{
			PlayerPrefs.SetInt("Options",value);
		}
	}


	/// <summary>
	/// Reads as 0.8 until a value has been saved.
	/// </summary>
	public static float JumpEngine{
		get{
			return PlayerPrefs.GetFloat("JumpEngine",0.8f);
		}
		set{
			PlayerPrefs.SetFloat("JumpEngine",value);
		}
	}


	public static float GravityEngine{
		get{
			// The fallback is read from SROptions.Current on each get, so it applies only until a
			// value is saved under this key.
			return PlayerPrefs.GetFloat("GravityEngine",SROptions.Current.GravityForce);
		}
		set{
			PlayerPrefs.SetFloat("GravityEngine",value);
		}
	}

	public static float DashLengthEngine{
		get{
			// DashForce is cast to float to serve as the fallback.
			return PlayerPrefs.GetFloat("DashLengthEngine",(float)SROptions.Current.DashForce);
		}
		set{
			PlayerPrefs.SetFloat("DashLengthEngine",value);
		}
	}

	public static float DriftForceEngine{
		get{
			return PlayerPrefs.GetFloat("DriftForceEngine",SROptions.Current.DrifForce);
		}
		set{
			PlayerPrefs.SetFloat("DriftForceEngine",value);
		}
	}

	public static float BGM{
		get{
			return PlayerPrefs.GetFloat("BGM");
		}
		set{
			PlayerPrefs.SetFloat("BGM",value);
		}
	}

	public static float EffectMusic{
		get{
			return PlayerPrefs.GetFloat("EffectMusic");
		}
		set{
			PlayerPrefs.SetFloat("EffectMusic",value);
		}
	}

	public static float Experience {
		get{
			return PlayerPrefs.GetFloat("Experience");
		}
		set{
			PlayerPrefs.SetFloat("Experience",value);
		}
	}

	public static string LastLogin {
		get{
			return PlayerPrefs.GetString("LastLogin");
		}
		set{
			PlayerPrefs.SetString("LastLogin",value);
		}
	}

	public static string LastViewAds {
		get{
			return PlayerPrefs.GetString("LastViewAds");
		}
		set{
			PlayerPrefs.SetString("LastViewAds",value);
		}
	}

	public static int Gems {
		get{
			return PlayerPrefs.GetInt("Gems");
		}
		set{
			PlayerPrefs.SetInt("Gems",value);
		}
	}

	/// <summary>
	/// The stored key is "gems_IPA", not the property name; renaming the key would hide values
	/// already saved.
	/// </summary>
	public static int Gems_IAP {
		get{
			return PlayerPrefs.GetInt("gems_IPA");
		}
		set{
			PlayerPrefs.SetInt("gems_IPA",value);
		}
	}

	public static int Gems_Present {
		get{
			return PlayerPrefs.GetInt("gems_present");
		}
		set{
			PlayerPrefs.SetInt("gems_present",value);
		}
	}

	public static int Watch_AdsAllowed{
		get{
			return PlayerPrefs.GetInt("watch_adsallowed");
		}
		set{
			PlayerPrefs.SetInt("watch_adsallowed",value);
		}
	}

	public static int Watch_AdsAllowedLastUpdated{
		get{
			return PlayerPrefs.GetInt("watch_adsallowedlastupdated");
		}
		set{
			PlayerPrefs.SetInt("watch_adsallowedlastupdated",value);
		}
	}

	public static string LastViewAdsContinue {
		get{
			return PlayerPrefs.GetString("LastViewAdsContinue");
		}
		set{
			PlayerPrefs.SetString("LastViewAdsContinue",value);
		}
	}

	/// <summary>
	/// Takes gems from Gems_Present first and from Gems only for the remainder. If amount exceeds
	/// both pools together, neither changes.
	/// </summary>
	public static void reduceGames(int amount){
		int deficient = 0;
		if (amount <= Gems_Present) {
			Gems_Present = Gems_Present - amount;
		} else if(amount <= (Gems_Present + Gems)) {
			deficient = amount - Gems_Present;
			Gems = Gems - deficient;
			Gems_Present = 0;
		}
	}

	// awake:
	void Awake()
	{
		// if an _instance already exists and it's not this:
		if (_instance)
		{
			// A second Game only logs here; it does not replace _instance and is not made
			// persistent.
			Debug.LogError("Multiple Game Instances Exist.");
		}
		else
		{
			// set _instance to this.
			_instance = this;

			// and make this object persistent as we load new scenes
			DontDestroyOnLoad(gameObject);
		}

		// Runs on every Awake, including a duplicate instance's.
		_isPause = true;
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// called when the game is terminated
	void OnDestroy()
	{

	}

	void OnApplicationQuit () {
		
	}	
	
	void OnApplicationPause(bool pauseStatus) {
		
	}
	
	void OnApplicationFocus(bool focusStatus) {
		
	}





	/// <summary>
	/// Indexes 1 to 6 map to names; any other index returns an empty string.
	/// </summary>
	public static string GetOptionName(int index){
		string optionName = string.Empty;
		switch (index) {
		case 1:
			optionName = "magnet";
			break;
		case 2:
			optionName = "missile";
			break;
		case 3:
			optionName = "energy";
			break;
		case 4:
			optionName = "shield";
			break;
		case 5:
			optionName = "rotating";
			break;
		case 6:
			optionName = "health";
			break;
		default:
			break;
		}

		return optionName;
	}

}
