/*
 * Shared string constants used as storage keys, settings engine names and server event keys. The
 * values reach storage or the server, not the field names, and several values differ from their
 * names; for example, SCPostScore holds SC_POSTSCORE. PlayerData passes SCPlayerData, SCGetDamage,
 * SCGetSettings and SCGetPartsProperties as event keys to GameClient.SendEventRequest.
 */
using UnityEngine;

/// <summary>
/// The class holds only const fields, so no instance is needed. Const values are copied into
/// calling code at compile time, so editing a value changes the text that code uses.
/// </summary>
public class Constants : MonoBehaviour 
{
	/// <summary>
	/// Wherever these values are used as keys they are compared as exact, case-sensitive text, so
	/// gems_IPA and Gems are distinct keys.
	/// </summary>
	public const string userName = "UserName";
	public const string userID = "UserID";
	public const string password = "Password";
	public const string lastLogin = "LastLogin";
	public const string lua = "Lua";
	
	public const string stamina = "Stamina";
	
	public const string weapon = "Weapon";
	public const string options = "Options";
	public const string jumpEngine = "JumpEngine";
	
	// SettingsMetaData	
	public const string gravityEngine = "GravityEngine";
	public const string dashlengthEngine = "DashLengthEngine";
	public const string driftForceEngine = "DriftForceEngine";
	
	public const string BGM = "BGM";
	public const string EffectMusic = "EffectMusic";
	
	public const string experience = "Experience";
	
	public const string lastViewAds = "LastViewAds";
	public const string lastViewAdsContinue = "LastViewAdsContinue";
	public const string gems = "Gems";
	public const string gems_IPA = "gems_IPA";
	public const string gems_present = "gems_present";
	
	public const string watch_adsallowed = "watch_adsallowed";
	public const string watch_adsallowedlastupdated = "watch_adsallowedlastupdated";

	/// <summary>
	/// These are event names sent to the server, which must recognise the same text. Renaming a
	/// field has no effect on what is sent, but editing its value changes which event is requested.
	/// </summary>
	public const string GenerateUserName = "GENERATE_USERNAME";
	public const string SCDeviceTranferCreateCodeEventName = "GENERATE_TRANSFERCODE";
	public const string SCDeviceTranferEventName = "DEVICE_TRANSFER";
	public const string SCNewsEventName = "NEWS";
	public const string SCDownloadReward = "GET_REWARD";
	public const string SCGetStagesEventName = "GET_STAGES";
	public const string SCPostScore = "SC_POSTSCORE";
	public const string SCPostWeeklyScore = "POST_WEEKLY_SCORE";
	public const string SCStageStart = "STAGE_START";
	public const string SCStageEnd = "STAGE_END";
	public const string SCLoginCheck = "LOGIN_CHECK";
	public const string SCLoginBonus = "LOGIN_BONUS";
	public const string SCPlayerData = "PLAYER_DATA";
	public const string SCGetIAPDetails = "GET_IAP_DETAILS";
	public const string SCRemoveCurrentStage = "REMOVE_STAGE";
	public const string SCBuyItem = "BUY_ITEM";
	public const string SCGetPresents = "GET_PRESENTS";
	public const string SCBuyContinue = "BUY_CONTINUE";
	public const string SCAcceptPresent = "ACCEPT_PRESENT";
	public const string SCBuyIPAItem = "BUY_IPA_ITEM";
	public const string SCAddPlayerPresent = "ADD_PLAYER_PRESENT";
	public const string SCRefreshStamina = "REFRESH_STAMINA";
	public const string SCTest = "TEST";

	public const string SCCollectionEventName = "DOWN_COLLECTION";
	public const string SCUpdateCollectionEventName = "UPDATE_COLLECTION";
	public const string SCGetDamage = "GET_DAMAGE";
	public const string SCUseOption = "USE_OPTION";
	public const string SCGetSettings = "GET_SETTINGS";
	public const string SCGetPartsProperties = "GET_PARTSPROPERTIES";

	public const string SCCheckOnline = "CHECK_ONLINE";
	/// <summary>
	/// Naming styles are mixed here, with IAPPurchase in mixed case and the others in upper case,
	/// so copy values exactly rather than by pattern.
	/// </summary>
	public const string IAPPurchase = "IAPPurchase";
	public const string CheckIAP = "CHECK_IAP";
	public const string SCRequestData = "SC_REQ_DATA";
	public const string SCDeviceTransferCode = "SC_TRANSFER_CODE";
	public const string SCPassword = "SC_PASSWORD";
	public const string SCDisplayName = "SC_DISPLAY_NAME";

	public const string LocalizationPage = "UIStrings";
}
