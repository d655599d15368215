/*
 * Drives the shop and in-app purchase screens through the shared game test harness against a
 * scripted server. Each test checks what is sent, what the labels show and how the lua, gem and
 * stamina values in PlayerPrefs change. Home builds the server data for every test: it edits the
 * player's values, injects the virtual-good answers, applies the test's text swaps, starts the
 * game, registers the event answers and taps past the title. Tests then open a screen, tap rows
 * and the alert's Ok, and inspect the returned traffic. Two tests switch the static IAP.TestPays
 * flag on and reset it, along with the purchased list, in finally, so later tests meet unpaid
 * billing again.
 */
using System.Linq;
using GameSparks.Core;
using Prime31;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ShopTests : GameTest
	{
		/// <summary>
		/// Catalogue answer for GET_IAP_DETAILS: one real-money gem pouch of 10 gems plus 2 bonus,
		/// and three gem-priced items. The screen leaves out the Lua-type pack, which is why the
		/// catalogue tests expect three rows, not four.
		/// </summary>
		const string Ipas = "{\"scriptData\": {\"ipas\": ["
			+ "{\"name\": \"Gem Pouch\", \"price\": 120, \"priceType\": \"JPY\", \"shortCode\": \"GEM_POUCH\", \"itemType\": \"Sky Gem\", \"quantity\": 10, \"bonus\": 2},"
			+ "{\"name\": \"2x Lua\", \"price\": 3, \"priceType\": \"Gem\", \"shortCode\": \"BOOST_2xLUA\", \"itemType\": \"Hour\", \"quantity\": 1, \"bonus\": 0},"
			+ "{\"name\": \"Full stamina\", \"price\": 1, \"priceType\": \"Gem\", \"shortCode\": \"RESTORE_STAMINA\", \"itemType\": \"Stamina\", \"quantity\": 1, \"bonus\": 0},"
			+ "{\"name\": \"Lua pack\", \"price\": 1, \"priceType\": \"Gem\", \"shortCode\": \"LUA_PACK\", \"itemType\": \"Lua\", \"quantity\": 100, \"bonus\": 0}]}}";
		/// <summary>
		/// Virtual-good answers spliced into the server's requests. Consuming a good answers 12
		/// gems and a 3600-second double-lua boost time; buying one answers empty script data.
		/// J33's insufficient-funds test swaps the buy answer for an error.
		/// </summary>
		const string Goods = "\"ConsumeVirtualGoodRequest\": {\"scriptData\": {\"gem\": 12, \"boost2xLuaTime\": 3600}}, \"BuyVirtualGoodsRequest\": {\"scriptData\": {}}";
		/// <summary>
		/// Path prefix of the catalogue rows; each row is named by its product short code, so Row +
		/// shortCode reaches a row.
		/// </summary>
		const string Row = "GameGui/IAPUIState/scrollView/";

		/// <summary>
		/// Signs in to the sample server with a named account and these player values (each pair of swaps replaces a text
		/// of the server data), and goes home.
		/// </summary>
		void Home(params string[] swaps)
		{
			// The account starts with zero resources. These replacements give 500 lua, 5 bought
			// gems, 1 present gem and 300 exp, and turn a value of 5 into 2, the stamina J34
			// expects when a refresh is refused. The Goods entries go first in requests with a
			// trailing comma so the existing entries still follow them.
			string server = WithUser("ann", "pw", "Taro").Replace("\"lua\": 0, \"Gem\": 0, \"gems_present\": 0, \"Exp\": 0",
				"\"lua\": 500, \"Gem\": 5, \"gems_present\": 1, \"Exp\": 300").Replace("\"value\": 5", "\"value\": 2")
				.Replace("\"requests\": {", "\"requests\": {" + Goods + ",");
			// Swaps run in pairs after the base edits, so a test must match the edited text (for
			// example "lua": 500, not 0). An odd count makes swaps[i + 1] run past the end and
			// throw. Replace changes every occurrence of the text, not just the first.
			for (int i = 0; i < swaps.Length; i += 2)
				server = server.Replace(swaps[i], swaps[i + 1]);
			StartAs(server);
			// Event answers are set after StartAs, so a test can override any of them after Home
			// returns, as the failure, refusal and CHECK_IAP tests do.
			GSServer.SetEvent("GET_IAP_DETAILS", Ipas);
			foreach (string key in new[] { "BUY_ITEM", "TRANSFER_GEMS", "TRANSFER_GEMS_BACK", "IAPPurchase" })
				GSServer.SetEvent(key, "{\"scriptData\": {}}");
			GSServer.SetEvent("REFRESH_STAMINA", "{\"scriptData\": {\"result\": \"Ok\", \"stamina\": 5}}");
			// CHECK_IAP defaults to awarded, so an owned purchase found later is only handed back
			// to the billing unless a test answers otherwise.
			GSServer.SetEvent("CHECK_IAP", "{\"scriptData\": {\"awarded\": \"true\"}}");
			Do("wait 3", "tap GameGui/TitleUIState/Tap", "wait 1");
		}

		string Label(string path)
		{
			return Get<UILabel>(path).text;
		}

		/// <summary>Taps the IAP row and confirms its question; returns what the next second sent and printed.</summary>
		string Buy(string row)
		{
			// The Ok confirms the purchase question before the wait collects the traffic.
			return Do("tap " + Row + row, "tap GameGui/AlertPanel/Ok", "wait 1");
		}

		[Fact]
		public void J29_BuyingAnUpgradeConfirmsSendsBuyItemLowersLuaAndRaisesTheLevel()
		{
			// Exp 2100 and a double-shot level of 10 make both weapon rows buyable. The level
			// label shows the next level: after the buy the stored level is 2 and the label reads
			// Lv: 3.
			Home("\"Exp\": 300", "\"Exp\": 2100", "\"double\": 0", "\"double\": 10");
			Do("call GameGui/HomeUIState PushShopPanel", "wait 1");
			Assert.Equal("Lv: 2", Label("GameGui/ShopUIState/weapons/normal/levelLabel"));
			Assert.Equal("ルーア\n100", Label("GameGui/ShopUIState/weapons/normal/luaLabel"));
			Assert.Equal("00500", Label("GameGui/ShopUIState/luaLabel"));
			Assert.False(S.Find("GameGui/ShopUIState/Loading").activeSelf);

			Do("tap GameGui/ShopUIState/weapons/normal");
			Assert.Equal("祓え串・単（ひとえ）", Label("GameGui/AlertPanel/titleLabel"));
			// BUY_ITEM sends the price tier index as level, 0 here, and 500 lua minus the 100
			// price leaves 400.
			string sent = Do("tap GameGui/AlertPanel/Ok", "wait 1");
			Assert.Contains("\"eventKey\":\"BUY_ITEM\",\"SC_REQ_DATA\":{\"category\":\"weapons\",\"name\":\"normal\",\"level\":\"0\"}", sent);
			Assert.Equal(400, PlayerPrefs.GetInt("Lua"));
			Assert.Equal(2, PlayerData.metaWeapons.normal);
			Assert.Equal("Lv: 3", Label("GameGui/ShopUIState/weapons/normal/levelLabel"));
			Assert.Equal("00400", Label("GameGui/ShopUIState/luaLabel"));

			// Level 11 is in the second price tier, and the tier index is what the server hears.
			Assert.Equal("ルーア\n200", Label("GameGui/ShopUIState/weapons/double/luaLabel"));
			Do("tap GameGui/ShopUIState/weapons/double");
			// 400 lua minus the second tier's price of 200 leaves 200.
			Assert.Contains("\"level\":\"1\"", Do("tap GameGui/AlertPanel/Ok", "wait 1"));
			Assert.Equal(200, PlayerPrefs.GetInt("Lua"));
		}

		[Fact]
		public void J29_LevelLockDisablesTheItemAndTooLittleLuaShowsTheAlert()
		{
			// The base edits already made lua 500 and exp 300, so those are the texts swapped, to
			// 50 lua and 0 exp.
			Home("\"lua\": 500", "\"lua\": 50", "\"Exp\": 300", "\"Exp\": 0");
			Do("call GameGui/HomeUIState PushShopPanel", "wait 1");
			// Player level 1: the normal shot's level 2 needs level 6, options need 5 and more.
			Assert.Contains("is disabled", Do("tap GameGui/ShopUIState/weapons/normal"));
			Assert.Contains("is disabled", Do("tap GameGui/ShopUIState/options/magnet"));
			// The engine tap isn't refused as disabled, but its price is more than 50 lua, so the
			// shortage alert shows and no BUY_ITEM is sent.
			string said = Do("tap GameGui/ShopUIState/JumpEngineObj/minimum", "wait 1");
			Assert.Equal("ルーアが不足しています。", Label("GameGui/AlertPanel/messageLabel"));
			Assert.DoesNotContain("BUY_ITEM", said);
			Assert.Equal(50, PlayerPrefs.GetInt("Lua"));
		}

		[Fact]
		public void J30_OwnedEnginesAreHiddenAndTheRestLaidOutAgainAfterABuy()
		{
			// Owning hipower hides its slot, and the three others are laid out 300 apart starting
			// from x -200.
			Home("\"hipower\": 0", "\"hipower\": 1");
			Do("call GameGui/HomeUIState PushShopPanel", "wait 1");
			Assert.False(S.Find("GameGui/ShopUIState/JumpEngineObj/hipower").activeSelf);
			Assert.Equal(new Vector3(-200, 100, 0), S.Find("GameGui/ShopUIState/JumpEngineObj/minimum").transform.localPosition);
			Assert.Equal(new Vector3(100, 100, 0), S.Find("GameGui/ShopUIState/JumpEngineObj/power").transform.localPosition);
			Assert.Equal(new Vector3(400, 100, 0), S.Find("GameGui/ShopUIState/JumpEngineObj/ultrapower").transform.localPosition);

			// After each buy the remaining engines shift left into the freed slot. Once all four
			// are owned, the whole engine group is hidden.
			Do("tap GameGui/ShopUIState/JumpEngineObj/minimum", "tap GameGui/AlertPanel/Ok", "wait 1");
			Assert.False(S.Find("GameGui/ShopUIState/JumpEngineObj/minimum").activeSelf);
			Assert.Equal(new Vector3(-200, 100, 0), S.Find("GameGui/ShopUIState/JumpEngineObj/power").transform.localPosition);

			Do("tap GameGui/ShopUIState/JumpEngineObj/power", "tap GameGui/AlertPanel/Ok", "wait 1");
			Do("tap GameGui/ShopUIState/JumpEngineObj/ultrapower", "tap GameGui/AlertPanel/Ok", "wait 1");
			Assert.False(S.Find("GameGui/ShopUIState/JumpEngineObj").activeSelf);
		}

		[Fact]
		public void J31_CatalogueShowsOneRowPerNonLuaProductWithTheGemTotal()
		{
			Home();
			Assert.Contains("\"eventKey\":\"GET_IAP_DETAILS\"", Do("call GameGui/HomeUIState PushIPAUIState", "wait 1"));
			Assert.Equal(new[] { "GEM_POUCH", "BOOST_2xLUA", "RESTORE_STAMINA" }, Rows());
			Assert.Equal("価格: ￥120", Label(Row + "GEM_POUCH/valueLabel"));
			Assert.Equal("+ 2 おまけ", Label(Row + "GEM_POUCH/luaBonusLabel"));
			// Total 6 = 5 bought + 1 present from Home's edits; gemLabel shows the same total
			// padded to five digits.
			Assert.Equal("天空石 合計 6個（購入：5個 プレゼント：1個）", Label("GameGui/IAPUIState/gemTotalLabel"));
			Assert.Equal("00006", Label("GameGui/IAPUIState/gemLabel"));

			// Leaving removes the rows, so showing the screen again lists each product once.
			Do("call GameGui/IAPUIState PopSelf", "wait 1", "call GameGui/HomeUIState PushIPAUIState", "wait 1");
			Assert.Equal(3, Rows().Length);
		}

		[Fact]
		public void J31_AFailedCatalogueRequestClearsTheLoadingAndOffersARetry()
		{
			Home();
			// An error answer to the catalogue request. The alert's Ok retries, so the real
			// catalogue is restored before Ok is tapped.
			GSServer.SetEvent("GET_IAP_DETAILS", "{\"error\": {\"ipas\": \"failed\"}}");
			Do("call GameGui/HomeUIState PushIPAUIState", "wait 1");
			Assert.False(S.Find("GameGui/IAPUIState/Loading").activeSelf);
			Assert.Equal(Language.Get("alert_a_fail_transmission", "UIStrings"), Label("GameGui/AlertPanel/messageLabel"));

			GSServer.SetEvent("GET_IAP_DETAILS", Ipas);
			Do("tap GameGui/AlertPanel/Ok", "wait 1");
			Assert.Equal(new[] { "GEM_POUCH", "BOOST_2xLUA", "RESTORE_STAMINA" }, Rows());
		}

		string[] Rows()
		{
			// Names come in hierarchy order, which matches the catalogue order in Ipas.
			return S.Find("GameGui/IAPUIState/scrollView").GetComponentsInChildren<IPAItemUI>().Select(r => r.name).ToArray();
		}

		[Fact]
		public void J32_BillingAnswersUnpaidSoNothingIsCreditedOrReported()
		{
			Home();
			Do("call GameGui/HomeUIState PushIPAUIState", "wait 1");
			// With TestPays false the billing never reports payment, so no consume, no IAPPurchase
			// report and no stored purchase follow.
			string sent = Buy("GEM_POUCH");
			Assert.DoesNotContain("ConsumeVirtualGood", sent);
			Assert.DoesNotContain("IAPPurchase", sent);
			Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
			Assert.Equal(1, PlayerPrefs.GetInt("gems_present"));
			Assert.Empty(IAP.androidPurchasedItems);
		}

		[Fact]
		public void J32_APaidPurchaseConsumesTheGoodCreditsTheGemsOnceAndReportsIt()
		{
			Home();
			Do("call GameGui/HomeUIState PushIPAUIState", "wait 1");
			// The flag is static and shared across tests; finally resets it even when an assertion
			// fails.
			IAP.TestPays = true;
			try
			{
				// The second Ok closes the result alert, and its wait collects the later traffic
				// too.
				string sent = Buy("GEM_POUCH") + Do("tap GameGui/AlertPanel/Ok", "wait 1");
				Assert.Contains("\"@class\":\".ConsumeVirtualGoodRequest\",\"quantity\":1,\"shortCode\":\"GEM_POUCH\"", sent);
				Assert.Contains("\"eventKey\":\"IAPPurchase\",\"SC_REQ_DATA\":{\"orderId\":\"ann", sent);
				// The 2 bonus gems are handed back as TRANSFER_GEMS_BACK exactly once; Single
				// fails on a repeat.
				Assert.Single(sent.Split("\n"), l => l.StartsWith("GS> ") && l.Contains("TRANSFER_GEMS_BACK\",\"amount\":2"));
				// 12 from the server, of which the bonus 2 counts as present gems.
				Assert.Equal(15, PlayerPrefs.GetInt("Gems"));
				Assert.Equal(3, PlayerPrefs.GetInt("gems_present"));
				// 18 = 15 bought + 3 present.
				Assert.Equal("天空石 合計 18個（購入：15個 プレゼント：3個）", Label("GameGui/IAPUIState/gemTotalLabel"));
			}
			finally
			{
				IAP.TestPays = false;
				IAP.androidPurchasedItems.Clear();
			}
		}

		[Fact]
		public void J33_TimeBoostTransfersPresentGemsBuysConsumesAndStartsTheTimer()
		{
			Home();
			Do("call GameGui/HomeUIState PushIPAUIState", "wait 1");
			// Price 3 with one present gem: the present gem is transferred first (amount 1), then
			// the good is bought in currency 2 and consumed. The consume answer starts the boost.
			string sent = Buy("BOOST_2xLUA");
			Assert.Contains("\"eventKey\":\"TRANSFER_GEMS\",\"amount\":1", sent);
			Assert.Contains("\"@class\":\".BuyVirtualGoodsRequest\",\"currencyType\":2,\"quantity\":1,\"shortCode\":\"BOOST_2xLUA\"", sent);
			Assert.Contains("\"@class\":\".ConsumeVirtualGoodRequest\",\"quantity\":1,\"shortCode\":\"BOOST_2xLUA\"", sent);
			Do("tap GameGui/AlertPanel/Ok", "wait 2");
			// FullTime comes from the consume answer's boost2xLuaTime of 3600. The row stays
			// disabled while the boost runs.
			Assert.Equal(3600f, BoostTime.Get("Boost2xLua").FullTime);
			Assert.True(BoostTime.Get("Boost2xLua").isEnable);
			Assert.False(Get<UIButton>(Row + "BOOST_2xLUA").isEnabled);
			// The one present gem goes first, the rest from bought gems, once.
			Assert.Equal(3, PlayerPrefs.GetInt("Gems"));
			Assert.Equal(0, PlayerPrefs.GetInt("gems_present"));
		}

		[Fact]
		public void J33_ARowLeftWhileItsBoostRunsIsNotCalledWhenTheBoostEnds()
		{
			// A 10-second boost already running at sign-in disables the row from the start. The
			// 10-second wait after leaving lets the boost expire.
			Home("\"boost2xLuaTime\": 0", "\"boost2xLuaTime\": 10");
			Do("call GameGui/HomeUIState PushIPAUIState", "wait 1");
			UIButton row = Get<UIButton>(Row + "BOOST_2xLUA");
			Assert.False(row.isEnabled);
			Do("call GameGui/IAPUIState PopSelf", "wait 10");
			Assert.False(BoostTime.Get("Boost2xLua").isEnable);
			// The row went with the screen; its button is not switched on again.
			Assert.False(row.isEnabled);
		}

		[Fact]
		public void J33_InsufficientFundsShowsItsAlertAndTakesNothing()
		{
			// The buy request answers with the currency-2 INSUFFICIENT_FUNDS error, so no consume
			// follows and the gems stay at 5 bought and 1 present.
			Home("\"BuyVirtualGoodsRequest\": {\"scriptData\": {}}", "\"BuyVirtualGoodsRequest\": {\"error\": {\"currency2\": \"INSUFFICIENT_FUNDS\"}}");
			Do("call GameGui/HomeUIState PushIPAUIState", "wait 1");
			Assert.DoesNotContain("ConsumeVirtualGood", Buy("BOOST_2xLUA"));
			Assert.Equal("天空石が足りません", Label("GameGui/AlertPanel/messageLabel"));
			Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
			Assert.Equal(1, PlayerPrefs.GetInt("gems_present"));
		}

		[Fact]
		public void J34_RestoringStaminaSpendsAGemOnlyWhenTheServerAgrees()
		{
			Home();
			Do("call GameGui/HomeUIState PushIPAUIState", "wait 2");
			// The server answers Ok with stamina 5. The one-gem price is taken from the single
			// present gem, leaving bought gems at 5.
			Assert.Contains("\"eventKey\":\"REFRESH_STAMINA\"", Buy("RESTORE_STAMINA"));
			Assert.Equal(5, ResourceGenerator.Get("Stamina").Value);
			Do("tap GameGui/AlertPanel/Ok");
			Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
			Assert.Equal(0, PlayerPrefs.GetInt("gems_present"));

			// Second sign-in with 4 bought gems, no present gems and a refusing server. The
			// not-enough alert shows, the busy panel is hidden again, and stamina and gems keep
			// their values.
			Home("\"Gem\": 5, \"gems_present\": 1", "\"Gem\": 4, \"gems_present\": 0");
			GSServer.SetEvent("REFRESH_STAMINA", "{\"scriptData\": {\"result\": \"NG\"}}");
			Do("call GameGui/HomeUIState PushIPAUIState", "wait 2");
			Buy("RESTORE_STAMINA");
			Assert.Equal("天空石が足りません。\nショップで購入しますか？", Label("GameGui/AlertPanel/messageLabel"));
			Assert.Equal(0f, Get<UIPanel>("BusyPanel").alpha);
			Assert.Equal(2, ResourceGenerator.Get("Stamina").Value);
			Assert.Equal(4, PlayerPrefs.GetInt("Gems"));
		}

		[Fact]
		public void J35_OwnedPurchasesAreCheckedAndConsumedOrGrantedAgain()
		{
			Home();
			// No owned purchase exists yet, so six seconds on the screen send no check.
			Assert.DoesNotContain("CHECK_IAP", Do("call GameGui/HomeUIState PushIPAUIState", "wait 6"));
			Assert.True(GSConnectionTests.instance.IAPActive);

			// A purchase the billing took but the game never credited, found at the next visit.
			IAP.TestPays = true;
			try
			{
				// With TestPays set, the purchase lands in the billing's owned list, and leaving
				// and reopening the screen finds it.
				IAP.purchaseConsumableProduct("gem_pouch", (paid, error) => {});
				GSServer.SetEvent("CHECK_IAP", "{\"scriptData\": {\"awarded\": \"false\"}}");
				string sent = Do("call GameGui/IAPUIState PopSelf", "wait 1", "call GameGui/HomeUIState PushIPAUIState", "wait 7");
				Assert.Contains("\"eventKey\":\"CHECK_IAP\",\"SC_REQ_DATA\":{\"orderId\":\"order", sent);
				// Not yet awarded: the good is bought, the purchase reported and then consumed,
				// crediting the same 10 + 2 gems as a paid purchase.
				Assert.Contains("\"@class\":\".BuyVirtualGoodsRequest\",\"currencyType\":2,\"quantity\":1,\"shortCode\":\"GEM_POUCH\"", sent);
				Assert.Contains("\"eventKey\":\"IAPPurchase\",\"SC_REQ_DATA\":{\"orderId\":\"order", sent);
				Assert.Empty(IAP.androidPurchasedItems);
				Assert.Equal(15, PlayerPrefs.GetInt("Gems"));
				Assert.Equal(3, PlayerPrefs.GetInt("gems_present"));

				// Already granted on the server: only handed back to the billing.
				IAP.purchaseConsumableProduct("gem_pouch", (paid, error) => {});
				GSServer.SetEvent("CHECK_IAP", "{\"scriptData\": {\"awarded\": \"true\"}}");
				// Already awarded: only the check is sent and the item consumed, so gems stay at
				// 15.
				sent = Do("call GameGui/IAPUIState PopSelf", "wait 1", "call GameGui/HomeUIState PushIPAUIState", "wait 7");
				Assert.Contains("CHECK_IAP", sent);
				Assert.DoesNotContain("IAPPurchase", sent);
				Assert.Empty(IAP.androidPurchasedItems);
				Assert.Equal(15, PlayerPrefs.GetInt("Gems"));
			}
			finally
			{
				IAP.TestPays = false;
				IAP.androidPurchasedItems.Clear();
			}
		}

		[Fact]
		public void J36_EnoughPresentGemsPayAloneAndTheServerHearsTheTransfer()
		{
			// Four present gems cover the price of 3, so all 3 are transferred and bought gems
			// stay at 5. The total becomes 5 + 1 = 6.
			Home("\"gems_present\": 1", "\"gems_present\": 4");
			Do("call GameGui/HomeUIState PushIPAUIState", "wait 1");
			Assert.Contains("\"eventKey\":\"TRANSFER_GEMS\",\"amount\":3", Buy("BOOST_2xLUA"));
			Do("tap GameGui/AlertPanel/Ok");
			Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
			Assert.Equal(1, PlayerPrefs.GetInt("gems_present"));
			Assert.Equal("00006", Label("GameGui/IAPUIState/gemLabel"));
		}
	}
}
