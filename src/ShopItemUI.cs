/*
 * Drives one shop upgrade button: it reads the item's owned level from PlayerData, prices the next
 * level from a tiered cost table, enables or disables the button by player level, and runs the
 * purchase through a GameSparks event. OnEnable loads the cost row and the level and refreshes the
 * labels; ShowDialog checks the Lua balance and asks for confirmation; BuyItem sends the request,
 * and the success callback advances the level, charges Lua and writes the new level back to
 * PlayerData. Every GameSparksCosts call rewrites the fields cost and priceRange, so the last call
 * decides what is charged and which tier is sent. After each refresh, the ShopUIState object found
 * by name updates its currency text and hides its loading indicator.
 */
using UnityEngine;
using System.Linq;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;

public class ShopItemUI : MonoBehaviour
{
	[SerializeField]
	private string category;
	[SerializeField]
	private string name;
	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UILabel levelLabel;
	[SerializeField]
	private UILabel luaLabel;

	/// <summary>
	/// Price per tier of ten levels, taken from the first cost metadata row that matches this
	/// category and name; GameSparksCosts reads indexes 0 to 9.
	/// </summary>
	private int[] costs;
	/// <summary>
	/// Level already owned, as read from PlayerData; zero means the item has not been bought yet.
	/// </summary>
	private int currentlevel = 0;
	private int nextlevel = 1;
	/// <summary>
	/// Price of the next level, shared by ShowDialog, the success callback and UpdateLocalValue,
	/// and overwritten by every GameSparksCosts call.
	/// </summary>
	private int cost = 0;
	private UIButton button;
	/// <summary>
	/// Tier index of the level priced last, sent to the server as the purchase level.
	/// </summary>
	private int priceRange = 0;

	private void Awake()
	{
		button = GetComponent<UIButton>();
	}

	private void Start()
	{

	}

	private void OnEnable()
	{
		// Keeps the first row whose category contains this category as a substring and whose name
		// equals this name exactly.
		costs = PlayerData.costMetadatas.Where(x => x.category.Contains(category)).Where(x => x.name.Equals(name)).FirstOrDefault().costs;
		// getCurrentLevel also sets the button's enabled state, so the purchase lock is rechecked
		// each time the object is enabled.
		currentlevel = getCurrentLevel(name);
		UpdateLocalValue();
	}

	public void ShowDialog(){
		// Prices the next level again before comparing it with the balance; for example, an item
		// at level 14 is priced from costs[1].
		cost = GameSparksCosts(currentlevel);
		if(cost <= Game.Lua){
			string question = Language.Get("alert_q_item_buy", "UIStrings");
			string description = Language.Get(getDescription(name), "UIStrings");
			// Splits at the first newline only: the first line becomes the dialog's first text,
			// and everything after it, further newlines included, becomes the second.
			string[] descriptionarray = description.Split(new char[]{'\n'}, 2);
			AlertPanel.ShowWithShop(descriptionarray[0], descriptionarray[1], (bool ok) => {
				if (ok) {
					BuyItem();
				}
			}, true);
		}else{
			string alert_question = Language.Get("alert_a_insufficient_Ruwa", "UIStrings");
			AlertPanel.Show(alert_question, (bool ok) => {}, false);
		}
	}

	public void BuyItem(){
		int cost_ = GameSparksCosts(currentlevel);
		string eventKey = "BUY_ITEM";

		//リクエストに含めるキーの値
		string reqkey = "SC_REQ_DATA";

		//リクエストのインスタンスを生成
		GSRequestData req = new GSRequestData();

		string itemName = category + "." + name;

		req.Add("category", category);
		req.Add("name", name);
		// priceRange was set by the GameSparksCosts call at the top of this method, so the server
		// receives the tier index (0 for next levels 1 to 10, 1 for 11 to 20) rather than the item
		// level.
		req.Add("level", priceRange.ToString());

		// The request data travels under the SC_REQ_DATA key of the BUY_ITEM event; the outcome
		// arrives in one of the two callbacks below.
		GameClient.SendEventRequest(eventKey, reqkey, req, BuyItemResponeCallBack, ErrorBuyItemResponeCallBack);
	}

	/// <summary>
	/// Runs after a successful purchase. Lua is charged before UpdateLocalValue because that call
	/// reprices cost for the new level; if the order were reversed, the player would pay the
	/// following level's price.
	/// </summary>
	private void BuyItemResponeCallBack(LogEventResponse res){
		currentlevel = nextlevel;
		Game.Lua -= cost;
		// setCurrentLevel increments the PlayerData counter and reruns the lock check with
		// currentlevel, which has already been advanced.
		setCurrentLevel(name);
		UpdateLocalValue();
	}

	/// <summary>
	/// On a transmission error the player can retry the whole purchase or go back to the title
	/// panel; no local level or balance has changed at this point.
	/// </summary>
	private void ErrorBuyItemResponeCallBack(LogEventResponse res){
		string alert_question = Language.Get("alert_a_fail_transmission", "UIStrings");
		AlertPanel.Show(alert_question, (bool ok) => {
			if (ok) {
				BuyItem();
			} else {
				GameGui.instance.PushPanel("TitleUIState");
			}
		}, true, true);
	}

	/// <summary>
	/// The labels show the level about to be bought and its price; for example, owned level 0 shows
	/// "Lv: 1" with the price from costs[0].
	/// </summary>
	private void UpdateLocalValue(){
		nextlevel = currentlevel + 1;
		cost = GameSparksCosts(currentlevel);
		levelLabel.text = "Lv: " + nextlevel.ToString();
		luaLabel.text = Language.Get("Lua","UIStrings") + "\n" + cost.ToString();

		// GameObject.Find returns only active objects, so this relies on an active object named
		// ShopUIState that carries that component.
		GameObject go = GameObject.Find("ShopUIState");
		go.GetComponent<ShopUIState>().UpdateLuaText();
		go.GetComponent<ShopUIState>().DoneLoading();
	}

	/// <summary>
	/// Adds one to the PlayerData counter that matches the item name; names outside the list change
	/// no counter. Jump engine purchases also make ShopUIState rebuild its engine row, which hides
	/// every engine whose level is above zero.
	/// </summary>
	private void setCurrentLevel(string _name){
		if(_name == "normal"){
			PlayerData.metaWeapons.normal = PlayerData.metaWeapons.normal + 1;
		}else if(_name == "double"){
			PlayerData.metaWeapons.doubleShot = PlayerData.metaWeapons.doubleShot + 1;
		}else if(_name == "short"){
			PlayerData.metaWeapons.shortRange = PlayerData.metaWeapons.shortRange + 1;
		}else if(_name == "wide"){
			PlayerData.metaWeapons.wideShot = PlayerData.metaWeapons.wideShot + 1;
		}else if(_name == "lazer"){
			PlayerData.metaWeapons.piercingLazer = PlayerData.metaWeapons.piercingLazer + 1;
		}else if(_name == "magnet"){
			PlayerData.metaOptions.itemMagnet = PlayerData.metaOptions.itemMagnet + 1;
		}else if(_name == "missile"){
			PlayerData.metaOptions.homingMissile = PlayerData.metaOptions.homingMissile + 1;
		}else if(_name == "energy"){
			PlayerData.metaOptions.energyBarrier = PlayerData.metaOptions.energyBarrier + 1;
		}else if(_name == "shield"){
			PlayerData.metaOptions.shieldBarrier = PlayerData.metaOptions.shieldBarrier + 1;
		}else if(_name == "rotating"){
			PlayerData.metaOptions.rotatingShield = PlayerData.metaOptions.rotatingShield + 1;
		}else if(_name == "health"){
			PlayerData.metaOptions.healthRegen = PlayerData.metaOptions.healthRegen + 1;
		}else if(_name == "minimum"){
			PlayerData.metaJumps.minimum = PlayerData.metaJumps.minimum + 1;
			GameObject go = GameObject.Find("ShopUIState");
			go.GetComponent<ShopUIState>().ResetJumpEngine();
		}else if(_name == "jnormal"){
			PlayerData.metaJumps.normal = PlayerData.metaJumps.normal + 1;
			GameObject go = GameObject.Find("ShopUIState");
			go.GetComponent<ShopUIState>().ResetJumpEngine();
		}else if(_name == "power"){
			PlayerData.metaJumps.power = PlayerData.metaJumps.power + 1;
			GameObject go = GameObject.Find("ShopUIState");
			go.GetComponent<ShopUIState>().ResetJumpEngine();
		}else if(_name == "hipower"){
			PlayerData.metaJumps.hipower = PlayerData.metaJumps.hipower + 1;
			GameObject go = GameObject.Find("ShopUIState");
			go.GetComponent<ShopUIState>().ResetJumpEngine();
		}else if(_name == "ultrapower"){
			PlayerData.metaJumps.ultrapower = PlayerData.metaJumps.ultrapower + 1;
			GameObject go = GameObject.Find("ShopUIState");
			go.GetComponent<ShopUIState>().ResetJumpEngine();
		}else if(_name == "fukuroku"){
			PlayerData.metaSpecials.fukuroku = PlayerData.metaSpecials.fukuroku + 1;
		}else if(_name == "tokuyama"){
			PlayerData.metaSpecials.tokuyama = PlayerData.metaSpecials.tokuyama + 1;
		}
		// Player level from experience is (sqrt(100 × (10 × exp + 25)) + 50) / 100. Experience 0
		// gives (50 + 50) / 100 = 1; experience 60 gives sqrt(62500) = 250, so (250 + 50) / 100 =
		// 3.
		double ss = System.Math.Sqrt(100f * (10f * Game.Experience + 25f)) + 50;
		float playerLevel = (float)ss / 100;
		// Passes currentlevel, which the success callback has already advanced, so the lock
		// applies to the level after the one just bought.
		doLockItem(currentlevel, playerLevel, _name);
	}

	/// <summary>
	/// Reads the owned level for the item name and returns 0 for names outside the list; as a side
	/// effect it applies the purchase lock for the next level.
	/// </summary>
	private int getCurrentLevel(string _name){
		int currentItemLevel = 0;
		if(_name == "normal"){
			currentItemLevel = PlayerData.metaWeapons.normal;
		}else if(_name == "double"){
			currentItemLevel = PlayerData.metaWeapons.doubleShot;
		}else if(_name == "short"){
			currentItemLevel = PlayerData.metaWeapons.shortRange;
		}else if(_name == "wide"){
			currentItemLevel = PlayerData.metaWeapons.wideShot;
		}else if(_name == "lazer"){
			currentItemLevel = PlayerData.metaWeapons.piercingLazer;
		}else if(_name == "magnet"){
			currentItemLevel = PlayerData.metaOptions.itemMagnet;
		}else if(_name == "missile"){
			currentItemLevel = PlayerData.metaOptions.homingMissile;
		}else if(_name == "energy"){
			currentItemLevel = PlayerData.metaOptions.energyBarrier;
		}else if(_name == "shield"){
			currentItemLevel = PlayerData.metaOptions.shieldBarrier;
		}else if(_name == "rotating"){
			currentItemLevel = PlayerData.metaOptions.rotatingShield;
		}else if(_name == "health"){
			currentItemLevel = PlayerData.metaOptions.healthRegen;
		}else if(_name == "minimum"){
			currentItemLevel = PlayerData.metaJumps.minimum;
		}else if(_name == "jnormal"){
			currentItemLevel = PlayerData.metaJumps.normal;
		}else if(_name == "power"){
			currentItemLevel = PlayerData.metaJumps.power;
		}else if(_name == "hipower"){
			currentItemLevel = PlayerData.metaJumps.hipower;
		}else if(_name == "ultrapower"){
			currentItemLevel = PlayerData.metaJumps.ultrapower;
		}else if(_name == "fukuroku"){
			currentItemLevel = PlayerData.metaSpecials.fukuroku;
		}else if(_name == "tokuyama"){
			currentItemLevel = PlayerData.metaSpecials.tokuyama;
		}
		// Uses the same experience-to-player-level formula as setCurrentLevel, so the two must
		// change together.
		double ss = System.Math.Sqrt(100f * (10f * Game.Experience + 25f)) + 50;
		float playerLevel = (float)ss / 100;
		doLockItem(currentItemLevel, playerLevel, _name);
		return currentItemLevel;
	}

	/// <summary>
	/// Enables the buy button only when the player level meets the requirement for the next level,
	/// which is itemLevel after the increment. Names outside the list leave the button as it was.
	/// </summary>
	private void doLockItem(int itemLevel, float playerLevel, string itemName){
		itemLevel++;
		// For weapons, level 1 needs a per-weapon player level (normal 1, double 2, wide 3, lazer
		// 4, short 5) and level 2 needs 6. From level 3 on, the player level must be at least the
		// item level plus 4, up to item level 99. Example: owned 4, next 5, needs player level 9.
		if(itemName == "normal"){
			if(itemLevel <= 1){
				if(playerLevel >= 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}//pleyaerlevel≧1 出来る それ以外は出来ない
			}else if(itemLevel <= 2){
				if(playerLevel >= 6){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}else if(itemLevel >= 3){
				if(playerLevel >= itemLevel + 4 && itemLevel <= 99){
					setActiveBuyItem(true);}
				else{setActiveBuyItem(false);}
			}
		}else if(itemName == "double"){
			if(itemLevel <= 1){
				if(playerLevel >= 2){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}else if(itemLevel <= 2){
				if(playerLevel >= 6){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}else if(itemLevel >= 3){
				if(playerLevel >= itemLevel + 4 && itemLevel <= 99){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}
		}else if(itemName == "short"){
			if(itemLevel <= 1){
				if(playerLevel >= 5){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}else if(itemLevel <= 2){
				if(playerLevel >= 6){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}else if(itemLevel >= 3){
				if(playerLevel >= itemLevel + 4 && itemLevel <= 99){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}
		}else if(itemName == "wide"){
			if(itemLevel <= 1){
				if(playerLevel >= 3){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}else if(itemLevel <= 2){
				if(playerLevel >= 6){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}else if(itemLevel >= 3){
				if(playerLevel >= itemLevel + 4 && itemLevel <= 99){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}
		}else if(itemName == "lazer"){
			if(itemLevel <= 1){
				if(playerLevel >= 4){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}else if(itemLevel <= 2){
				if(playerLevel >= 6){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}else if(itemLevel >= 3){
				if(playerLevel >= itemLevel + 4 && itemLevel <= 99){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
			}
		}else if(itemName == "magnet"){
			// Options can be bought only once (next level 1); they unlock at player levels 5, 10,
			// 15, 20, 25 and 30 in the order listed.
			if(playerLevel >= 5 && itemLevel == 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
		}else if(itemName == "missile"){
			if(playerLevel >= 10 && itemLevel == 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
		}else if(itemName == "energy"){
			if(playerLevel >= 15 && itemLevel == 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
		}else if(itemName == "shield"){
			if(playerLevel >= 20 && itemLevel == 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
		}else if(itemName == "rotating"){
			if(playerLevel >= 25 && itemLevel == 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
		}else if(itemName == "health"){
			if(playerLevel >= 30 && itemLevel == 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}
		}else if(itemName == "minimum"){
			// Jump engines and specials need only player level 1, which experience 0 already
			// reaches, and no item level cap is applied to them here.
			if(playerLevel >= 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}//pleyaerlevel≧1 出来る それ以外は出来ない
		}else if(itemName == "jnormal"){
			if(playerLevel >= 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}//pleyaerlevel≧1 出来る それ以外は出来ない
		}else if(itemName == "power"){
			if(playerLevel >= 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}//pleyaerlevel≧1 出来る それ以外は出来ない
		}else if(itemName == "hipower"){
			if(playerLevel >= 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}//pleyaerlevel≧1 出来る それ以外は出来ない
		}else if(itemName == "ultrapower"){
			if(playerLevel >= 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}//pleyaerlevel≧1 出来る それ以外は出来ない
		}else if(itemName == "fukuroku"){
			if(playerLevel >= 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}//pleyaerlevel≧1 出来る それ以外は出来ない
		}else if(itemName == "tokuyama"){
			if(playerLevel >= 1){setActiveBuyItem(true);}else{setActiveBuyItem(false);}//pleyaerlevel≧1 出来る それ以外は出来ない
		}
	}

	/// <summary>
	/// Looks up the UIButton on each call; setting isEnabled to false disables the button.
	/// </summary>
	private void setActiveBuyItem(bool isActive){
		UIButton button = this.gameObject.GetComponent<UIButton>();
		button.isEnabled = isActive;
	}

	/// <summary>
	/// Maps the item name to its localization key in UIStrings; names outside the list yield an
	/// empty key.
	/// </summary>
	private string getDescription(string _name){
		string desc = string.Empty;
		if(_name == "normal"){
			desc = "txt_shop_weapons_normalshot";
		}else if(_name == "double"){
			desc = "txt_shop_weapons_doubleshot";
		}else if(_name == "short"){
			desc = "txt_shop_weapons_shotrange";
		}else if(_name == "wide"){
			desc = "txt_shop_weapons_wideshot";
		}else if(_name == "lazer"){
			desc = "txt_shop_weapons_piercinglazer";
		}else if(_name == "magnet"){
			desc = "txt_shop_options_itemmagnet";
		}else if(_name == "missile"){
			desc = "txt_shop_options_homingmissile";
		}else if(_name == "energy"){
			desc = "txt_shop_options_energybarrie";
		}else if(_name == "shield"){
			desc = "txt_shop_options_shieldbarrie";
		}else if(_name == "rotating"){
			desc = "txt_shop_options_rotatingshield";
		}else if(_name == "health"){
			desc = "txt_shop_options_healthregen";
		}else if(_name == "minimum"){
			desc = "txt_shop_jumpengine_minimum";
		}else if(_name == "jnormal"){
			desc = "txt_shop_jumpengine_normal";
		}else if(_name == "power"){
			desc = "txt_shop_jumpengine_power";
		}else if(_name == "hipower"){
			desc = "txt_shop_jumpengine_hipower";
		}else if(_name == "ultrapower"){
			desc = "txt_shop_jumpengine_ultrapower";
		}else if(_name == "fukuroku"){
			desc = "txt_shop_specials_fukuroku";
		}else if(_name == "tokuyama"){
			desc = "txt_shop_specials_tokuyama";
		}
		return desc;
	}

	/// <summary>
	/// Prices the level after shopItemLevel in tiers of ten: next levels 1 to 10 use costs[0], 11
	/// to 20 use costs[1], and so on, up to 91 to 99 with costs[9]. It also stores the price in
	/// cost and the tier in priceRange. Example: owned level 20, next level 21, costs[2],
	/// priceRange 2.
	/// </summary>
	private int GameSparksCosts(int shopItemLevel){
		shopItemLevel++;
		// A next level above 99 matches no tier, so the price stays 0 and priceRange keeps its
		// previous value.
		cost = 0;
		if(shopItemLevel <= 10){
			cost = System.Convert.ToInt32(costs[0]);
			priceRange = 0;
		}
		if(shopItemLevel >= 11 && shopItemLevel <= 20){
			cost = System.Convert.ToInt32(costs[1]);
			priceRange = 1;
		}
		if(shopItemLevel >= 21 && shopItemLevel <= 30){
			cost = System.Convert.ToInt32(costs[2]);
			priceRange = 2;
		}
		if(shopItemLevel >= 31 && shopItemLevel <= 40){
			cost = System.Convert.ToInt32(costs[3]);
			priceRange = 3;
		}
		if(shopItemLevel >= 41 && shopItemLevel <= 50){
			cost = System.Convert.ToInt32(costs[4]);
			priceRange = 4;
		}
		if(shopItemLevel >= 51 && shopItemLevel <= 60){
			cost = System.Convert.ToInt32(costs[5]);
			priceRange = 5;
		}
		if(shopItemLevel >= 61 && shopItemLevel <= 70){
			cost = System.Convert.ToInt32(costs[6]);
			priceRange = 6;
		}
		if(shopItemLevel >= 71 && shopItemLevel <= 80){
			cost = System.Convert.ToInt32(costs[7]);
			priceRange = 7;
		}
		if(shopItemLevel >= 81 && shopItemLevel <= 90){
			cost = System.Convert.ToInt32(costs[8]);
			priceRange = 8;
		}
		if(shopItemLevel >= 91 && shopItemLevel <= 99){
			cost = System.Convert.ToInt32(costs[9]);
			priceRange = 9;
		}
		return cost;
	}
}
