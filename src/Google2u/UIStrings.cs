using System;
using System.Collections.Generic;
using UnityEngine;
using Google2u;

namespace Google2u {
	public sealed class UIStrings : IGoogle2uDB {
		/// <summary>
		/// Key names for every row, in the same order as the rowIds members and the constructor's
		/// Rows.Add calls. This array, the enum and the constructor are three copies of one
		/// ordering. Adding, removing or moving a key means changing all three at the same
		/// position, or names and rows stop matching.
		/// </summary>
		public string[] rowNames = new string[]{
			"example_txt",
			"parameter_date",
			"alert_q_continue",
			"alert_a_fail_transmission",
			"alert_a_fail_login",
			"alert_a_fail_data",
			"alert_a_update_required",
			"alert_a_error_login",
			"alert_q_gem_buy",
			"alert_q_stamina_restore",
			"alert_a_insufficient_Ruwa",
			"alert_a_insufficient_Gem",
			"alert_q_item_buy",
			"alert_w_data_reset",
			"alert_w_account_create",
			"alert_s_login_check",
			"alert_a_iapitem_get",
			"alert_q_iapitem_buy",
			"alert_q_exit",
			"alert_q_purchase_gem",
			"alert_q_continue_gem",
			"alert_q_continue_ad",
			"alert_a_fail_name",
			"alert_s_fail_transfer_data",
			"txt_connecting",
			"txt_name_game",
			"txt_tap_continute",
			"txt_transfer_data",
			"txt_transfer_information",
			"txt_load_data",
			"txt_s_user_details",
			"txt_transfer_data_guide",
			"txt_load_data_guide",
			"txt_score_attack",
			"txt_score_attack_mode",
			"txt_reward_title",
			"txt_leaderboard",
			"txt_user_name",
			"txt_user_id",
			"txt_user_password",
			"txt_stamina",
			"txt_news",
			"txt_no_gift",
			"txt_shop",
			"txt_iap",
			"txt_gem",
			"txt_Ruwa",
			"txt_museum",
			"txt_weapons",
			"txt_weapon_normal",
			"txt_weapon_double",
			"txt_weapon_wide",
			"txt_weapon_laser",
			"txt_weapon_short",
			"txt_options",
			"txt_option_none",
			"txt_option_magnet",
			"txt_option_missile",
			"txt_option_energy",
			"txt_option_shield",
			"txt_option_rotate",
			"txt_option_health",
			"txt_special",
			"txt_jump_engine",
			"txt_engine_minimum",
			"txt_engine_normal",
			"txt_engine_power",
			"txt_engine_hipower",
			"txt_engine_ultrapower",
			"txt_presents",
			"txt_no_presents",
			"txt_howto",
			"txt_q_continute",
			"txt_yes",
			"txt_no",
			"txt_close",
			"txt_display",
			"txt_accept",
			"txt_ok",
			"txt_cancel",
			"txt_new_account",
			"txt_game_over",
			"txt_clear",
			"txt_exp",
			"txt_start",
			"txt_description",
			"txt_terms",
			"txt_help",
			"txt_law",
			"txt_buy",
			"txt_review",
			"txt_credit",
			"txt_previous_100",
			"txt_next_100",
			"txt_credit_list",
			"txt_data_reset",
			"txt_back_to_title",
			"txt_sound_effect",
			"txt_bgm",
			"txt_character_intro",
			"txt_a_character_intro_lock",
			"txt_a_music_lock",
			"txt_a_episide_lock",
			"txt_story",
			"txt_gallery",
			"txt_moview",
			"txt_episide",
			"txt_character",
			"txt_bonus",
			"txt_reward",
			"txt_all_time",
			"txt_weekly",
			"txt_area1",
			"txt_area2",
			"txt_area3",
			"txt_area4",
			"txt_area5",
			"txt_area6",
			"txt_area7",
			"txt_area8",
			"txt_area",
			"txt_stage",
			"txt_no_reward",
			"txt_reward_message",
			"txt_reward_get",
			"txt_5gem",
			"txt_watch_ads",
			"txt_collection",
			"txt_rank",
			"txt_back",
			"txt_challange",
			"txt_collection_profile_aakira",
			"txt_collection_profile_darkfukukun",
			"txt_collection_profile_doraku",
			"txt_collection_profile_eje",
			"txt_collection_profile_hurkurock",
			"txt_collection_profile_ishcheru",
			"txt_collection_profile_jirokichi",
			"txt_collection_profile_mi_iru",
			"txt_collection_profile_mirai",
			"txt_collection_profile_ri_iru",
			"txt_collection_profile_shizune",
			"txt_collection_profile_taneru",
			"txt_collection_profile_tokuyama",
			"txt_collection_profile_zieklune",
			"txt_collection_profile_nahashera",
			"txt_collection_profile_rakias",
			"txt_collection_profile_icefortress",
			"txt_shop_weapons_normalshot",
			"txt_shop_weapons_doubleshot",
			"txt_shop_weapons_wideshot",
			"txt_shop_weapons_piercinglazer",
			"txt_shop_weapons_shotrange",
			"txt_shop_options_itemmagnet",
			"txt_shop_options_homingmissile",
			"txt_shop_options_energybarrie",
			"txt_shop_options_shieldbarrie",
			"txt_shop_options_rotatingshield",
			"txt_shop_options_healthregen",
			"txt_shop_jumpengine_minimum",
			"txt_shop_jumpengine_normal",
			"txt_shop_jumpengine_power",
			"txt_shop_jumpengine_hipower",
			"txt_shop_jumpengine_ultrapower",
			"txt_shop_specials_tokuyama",
			"txt_shop_specials_fukuroku",
			"txt_item_attackdouble",
			"txt_item_healthdouble",
			"txt_item_luadouble",
			"txt_item_fullstamina",
			"txt_item_iap_item1",
			"txt_item_iap_item2",
			"txt_item_iap_item3",
			"txt_item_iap_item4",
			"txt_item_iap_gempouch",
			"txt_item_iap_gembag",
			"txt_item_iap_gemsack",
			"txt_item_iap_gembox",
			"txt_item_iap_gemchest",
			"txt_item_iap_restore_stamina",
			"txt_item_attackdouble_label",
			"txt_item_healthdouble_label",
			"txt_item_luadouble_label",
			"txt_item_restore_stamina_label",
			"txt_item_iap_item1_label",
			"txt_item_iap_item2_label",
			"txt_item_iap_item3_label",
			"txt_item_iap_item4_label",
			"txt_item_iap_gempouch_label",
			"txt_item_iap_gembag_label",
			"txt_item_iap_gemsack_label",
			"txt_item_iap_gembox_label",
			"txt_item_iap_gemchest_label",
			"txt_item_iap_hour_label",
			"txt_item_iap_skygem",
			"txt_item_iap_price",
			"txt_iap_total_gem",
			"Gem",
			"Lua",
			"txt_lua_obtained",
			"txt_total_lua",
			"txt_presents_loginbonus",
			"txt_presents_get",
			"txt_bonus_text",
			"txt_help_text",
			"txt_agreement_text",
			"txt_transaction_text",
			"txt_ac_cancel",
			"txt_ac_ok",
			"txt_ac_pickup",
			"txt_ac_sound",
			"txt_ac_times",
			"txt_ac_getpresent",
			"txt_ac_x",
			"alert_purchase",
			"alert_replace",
			"alert_single_fail_xfer_data"
		};

		/// <summary>
		/// Filled once by the private constructor, with one row per rowIds member. A row's list
		/// index equals its enum ordinal, and every lookup below relies on that. The field is
		/// public and mutable, so any Insert, Remove or Sort by a caller shifts every later index
		/// and breaks lookups for the rest of the process.
		/// </summary>
		public List<UIStringsRow> Rows = new List<UIStringsRow>();

		/// <summary>
		/// Holder class for the single instance. The CLR runs a type initializer once per type and
		/// does it thread-safely, so concurrent first calls to Instance still build only one table.
		/// The instance is created no later than the first read of the field.
		/// </summary>
		private static class NestedUIStrings {
			internal static readonly UIStrings instance = new UIStrings();
		}
		
		/// <summary>
		/// The ordinals here are list indices into Rows, not just labels. The first member is 0,
		/// then 1, 2 and so on in declaration order. The string overloads resolve keys through
		/// Enum.Parse on these names, so renaming a member changes the key callers must pass.
		/// Matching is case-sensitive: "Gem" resolves and "gem" does not.
		/// </summary>
		public enum rowIds {
			example_txt, parameter_date, alert_q_continue, alert_a_fail_transmission, alert_a_fail_login, alert_a_fail_data, alert_a_update_required, alert_a_error_login, alert_q_gem_buy, alert_q_stamina_restore, alert_a_insufficient_Ruwa, alert_a_insufficient_Gem, alert_q_item_buy, alert_w_data_reset, alert_w_account_create, alert_s_login_check, alert_a_iapitem_get, alert_q_iapitem_buy, alert_q_exit, alert_q_purchase_gem, alert_q_continue_gem, alert_q_continue_ad, alert_a_fail_name, alert_s_fail_transfer_data, txt_connecting, txt_name_game, txt_tap_continute, txt_transfer_data, txt_transfer_information, txt_load_data, txt_s_user_details, txt_transfer_data_guide, txt_load_data_guide, txt_score_attack, txt_score_attack_mode, txt_reward_title, txt_leaderboard, txt_user_name, txt_user_id, txt_user_password, txt_stamina, txt_news, txt_no_gift, txt_shop, txt_iap, txt_gem, txt_Ruwa, txt_museum, txt_weapons, txt_weapon_normal, txt_weapon_double, txt_weapon_wide, txt_weapon_laser, txt_weapon_short, txt_options, txt_option_none, txt_option_magnet, txt_option_missile, txt_option_energy, txt_option_shield, txt_option_rotate, txt_option_health, txt_special, txt_jump_engine, txt_engine_minimum, txt_engine_normal, txt_engine_power, txt_engine_hipower, txt_engine_ultrapower, txt_presents, txt_no_presents, txt_howto, txt_q_continute, txt_yes, txt_no, txt_close, txt_display, txt_accept, txt_ok, txt_cancel, txt_new_account, txt_game_over, txt_clear, txt_exp, txt_start, txt_description, txt_terms, txt_help, txt_law, txt_buy, txt_review, txt_credit, txt_previous_100, txt_next_100, txt_credit_list, txt_data_reset, txt_back_to_title, txt_sound_effect, txt_bgm, txt_character_intro, txt_a_character_intro_lock, txt_a_music_lock, txt_a_episide_lock, txt_story, txt_gallery, txt_moview, txt_episide, txt_character, txt_bonus, txt_reward, txt_all_time, txt_weekly, txt_area1, txt_area2, txt_area3, txt_area4, txt_area5, txt_area6, txt_area7, txt_area8, txt_area, txt_stage, txt_no_reward, txt_reward_message, txt_reward_get, txt_5gem, txt_watch_ads, txt_collection, txt_rank, txt_back, txt_challange, txt_collection_profile_aakira, txt_collection_profile_darkfukukun, txt_collection_profile_doraku, txt_collection_profile_eje, txt_collection_profile_hurkurock, txt_collection_profile_ishcheru, txt_collection_profile_jirokichi, txt_collection_profile_mi_iru, txt_collection_profile_mirai, txt_collection_profile_ri_iru, txt_collection_profile_shizune, txt_collection_profile_taneru, txt_collection_profile_tokuyama, txt_collection_profile_zieklune, txt_collection_profile_nahashera, txt_collection_profile_rakias, txt_collection_profile_icefortress, txt_shop_weapons_normalshot, txt_shop_weapons_doubleshot, txt_shop_weapons_wideshot, txt_shop_weapons_piercinglazer, txt_shop_weapons_shotrange, txt_shop_options_itemmagnet, txt_shop_options_homingmissile, txt_shop_options_energybarrie, txt_shop_options_shieldbarrie, txt_shop_options_rotatingshield, txt_shop_options_healthregen, txt_shop_jumpengine_minimum, txt_shop_jumpengine_normal, txt_shop_jumpengine_power, txt_shop_jumpengine_hipower, txt_shop_jumpengine_ultrapower, txt_shop_specials_tokuyama, txt_shop_specials_fukuroku, txt_item_attackdouble, txt_item_healthdouble, txt_item_luadouble, txt_item_fullstamina, txt_item_iap_item1, txt_item_iap_item2, txt_item_iap_item3, txt_item_iap_item4, txt_item_iap_gempouch, txt_item_iap_gembag, txt_item_iap_gemsack, txt_item_iap_gembox, txt_item_iap_gemchest, txt_item_iap_restore_stamina, txt_item_attackdouble_label, txt_item_healthdouble_label, txt_item_luadouble_label, txt_item_restore_stamina_label, txt_item_iap_item1_label, txt_item_iap_item2_label, txt_item_iap_item3_label, txt_item_iap_item4_label, txt_item_iap_gempouch_label, txt_item_iap_gembag_label, txt_item_iap_gemsack_label, txt_item_iap_gembox_label, txt_item_iap_gemchest_label, txt_item_iap_hour_label, txt_item_iap_skygem, txt_item_iap_price, txt_iap_total_gem, Gem, Lua, txt_lua_obtained, txt_total_lua, txt_presents_loginbonus, txt_presents_get, txt_bonus_text, txt_help_text, txt_agreement_text, txt_transaction_text, txt_ac_cancel, txt_ac_ok, txt_ac_pickup, txt_ac_sound, txt_ac_times, txt_ac_getpresent, txt_ac_x, alert_purchase, alert_replace, alert_single_fail_xfer_data
		}
		
		/// <summary>
		/// Builds every row in enum order. Each Add appends, so the n-th call becomes Rows[n] and
		/// must be the row for the enum member with ordinal n. Each row takes the key, then the
		/// English text, then the Japanese text. The block comment before a literal repeats that
		/// literal with escapes shown as written. A new key therefore needs an Add at the matching
		/// position, not at the end, unless the enum member also goes at the end.
		/// </summary>
		private UIStrings() {
			Rows.Add(new UIStringsRow("example_txt", /*Text*/"Text", /*テキスト*/"テキスト"));
			// The two columns order the same three arguments differently. Formatting with year Y,
			// month M and day D passed as {0}, {1}, {2} gives "D/M/Y" in English and "Y年M月D日" in
			// Japanese. Callers must always pass year, month, day in that order. Only the text
			// decides the display order.
			Rows.Add(new UIStringsRow("parameter_date", /*{2}/{1}/{0}*/"{2}/{1}/{0}", /*{0}年{1}月{2}日*/"{0}年{1}月{2}日"));
			Rows.Add(new UIStringsRow("alert_q_continue", /*Do you wish to continue?*/"Do you wish to continue?", /*プレイ途中のデータがあります。続けてプレイしますか？*/"プレイ途中のデータがあります。続けてプレイしますか？"));
			Rows.Add(new UIStringsRow("alert_a_fail_transmission", /*Communication failed.\nWould you like to retry?*/"Communication failed.\nWould you like to retry?", /*確認\n通信に失敗しました。\n電波のよいところでもう一度お試しください。\nリトライしますか？\n\nいいえを選ぶとトップ画面に戻ります。\n\n※ 注意 ※\n\nステージプレイ中の場合、\nスタミナや護符、コンティニューに使用した石は消費されます。\nご注意ください。*/"確認\n通信に失敗しました。\n電波のよいところでもう一度お試しください。\nリトライしますか？\n\nいいえを選ぶとトップ画面に戻ります。\n\n※\u3000注意\u3000※\n\nステージプレイ中の場合、\nスタミナや護符、コンティニューに使用した石は消費されます。\nご注意ください。"));
			// {0} is the only argument in both columns. Formatting with a player id fills the same
			// slot in English and Japanese.
			Rows.Add(new UIStringsRow("alert_a_fail_login", /*Login Failed. Please contact support. \nPlayerID: {0}*/"Login Failed. Please contact support. \nPlayerID: {0}", /*ログインに失敗しました。\nPlayerID: {0}*/"ログインに失敗しました。\nPlayerID: {0}"));
			Rows.Add(new UIStringsRow("alert_a_fail_data", /*Get data request failed for player.*/"Get data request failed for player.", /*プレイヤーデータをダウンロードできませんでした。*/"プレイヤーデータをダウンロードできませんでした。"));
			Rows.Add(new UIStringsRow("alert_a_update_required", /*Please download the latest game update.*/"Please download the latest game update.", /*最新のバージョンに更新してください。*/"最新のバージョンに更新してください。"));
			Rows.Add(new UIStringsRow("alert_a_error_login", /*Error logging into server.*/"Error logging into server.", /*ログインエラー*/"ログインエラー"));
			Rows.Add(new UIStringsRow("alert_q_gem_buy", /*Not enough gems. \nPurchase gems in the store now?*/"Not enough gems. \nPurchase gems in the store now?", /*天空石が足りません。\nショップで購入しますか？*/"天空石が足りません。\nショップで購入しますか？"));
			Rows.Add(new UIStringsRow("alert_q_stamina_restore", /*Not enough stamina. Restore stamina to full? Restoring stamina will use 1 gem.*/"Not enough stamina. Restore stamina to full? Restoring stamina will use 1 gem.", /*スタミナ回復確認\n\n\nスタミナが足りません。\n天空石１個を使ってスタミナを全回復します。\n\nよろしいですか？*/"スタミナ回復確認\n\n\nスタミナが足りません。\n天空石１個を使ってスタミナを全回復します。\n\nよろしいですか？"));
			Rows.Add(new UIStringsRow("alert_a_insufficient_Ruwa", /*Not enough Ruwa.*/"Not enough Ruwa.", /*ルーアが不足しています。*/"ルーアが不足しています。"));
			Rows.Add(new UIStringsRow("alert_a_insufficient_Gem", /*Not enough gems!*/"Not enough gems!", /*天空石が足りません*/"天空石が足りません"));
			// Both columns use the same three slots: {0} is the Ruwa cost, {1} the item name, {2}
			// the level. For example, formatting with 500, "Wide Shot", 3 gives "Spend 500 Ruwa to
			// buy Wide Shot Lv 3?". The Japanese column puts a line break after the cost and uses
			// the same three values.
			Rows.Add(new UIStringsRow("alert_q_item_buy", /*Spend {0} Ruwa to buy {1} Lv {2}?*/"Spend {0} Ruwa to buy {1} Lv {2}?", /*{0}ルーアを使用して\n{1}をLv {2}にレベルアップしますか？*/"{0}ルーアを使用して\n{1}をLv {2}にレベルアップしますか？"));
			Rows.Add(new UIStringsRow("alert_w_data_reset", /*Are you sure you want to reset? All data and progress will be lost!*/"Are you sure you want to reset? All data and progress will be lost!", /*今までのデータは全てなくなります。初期化しますか？*/"今までのデータは全てなくなります。初期化しますか？"));
			Rows.Add(new UIStringsRow("alert_w_account_create", /*If you create a new account all of your previous data will be lost and you must begin the game again with nothing!*/"If you create a new account all of your previous data will be lost and you must begin the game again with nothing!", /*新規ユーザー登録すると今までのデータはなくなります。よろしいですか？*/"新規ユーザー登録すると今までのデータはなくなります。よろしいですか？"));
			Rows.Add(new UIStringsRow("alert_s_login_check", /*Can not Login. Please check UserName and Password.*/"Can not Login. Please check UserName and Password.", /*ログインできませんでした。ユーザー名とパスワードを確認してください。*/"ログインできませんでした。ユーザー名とパスワードを確認してください。"));
			// The English column uses four slots, {0} through {3}, and the Japanese column uses
			// none. String.Format ignores extra arguments, so passing four values works for both
			// languages. Passing fewer than four throws FormatException only when the English text
			// is formatted. Note also the trailing space inside the English literal.
			Rows.Add(new UIStringsRow("alert_a_iapitem_get", /*You got {0} {1} from buy {2} and bonus {3} */"You got {0} {1} from buy {2} and bonus {3} ", /*購入しました。*/"購入しました。"));
			// Both columns hold the same Japanese text. This row returns Japanese whichever column
			// is read.
			Rows.Add(new UIStringsRow("alert_q_iapitem_buy", /*ほんの少しの天空石*/"ほんの少しの天空石", /*ほんの少しの天空石*/"ほんの少しの天空石"));
			Rows.Add(new UIStringsRow("alert_q_exit", /*Exit now?\n\n※ Note: The acquired experience value, Lua will not be available.*/"Exit now?\n\n※ Note: The acquired experience value, Lua will not be available.", /*終了しますか？\n\n※注意：獲得した経験値、ルーアは入手できなくなります*/"終了しますか？\n\n※注意：獲得した経験値、ルーアは入手できなくなります"));
			Rows.Add(new UIStringsRow("alert_q_purchase_gem", /*Not enough gems. \nPurchase gems in the store?*/"Not enough gems. \nPurchase gems in the store?", /*天空石が不足しています。\nショップで天空石を購入しますか？*/"天空石が不足しています。\nショップで天空石を購入しますか？"));
			Rows.Add(new UIStringsRow("alert_q_continue_gem", /*Continuing will consume 1 gem. Continue?*/"Continuing will consume 1 gem. Continue?", /*天空石1個使ってコンティニューしますか？*/"天空石1個使ってコンティニューしますか？"));
			Rows.Add(new UIStringsRow("alert_q_continue_ad", /*Watch ads to continue?*/"Watch ads to continue?", /*動画広告を見るとコンティニューできます。\nコンティニューしますか？*/"動画広告を見るとコンティニューできます。\nコンティニューしますか？"));
			Rows.Add(new UIStringsRow("alert_a_fail_name", /*Display name registration failed.*/"Display name registration failed.", /*名前の登録に失敗しました。*/"名前の登録に失敗しました。"));
			// This row separates lines with "\r\n", while most rows use "\n". Code that splits or
			// measures text by line must accept both forms.
			Rows.Add(new UIStringsRow("alert_s_fail_transfer_data", /*Data migration failed.\r\nThe user ID or password is incorrect.\r\nPlease double check the user ID and password.*/"Data migration failed.\r\nThe user ID or password is incorrect.\r\nPlease double check the user ID and password.", /*データ移行に失敗しました。\r\nユーザーＩＤまたはパスワードに誤りがあります。\r\nユーザーＩＤとパスワードを再確認してください。*/"データ移行に失敗しました。\r\nユーザーＩＤまたはパスワードに誤りがあります。\r\nユーザーＩＤとパスワードを再確認してください。"));
			Rows.Add(new UIStringsRow("txt_connecting", /*Connecting.....*/"Connecting.....", /*読み込み中…*/"読み込み中…"));
			Rows.Add(new UIStringsRow("txt_name_game", /*Archiworld*/"Archiworld", /*アーカーワールド*/"アーカーワールド"));
			Rows.Add(new UIStringsRow("txt_tap_continute", /*Tap To Continue*/"Tap To Continue", /*タップ*/"タップ"));
			Rows.Add(new UIStringsRow("txt_transfer_data", /*Transfer Data*/"Transfer Data", /*アカウント*/"アカウント"));
			Rows.Add(new UIStringsRow("txt_transfer_information", /*Information*/"Information", /*公式HPページ*/"公式HPページ"));
			Rows.Add(new UIStringsRow("txt_load_data", /*Load Data*/"Load Data", /*データ引継ぎ*/"データ引継ぎ"));
			Rows.Add(new UIStringsRow("txt_s_user_details", /*Please enter this username and password using the Load Data option on the title screen of the target device*/"Please enter this username and password using the Load Data option on the title screen of the target device", /*移行したい端末のタイトル画面でデータロードボタンを押し、ユーザー名とパスワードを入力してください。*/"移行したい端末のタイトル画面でデータロードボタンを押し、ユーザー名とパスワードを入力してください。"));
			// In the English column, "\\r\\n" is a backslash followed by letters, not a line
			// break. It stays visible as typed unless the consumer replaces it. The Japanese
			// column uses real "\n" breaks and has one more sentence than the English column.
			Rows.Add(new UIStringsRow("txt_transfer_data_guide", /*We will do data migration! It is!\\r\\nPlease enter user ID and password of old terminal and press OK button.\\r\\n※ Note: If you transfer data to a new terminal, the game data of the old terminal will be deleted.*/"We will do data migration! It is!\\r\\nPlease enter user ID and password of old terminal and press OK button.\\r\\n※ Note: If you transfer data to a new terminal, the game data of the old terminal will be deleted.", /*データ移行を行います！！\n古い端末のユーザーＩＤとパスワードを入力しＯＫボタンを押して下さい。\n※注意：新しい端末にデータ移行を行うと古い端末のゲームデータは削除されます。\nパスワードも新しくなりますので、再度引継ぎを行う場合は新しいパスワードを確認してください。*/"データ移行を行います！！\n古い端末のユーザーＩＤとパスワードを入力しＯＫボタンを押して下さい。\n※注意：新しい端末にデータ移行を行うと古い端末のゲームデータは削除されます。\nパスワードも新しくなりますので、再度引継ぎを行う場合は新しいパスワードを確認してください。"));
			Rows.Add(new UIStringsRow("txt_load_data_guide", /*Please enter this username and password using the Load Data option on the title screen of the target device*/"Please enter this username and password using the Load Data option on the title screen of the target device", /*■データ移行の方法\n①この画面に表示されているユーザーＩＤとパスワードをメモして下さい。\n②新しい端末（スマートフォン）でトップ画面のデータ引継ぎをタップして下さい。\n③①でメモしたユーザーＩＤとパスワードを入力し、ＯＫボタンを押せばデータ移行完了です。\n■注意\n①新しい端末にデータ移行を行うと、古い端末のゲームデータは削除されます。\n②データ移行中にデータが消えてしまう可能性がありますので、 \u3000                                                              通信の状態の良い場所でデータ移行を行って下さい。\n③データ移行を行うとパスワードがリセットされます。再度データ移行を行う場合は、 \u3000                  新しいパスワードをメモして同じ手順で引継ぎを行ってください。*/"■データ移行の方法\n①この画面に表示されているユーザーＩＤとパスワードをメモして下さい。\n②新しい端末（スマートフォン）でトップ画面のデータ引継ぎをタップして下さい。\n③①でメモしたユーザーＩＤとパスワードを入力し、ＯＫボタンを押せばデータ移行完了です。\n■注意\n①新しい端末にデータ移行を行うと、古い端末のゲームデータは削除されます。\n②データ移行中にデータが消えてしまう可能性がありますので、 \u3000                                                              通信の状態の良い場所でデータ移行を行って下さい。\n③データ移行を行うとパスワードがリセットされます。再度データ移行を行う場合は、 \u3000                  新しいパスワードをメモして同じ手順で引継ぎを行ってください。"));
			Rows.Add(new UIStringsRow("txt_score_attack", /*Score Attack*/"Score Attack", /*スコアアタック*/"スコアアタック"));
			Rows.Add(new UIStringsRow("txt_score_attack_mode", /*Score Attack Mode*/"Score Attack Mode", /*スコアアタックモード*/"スコアアタックモード"));
			Rows.Add(new UIStringsRow("txt_reward_title", /*Reward*/"Reward", /*報酬一覧*/"報酬一覧"));
			Rows.Add(new UIStringsRow("txt_leaderboard", /*Leaderboard*/"Leaderboard", /*リーダーボード*/"リーダーボード"));
			Rows.Add(new UIStringsRow("txt_user_name", /*UserName*/"UserName", /*ユーザー名*/"ユーザー名"));
			Rows.Add(new UIStringsRow("txt_user_id", /*UserID*/"UserID", /*ユーザーＩＤ*/"ユーザーＩＤ"));
			Rows.Add(new UIStringsRow("txt_user_password", /*Password*/"Password", /*パスワード*/"パスワード"));
			Rows.Add(new UIStringsRow("txt_stamina", /*Stamina*/"Stamina", /*スタミナ*/"スタミナ"));
			Rows.Add(new UIStringsRow("txt_news", /*News*/"News", /*ニュース*/"ニュース"));
			Rows.Add(new UIStringsRow("txt_no_gift", /*There is no gift*/"There is no gift", /*受け取り可能なプレゼントはありません。*/"受け取り可能なプレゼントはありません。"));
			Rows.Add(new UIStringsRow("txt_shop", /*Shop*/"Shop", /*交換所*/"交換所"));
			Rows.Add(new UIStringsRow("txt_iap", /*Accounting item purchase*/"Accounting item purchase", /*ショップ*/"ショップ"));
			Rows.Add(new UIStringsRow("txt_gem", /*Gem*/"Gem", /*天空石*/"天空石"));
			Rows.Add(new UIStringsRow("txt_Ruwa", /*Ruwa*/"Ruwa", /*ルーア*/"ルーア"));
			Rows.Add(new UIStringsRow("txt_museum", /*Museum*/"Museum", /*コレクション*/"コレクション"));
			Rows.Add(new UIStringsRow("txt_weapons", /*Weapons*/"Weapons", /*武器*/"武器"));
			Rows.Add(new UIStringsRow("txt_weapon_normal", /*Straight Shot*/"Straight Shot", /*祓え串・単*/"祓え串・単"));
			Rows.Add(new UIStringsRow("txt_weapon_double", /*Double Shot*/"Double Shot", /*祓え串・連*/"祓え串・連"));
			Rows.Add(new UIStringsRow("txt_weapon_wide", /*Wide Shot*/"Wide Shot", /*祓え串・扇*/"祓え串・扇"));
			Rows.Add(new UIStringsRow("txt_weapon_laser", /*Piercing Lazer */"Piercing Lazer ", /*祓え串・貫*/"祓え串・貫"));
			Rows.Add(new UIStringsRow("txt_weapon_short", /*Shot Bomb*/"Shot Bomb", /*祓え串・猛*/"祓え串・猛"));
			Rows.Add(new UIStringsRow("txt_options", /*Options*/"Options", /*オプション*/"オプション"));
			Rows.Add(new UIStringsRow("txt_option_none", /*None*/"None", /*なし*/"なし"));
			Rows.Add(new UIStringsRow("txt_option_magnet", /*Item Magnet*/"Item Magnet", /*召福の護符*/"召福の護符"));
			Rows.Add(new UIStringsRow("txt_option_missile", /*Homing Missile*/"Homing Missile", /*追撃の護符*/"追撃の護符"));
			Rows.Add(new UIStringsRow("txt_option_energy", /*Energy Barrier*/"Energy Barrier", /*身代わりの護符*/"身代わりの護符"));
			Rows.Add(new UIStringsRow("txt_option_shield", /*Shield Barrier*/"Shield Barrier", /*鉄壁の護符*/"鉄壁の護符"));
			Rows.Add(new UIStringsRow("txt_option_rotate", /*Rotating Shield*/"Rotating Shield", /*旋回の護符*/"旋回の護符"));
			Rows.Add(new UIStringsRow("txt_option_health", /*Health Regen*/"Health Regen", /*癒しの護符*/"癒しの護符"));
			Rows.Add(new UIStringsRow("txt_special", /*Specical*/"Specical", /*スペシャル*/"スペシャル"));
			Rows.Add(new UIStringsRow("txt_jump_engine", /*Jump Engine*/"Jump Engine", /*飛天力*/"飛天力"));
			Rows.Add(new UIStringsRow("txt_engine_minimum", /*Minimum*/"Minimum", /*飛天力・雀*/"飛天力・雀"));
			Rows.Add(new UIStringsRow("txt_engine_normal", /*Normal*/"Normal", /*飛天力・隼*/"飛天力・隼"));
			Rows.Add(new UIStringsRow("txt_engine_power", /*Power*/"Power", /*飛天力・鷹*/"飛天力・鷹"));
			Rows.Add(new UIStringsRow("txt_engine_hipower", /*Hi-Power*/"Hi-Power", /*飛天力・鷲*/"飛天力・鷲"));
			Rows.Add(new UIStringsRow("txt_engine_ultrapower", /*UltraPower*/"UltraPower", /*飛天力・鳳*/"飛天力・鳳"));
			Rows.Add(new UIStringsRow("txt_presents", /*Presents*/"Presents", /*プレゼント*/"プレゼント"));
			Rows.Add(new UIStringsRow("txt_no_presents", /*No Presents*/"No Presents", /*受け取り可能なプレゼントはありません。*/"受け取り可能なプレゼントはありません。"));
			Rows.Add(new UIStringsRow("txt_howto", /*How To Play*/"How To Play", /*遊び方*/"遊び方"));
			Rows.Add(new UIStringsRow("txt_q_continute", /*Continute?*/"Continute?", /*コンティニュー*/"コンティニュー"));
			Rows.Add(new UIStringsRow("txt_yes", /*YES*/"YES", /*はい*/"はい"));
			Rows.Add(new UIStringsRow("txt_no", /*NO*/"NO", /*いいえ*/"いいえ"));
			// The English value ends with a trailing space. Exact string comparison against
			// "Close" fails.
			Rows.Add(new UIStringsRow("txt_close", /*Close */"Close ", /*閉じる*/"閉じる"));
			Rows.Add(new UIStringsRow("txt_display", /*Display*/"Display", /*利用規約を読む*/"利用規約を読む"));
			Rows.Add(new UIStringsRow("txt_accept", /*Accept*/"Accept", /*利用規約に同意して開始*/"利用規約に同意して開始"));
			Rows.Add(new UIStringsRow("txt_ok", /*OK*/"OK", /*回復する*/"回復する"));
			Rows.Add(new UIStringsRow("txt_cancel", /*Cancel*/"Cancel", /*キャンセル*/"キャンセル"));
			Rows.Add(new UIStringsRow("txt_new_account", /*New Acc*/"New Acc", /*新規ユーザー*/"新規ユーザー"));
			Rows.Add(new UIStringsRow("txt_game_over", /*GAME OVER*/"GAME OVER", /*ゲームオーバー*/"ゲームオーバー"));
			Rows.Add(new UIStringsRow("txt_clear", /*CLEAR!*/"CLEAR!", /*クリア！*/"クリア！"));
			Rows.Add(new UIStringsRow("txt_exp", /*Experience*/"Experience", /*経験値*/"経験値"));
			Rows.Add(new UIStringsRow("txt_start", /*Start*/"Start", /*スタート*/"スタート"));
			Rows.Add(new UIStringsRow("txt_description", /*Description*/"Description", /*説明*/"説明"));
			Rows.Add(new UIStringsRow("txt_terms", /*Terms of service*/"Terms of service", /*利用規約*/"利用規約"));
			Rows.Add(new UIStringsRow("txt_help", /*Help*/"Help", /*助けて*/"助けて"));
			Rows.Add(new UIStringsRow("txt_law", /*Specified Commercial Transaction Law*/"Specified Commercial Transaction Law", /*特定商取引法*/"特定商取引法"));
			Rows.Add(new UIStringsRow("txt_buy", /*Buy*/"Buy", /*購入*/"購入"));
			Rows.Add(new UIStringsRow("txt_review", /*Review!*/"Review!", /*レビューする！*/"レビューする！"));
			Rows.Add(new UIStringsRow("txt_credit", /*Staff credit*/"Staff credit", /*スタッフクレジット*/"スタッフクレジット"));
			Rows.Add(new UIStringsRow("txt_previous_100", /*Previous 100*/"Previous 100", /*前の１００件*/"前の１００件"));
			Rows.Add(new UIStringsRow("txt_next_100", /*Next 100*/"Next 100", /*次の１００件*/"次の１００件"));
			Rows.Add(new UIStringsRow("txt_credit_list", "*** STAFF ***\n\nProducer\nTaro Yamada (Bluebird Works ,Ltd.)\n\nDirector\nJohn Smith (Starlight Games)\n\nPlanning\nJohn Smith (Starlight Games)\nTaro Yamada (Bluebird Works ,Ltd.)\nJiro Suzuki\nSaburo Tanaka\nShiro Sato (Studio Maple)\n\nScenario\nGoro Watanabe\n\nDesign\nHanako Nakamura (Starlight Games)\nRokuro Kobayashi (Bluebird Works ,Ltd.)\nShichiro Yamamoto (Lotus Graphics)\n\nEvent Graphics\nHachiro Inoue\n\nCharacter Design\nSakura Kimura (Cherry Art!)\nMomoko Hayashi (Cherry Art!)\n\nProgram\nPeter Jones (Starlight Games)\nDavid Brown (Starlight Games)\nMinh Tran (River Tech)\n\nSound\nKuro Shimizu (Sound Harbor)\n\nVoice Recording\nJuro Mori (Echo Records Inc.)\nKen Ikeda (Echo Records Inc.)\n\nOpening Movie\nShin Maeda\n\nOpening Music\nSong: Yui Okada\nComposition:\nKen Ikeda (Echo Records Inc.)\nLyrics:\nRIKU (Bluebird Works ,Ltd.)\nTaro Yamada (Bluebird Works ,Ltd.)\n\nCast (Japanese version)\nMirai: Yui Okada\nProtagonist acting guidance: Aoi Goto\nTokuyama-kun: Daiki Ueda\nHukurock: Sho Ishikawa\nJirokichi: Mio Ono\nShizune: Rin Nishida\nEce: Emi Harada\nTaner: Aoi Goto\nSiegrune: Nana Sakai\nDrack: Gen Endo\nIxchel: Aoi Goto\nDark Huku-kun: Taro Yamada\nLi il: Rin Nishida\nMi il: Emi Harada\nGoddess Arika: Rin Nishida\nTurkey Area old man: Shiro Sato\nTurkey area woman: Saki Aoki\nAmazon area woman: Saki Aoki\n\nPug-ugly: Sho Ishikawa\nHammer: Saki Aoki\nPlane: Emi Harada\nTumbling doll: Daiki Ueda\nRock bat: Mio Ono\nDrill Mole: Nana Sakai\nFlying lantern: Saki Aoki\nFloating golem: Sho Ishikawa\nElectric drill bird: Mio Ono\nRebar: Aoi Goto\nCeramic plate: Saki Aoki\nConcrete rubble: Daiki Ueda\nFlying snake: Rin Nishida\nCompass pteranodon: Aoi Goto\nNail bird: Saki Aoki\nHuge mask: Gen Endo\nDivision cloud: Emi Harada\nDriver angel: Saki Aoki\nPegasus: Nana Sakai\nSky whale: Gen Endo\n\nSpecial Thanks\nToru Fukuda\n\nPromotion\nYuta Ota (Bright Promo Inc.)\n\nSupervisor\nKenta Murata (Orbit Inc.)\n\nExecutive Producer\nMasaru Noda (Mellevo Publishing Co., Ltd.)\n\n(C)2017 MELLEVO PUBLISHING CO.,LTD. All Rights Reserved\n\n", "スタッフ\n\nプロデューサー\n\u3000山田 太郎（ブルーバードワークス）\n\nディレクター\n\u3000ジョン・スミス（スターライトゲームズ）\n\n企画\n\u3000ジョン・スミス（スターライトゲームズ）\n\u3000山田 太郎（ブルーバードワークス）\n\u3000鈴木 次郎\n\u3000田中 三郎\n\u3000佐藤 四郎（スタジオメープル）\n\nシナリオ・設定\n\u3000渡辺 五郎\n\nデザイン\n\u3000中村 花子（スターライトゲームズ）\n\u3000小林 六郎（ブルーバードワークス）\n\u3000山本 七郎（Lotus Graphics）\n\nイベントグラフィック\n\u3000イノウエハチロー\n\nキャラクターデザイン\n\u3000木村 さくら（チェリーアート！）\n\u3000林 桃子（チェリーアート！）\n\nプログラム\n\u3000ピーター・ジョーンズ（スターライトゲームズ）\n\u3000デビッド・ブラウン（スターライトゲームズ）\n\u3000ミン チャン（リバーテック）\n\nサウンド\n\u3000清水 九郎（Sound Harbor）\n\n音声収録\n\u3000森 十郎（株式会社エコーレコーズ）\n\u3000池田 健（株式会社エコーレコーズ）\n\nオープニングムービー\n\u3000前田 信\n\nオープニングミュージック\n\u3000歌\u3000：岡田 ゆい\n\u3000作曲：池田 健（株式会社エコーレコーズ）\n\u3000作詞：りくくん（ブルーバードワークス）\n\u3000\u3000\u3000\u3000山田 太郎（ブルーバードワークス）\n\nキャスト（日本語版）\n\u3000みらい\u3000\u3000\u3000\u3000\u3000\u3000：岡田 ゆい\n\u3000主役演技指導\u3000\u3000\u3000：後藤 あおい\n\u3000徳山くん\u3000\u3000\u3000\u3000\u3000：上田 大樹\n\u3000ふくロック\u3000\u3000\u3000\u3000：石川 翔\n\u3000じろきち\u3000\u3000\u3000\u3000\u3000：おの みお\n\u3000しずね\u3000\u3000\u3000\u3000\u3000\u3000：西田 りん\n\u3000エジェ\u3000\u3000\u3000\u3000\u3000\u3000：原田 恵美\n\u3000タネル\u3000\u3000\u3000\u3000\u3000\u3000：後藤 あおい\n\u3000ジークルーネ\u3000\u3000\u3000：酒井 奈々\n\u3000ドラク\u3000\u3000\u3000\u3000\u3000\u3000：遠藤 玄\n\u3000イシュチェル\u3000\u3000\u3000：後藤 あおい\n\u3000ダークフククン\u3000\u3000：山田 太郎\n\u3000リ・イル\u3000\u3000\u3000\u3000\u3000：西田 りん\n\u3000ミ・イル\u3000\u3000\u3000\u3000\u3000：原田 恵美\n\u3000女神アーリカ\u3000\u3000\u3000：西田 りん\n\u3000トルコエリア老人\u3000：佐藤 四郎\n\u3000トルコエリア女性\u3000：青木 沙希\n\u3000アマゾンエリア女性：青木 沙希\n\n\u3000鬼瓦\u3000\u3000\u3000\u3000\u3000\u3000\u3000：石川 翔\n\u3000トンカチ\u3000\u3000\u3000\u3000\u3000：青木 沙希\n\u3000カンナ\u3000\u3000\u3000\u3000\u3000\u3000：原田 恵美\n\u3000ダルマ\u3000\u3000\u3000\u3000\u3000\u3000：上田 大樹\n\u3000岩コウモリ\u3000\u3000\u3000\u3000：おの みお\n\u3000ドリルモグラ\u3000\u3000\u3000：酒井 奈々\n\u3000空飛ぶランタン\u3000\u3000：青木 沙希\n\u3000浮遊ゴーレム\u3000\u3000\u3000：石川 翔\n\u3000電動ドリルバード\u3000：おの みお\n\u3000鉄筋\u3000\u3000\u3000\u3000\u3000\u3000\u3000：後藤 あおい\n\u3000セラミック板\u3000\u3000\u3000：青木 沙希\n\u3000コンクリ瓦礫\u3000\u3000\u3000：上田 大樹\n\u3000飛行ヘビ\u3000\u3000\u3000\u3000\u3000：西田 りん\n\u3000プテラノコンパス\u3000：後藤 あおい\n\u3000クギ飛ばし鳥\u3000\u3000\u3000：青木 沙希\n\u3000巨大仮面\u3000\u3000\u3000\u3000\u3000：遠藤 玄\n\u3000分裂雲\u3000\u3000\u3000\u3000\u3000\u3000：原田 恵美\n\u3000ドライバー天使\u3000\u3000：青木 沙希\n\u3000ペガサス\u3000\u3000\u3000\u3000\u3000：酒井 奈々\n\u3000空クジラ\u3000\u3000\u3000\u3000\u3000：遠藤 玄\n\nスペシャルサンクス\n\u3000福田 徹\n\nプロモーション\n\u3000太田 優太（株式会社ブライトプロモ）\n\nスーパーバイザー\n\u3000村田 健太（株式会社オービット）\n\nエグゼクティブプロデューサー\n\u3000野田 勝（辰巳出版株式会社）\n\n"));
			Rows.Add(new UIStringsRow("txt_data_reset", /*Reset Data*/"Reset Data", /*データ初期化*/"データ初期化"));
			Rows.Add(new UIStringsRow("txt_back_to_title", /*Back to Title*/"Back to Title", /*タイトル画面へもどる*/"タイトル画面へもどる"));
			Rows.Add(new UIStringsRow("txt_sound_effect", /*Sound Effect*/"Sound Effect", /*効果音*/"効果音"));
			Rows.Add(new UIStringsRow("txt_bgm", /*BGM*/"BGM", /*BGM*/"BGM"));
			Rows.Add(new UIStringsRow("txt_character_intro", /*Character introductions*/"Character introductions", /*キャラクター紹介*/"キャラクター紹介"));
			// Both columns hold the same Japanese text. The leading run of full-width spaces is
			// part of the value and moves the first line to the right when rendered.
			Rows.Add(new UIStringsRow("txt_a_character_intro_lock", /*　　　　　　　　　未開放\r\nステージを進めてキャラクターを開放しよう！*/"　　　　　　　　　未開放\r\nステージを進めてキャラクターを開放しよう！", /*　　　　　　　　　未開放\r\nステージを進めてキャラクターを開放しよう！*/"　　　　　　　　　未開放\r\nステージを進めてキャラクターを開放しよう！"));
			// The English column breaks with "\n" and the Japanese column with "\r\n". The two
			// values differ in length by one character even though they read the same.
			Rows.Add(new UIStringsRow("txt_a_music_lock", /*　　　　　　　　　未開放\nステージを進めて音楽を開放しよう！*/"　　　　　　　　　未開放\nステージを進めて音楽を開放しよう！", /*　　　　　　　　　未開放\r\nステージを進めて音楽を開放しよう！*/"　　　　　　　　　未開放\r\nステージを進めて音楽を開放しよう！"));
			Rows.Add(new UIStringsRow("txt_a_episide_lock", /*　　　　　　　　　未開放\r\nステージを進めてイラストを開放しよう！*/"　　　　　　　　　未開放\r\nステージを進めてイラストを開放しよう！", /*　　　　　　　　　未開放\r\nステージを進めてイラストを開放しよう！*/"　　　　　　　　　未開放\r\nステージを進めてイラストを開放しよう！"));
			Rows.Add(new UIStringsRow("txt_story", /*Music*/"Music", /*ミュージック*/"ミュージック"));
			Rows.Add(new UIStringsRow("txt_gallery", /*Illustration Gallery*/"Illustration Gallery", /*イラストギャラリー*/"イラストギャラリー"));
			Rows.Add(new UIStringsRow("txt_moview", /*Open Movie*/"Open Movie", /*オープニングムービー*/"オープニングムービー"));
			Rows.Add(new UIStringsRow("txt_episide", /*Episodes*/"Episodes", /*エピソード*/"エピソード"));
			Rows.Add(new UIStringsRow("txt_character", /*Character*/"Character", /*キャラクター*/"キャラクター"));
			Rows.Add(new UIStringsRow("txt_bonus", /*Watch a video\nGet a present!*/"Watch a video\nGet a present!", /*動画を見て\nプレゼントゲット！*/"動画を見て\nプレゼントゲット！"));
			Rows.Add(new UIStringsRow("txt_reward", /*Reward*/"Reward", /*報酬*/"報酬"));
			Rows.Add(new UIStringsRow("txt_all_time", /*All Time*/"All Time", /*殿堂*/"殿堂"));
			Rows.Add(new UIStringsRow("txt_weekly", /*Weekly*/"Weekly", /*週間*/"週間"));
			Rows.Add(new UIStringsRow("txt_area1", /*AREA 1*/"AREA 1", /*紙と木の国*/"紙と木の国"));
			Rows.Add(new UIStringsRow("txt_area2", /*AREA 2*/"AREA 2", /*岩と土の国*/"岩と土の国"));
			Rows.Add(new UIStringsRow("txt_area3", /*AREA 3*/"AREA 3", /*鉄とコンクリートの国*/"鉄とコンクリートの国"));
			Rows.Add(new UIStringsRow("txt_area4", /*AREA 4*/"AREA 4", /*緑の国*/"緑の国"));
			Rows.Add(new UIStringsRow("txt_area5", /*AREA 5*/"AREA 5", /*雲の国*/"雲の国"));
			Rows.Add(new UIStringsRow("txt_area6", /*AREA 6*/"AREA 6", /*南極*/"南極"));
			Rows.Add(new UIStringsRow("txt_area7", /*AREA 7*/"AREA 7", /*エリア 7*/"エリア 7"));
			Rows.Add(new UIStringsRow("txt_area8", /*AREA 8*/"AREA 8", /*エリア 8*/"エリア 8"));
			Rows.Add(new UIStringsRow("txt_area", /*AREA*/"AREA", /*AREA*/"AREA"));
			Rows.Add(new UIStringsRow("txt_stage", /*Stage*/"Stage", /*ステージ*/"ステージ"));
			// "\\n" here is a literal backslash and "n", not a line break, in both columns. {0} is
			// the only slot in both. For example, formatting with 42 gives "Your rank is 42 \n No
			// Reward ..." with the backslash shown as typed.
			Rows.Add(new UIStringsRow("txt_no_reward", /*Your rank is {0} \\n No Reward \\n \\n ----------------*/"Your rank is {0} \\n No Reward \\n \\n ----------------", /*ランク {0} \\n  \\n \\n ----------------*/"ランク {0} \\n  \\n \\n ----------------"));
			// The slot order differs from reading order. {0} and {1} are the amount and the unit,
			// and {2} and {3} are the lower and upper rank. For example, formatting with 5, "Gem",
			// 1, 10 gives "Player with Ranks 1 to 10 get 5 Gem". Both columns use all four slots,
			// so callers pass the same four values in that order.
			Rows.Add(new UIStringsRow("txt_reward_message", /*Player with Ranks {2} to {3} get {0} {1}  \\n  --------------------------------------*/"Player with Ranks {2} to {3} get {0} {1}  \\n  --------------------------------------", /*ランク{2}から{3}まで　報酬　{0} {1}  \\n  --------------------------------------*/"ランク{2}から{3}まで　報酬　{0} {1}  \\n  --------------------------------------"));
			// Both columns use slots {0}, {1} and "{2 }". The space inside the third brace is part
			// of the format item as written. As in the rows above, "\\n" is a literal backslash
			// sequence, not a break.
			Rows.Add(new UIStringsRow("txt_reward_get", /*Your rank is {0} \\n You can get {1} {2 } n \\n ----------------*/"Your rank is {0} \\n You can get {1} {2 } n \\n ----------------", /*ランクが{0}になっています。 \\n 報酬　{1} {2 } \\n \\n ----------------*/"ランクが{0}になっています。 \\n 報酬　{1} {2 } \\n \\n ----------------"));
			Rows.Add(new UIStringsRow("txt_5gem", /*1 Gem*/"1 Gem", /*天空石１個\nで復活*/"天空石１個\nで復活"));
			Rows.Add(new UIStringsRow("txt_watch_ads", /*Watch Ad*/"Watch Ad", /*動画を見て\n復活！*/"動画を見て\n復活！"));
			Rows.Add(new UIStringsRow("txt_collection", /*Collection*/"Collection", /*コレクション*/"コレクション"));
			Rows.Add(new UIStringsRow("txt_rank", /*Rank*/"Rank", /*ランク*/"ランク"));
			Rows.Add(new UIStringsRow("txt_back", /*Back*/"Back", /*もどる*/"もどる"));
			Rows.Add(new UIStringsRow("txt_challange", /*Challenge!*/"Challenge!", /*チャレンジ！*/"チャレンジ！"));
			// From here the collection-profile rows have "temp text" in the English column, while
			// the Japanese column holds the real profile text.
			Rows.Add(new UIStringsRow("txt_collection_profile_aakira", /*temp text*/"temp text", /*建物とルーアを司る女神。人類が住居を作り始めた時期から存在している。全てを慈しみ愛する心優しき女神。全世界の巫女を通じてルーアを安定させているが、その力は年月と共に衰えてしまい今回の事件となった。*/"建物とルーアを司る女神。人類が住居を作り始めた時期から存在している。全てを慈しみ愛する心優しき女神。全世界の巫女を通じてルーアを安定させているが、その力は年月と共に衰えてしまい今回の事件となった。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_darkfukukun", /*temp text*/"temp text", /*アマゾンの都市に住む気立ての良いおじさん。普段は便利屋さんをしている。皆からは慕われているが、なぜかいつも不運に見舞われてしまい、今回も一番最初に樹木に取り込まれてしまうことに・・・。*/"アマゾンの都市に住む気立ての良いおじさん。普段は便利屋さんをしている。皆からは慕われているが、なぜかいつも不運に見舞われてしまい、今回も一番最初に樹木に取り込まれてしまうことに・・・。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_doraku", /*temp text*/"temp text", /*オスの大型犬。ジークルーネのパートナーで、女神アーリカに仕える眷属神の分身の一体。冷静沈着で寡黙。常にジークルーネのことを案じている。*/"オスの大型犬。ジークルーネのパートナーで、女神アーリカに仕える眷属神の分身の一体。冷静沈着で寡黙。常にジークルーネのことを案じている。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_eje", /*temp text*/"temp text", /*トルコエリア担当の巫女。生まれた時から巫女として育てられたので、かなりの内弁慶。逆に一歩外に出ると弱々しい子供になってしまう。好きなものはタネルと自分の部屋。嫌いなものは部屋の外。*/"トルコエリア担当の巫女。生まれた時から巫女として育てられたので、かなりの内弁慶。逆に一歩外に出ると弱々しい子供になってしまう。好きなものはタネルと自分の部屋。嫌いなものは部屋の外。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_hurkurock", /*temp text*/"temp text", /*「大松乃宮神社」に住むフクロウの神様。なんでも知っている。神様を信じない人には見えない。みらいちゃんとは生まれた時からの友達。徳山くんとはたまに夜晩酌したりしている。*/"「大松乃宮神社」に住むフクロウの神様。なんでも知っている。神様を信じない人には見えない。みらいちゃんとは生まれた時からの友達。徳山くんとはたまに夜晩酌したりしている。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_ishcheru", /*temp text*/"temp text", /*アマゾンエリア担当の巫女。巫女を先祖代々務める家系の娘。いつも陽気でテンション高いが、決して軽薄ではない。あねご肌で責任感が強い元気な少女。好きなものは打楽器の音楽。*/"アマゾンエリア担当の巫女。巫女を先祖代々務める家系の娘。いつも陽気でテンション高いが、決して軽薄ではない。あねご肌で責任感が強い元気な少女。好きなものは打楽器の音楽。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_jirokichi", /*temp text*/"temp text", /*しずねの使いのオスのネズミ。年齢は不明。名前は時代劇好きのしずねがつけてくれた。威勢がよく真っ直ぐで正直者だけど、けっこうドジで粗忽な所もあったり・・・。*/"しずねの使いのオスのネズミ。年齢は不明。名前は時代劇好きのしずねがつけてくれた。威勢がよく真っ直ぐで正直者だけど、けっこうドジで粗忽な所もあったり・・・。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_mi_iru", /*temp text*/"temp text", /*天空都市にいる巫女。リ・イルの双子の妹。姉妹どちらかが生贄になるはずだったので、自分がなるから姉には生き残ってほしいと思っていた。姉よりは少しだけ冷静で客観的。*/"天空都市にいる巫女。リ・イルの双子の妹。姉妹どちらかが生贄になるはずだったので、自分がなるから姉には生き残ってほしいと思っていた。姉よりは少しだけ冷静で客観的。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_mirai", /*temp text*/"temp text", /*由緒正しい「大松乃宮神社」の一人娘。優しく元気な女の子。古い建物や建築が大好き。お父さんから学んだ知識で地鎮祭などの神事をすることもできるよ。弱点は昆虫。好きな食べ物はアイスクリーム。*/"由緒正しい「大松乃宮神社」の一人娘。優しく元気な女の子。古い建物や建築が大好き。お父さんから学んだ知識で地鎮祭などの神事をすることもできるよ。弱点は昆虫。好きな食べ物はアイスクリーム。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_ri_iru", /*temp text*/"temp text", /*天空都市にいる巫女。ミ・イルの双子の姉。女神アーリカに直接仕え、最終的には生贄となるために、ラキアスによって地上から連れて来られた少女。女神と巫女の使命をよく理解し、アーリカを深く敬愛している。*/"天空都市にいる巫女。ミ・イルの双子の姉。女神アーリカに直接仕え、最終的には生贄となるために、ラキアスによって地上から連れて来られた少女。女神と巫女の使命をよく理解し、アーリカを深く敬愛している。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_shizune", /*temp text*/"temp text", /*日本エリア担当の巫女。幼少時から巫女として任務に付いていた経験豊富なベテラン。テンポがややスローなので周りのみんなはツッコミを入れずにはいられない。京都出身ではながなぜか京都弁。*/"日本エリア担当の巫女。幼少時から巫女として任務に付いていた経験豊富なベテラン。テンポがややスローなので周りのみんなはツッコミを入れずにはいられない。京都出身ではながなぜか京都弁。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_taneru", /*temp text*/"temp text", /*エジェの世話役兼遊び相手を務める少年。巫女を守る組織に所属し、巫女のお世話をして来た家柄の子供。穏やかな性格で心配性。好きなものはエジェ。嫌いなものはエジェに近づく者。*/"エジェの世話役兼遊び相手を務める少年。巫女を守る組織に所属し、巫女のお世話をして来た家柄の子供。穏やかな性格で心配性。好きなものはエジェ。嫌いなものはエジェに近づく者。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_tokuyama", /*temp text*/"temp text", /*工事現場でアルバイト中。義理人情に厚いネコ。ハートマークの眼帯はファッションで眼帯を外す時真の力が発動されると信じている。関西出身のおじさんから漫才を学んだので関西弁。*/"工事現場でアルバイト中。義理人情に厚いネコ。ハートマークの眼帯はファッションで眼帯を外す時真の力が発動されると信じている。関西出身のおじさんから漫才を学んだので関西弁。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_zieklune", /*temp text*/"temp text", /*ドイツエリア担当の巫女。普通の家庭の少女だったが、数年前ドラクに見出されて巫女となった。潔く生真面目だが、思い込みは激しいタイプ。ヨーロッパの古城や宮殿などが好き。*/"ドイツエリア担当の巫女。普通の家庭の少女だったが、数年前ドラクに見出されて巫女となった。潔く生真面目だが、思い込みは激しいタイプ。ヨーロッパの古城や宮殿などが好き。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_nahashera", /*temp text*/"temp text", /*ジークルーネが高層ビルから解放したルーアが、他の建物にはまわらず、逆に怪物化してしまった姿。鉄骨やコンクリートなどの建築資材からできている。*/"ジークルーネが高層ビルから解放したルーアが、他の建物にはまわらず、逆に怪物化してしまった姿。鉄骨やコンクリートなどの建築資材からできている。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_rakias", /*temp text*/"temp text", /*女神アーリカに仕える眷属神。全世界に分身を放ち、巫女の素質を持つ者を見つけ出して育てる使命を持つ。また、女神の力が衰えた時には生贄となる巫女を選定する。*/"女神アーリカに仕える眷属神。全世界に分身を放ち、巫女の素質を持つ者を見つけ出して育てる使命を持つ。また、女神の力が衰えた時には生贄となる巫女を選定する。"));
			Rows.Add(new UIStringsRow("txt_collection_profile_icefortress", /*temp text*/"temp text", /*女神アーリカは南極で暴走するルーアを制御しようとするが、そのルーアたちはアーリカに従わず、逆に彼女を封じ込める氷の城塞を形成してしまう。*/"女神アーリカは南極で暴走するルーアを制御しようとするが、そのルーアたちはアーリカに従わず、逆に彼女を封じ込める氷の城塞を形成してしまう。"));
			// The shop description rows that follow carry identical Japanese text in both columns.
			// Reading the English column for these keys returns Japanese.
			Rows.Add(new UIStringsRow("txt_shop_weapons_normalshot", /*祓え串・単（ひとえ）\n前方に単発の弾を発射。連射性能が一番高い。*/"祓え串・単（ひとえ）\n前方に単発の弾を発射。連射性能が一番高い。", /*祓え串・単（ひとえ）\n前方に単発の弾を発射。連射性能が一番高い。*/"祓え串・単（ひとえ）\n前方に単発の弾を発射。連射性能が一番高い。"));
			Rows.Add(new UIStringsRow("txt_shop_weapons_doubleshot", /*祓え串・連（つらなり）\n前方に２発並んだ弾を発射。連射性能は高め。*/"祓え串・連（つらなり）\n前方に２発並んだ弾を発射。連射性能は高め。", /*祓え串・連（つらなり）\n前方に２発並んだ弾を発射。連射性能は高め。*/"祓え串・連（つらなり）\n前方に２発並んだ弾を発射。連射性能は高め。"));
			Rows.Add(new UIStringsRow("txt_shop_weapons_wideshot", /*祓え串・扇\n前方扇状に弾を発射。*/"祓え串・扇\n前方扇状に弾を発射。", /*祓え串・扇\n前方扇状に弾を発射。*/"祓え串・扇\n前方扇状に弾を発射。"));
			Rows.Add(new UIStringsRow("txt_shop_weapons_piercinglazer", /*祓え串・貫（つらぬき）\n前方に長くて攻撃力のあるレーザーを発射。*/"祓え串・貫（つらぬき）\n前方に長くて攻撃力のあるレーザーを発射。", /*祓え串・貫（つらぬき）\n前方に長くて攻撃力のあるレーザーを発射。*/"祓え串・貫（つらぬき）\n前方に長くて攻撃力のあるレーザーを発射。"));
			Rows.Add(new UIStringsRow("txt_shop_weapons_shotrange", /*祓え串・猛（たけり）\n前方に攻撃力が非常に高い弾を発射。射程は短い。*/"祓え串・猛（たけり）\n前方に攻撃力が非常に高い弾を発射。射程は短い。", /*祓え串・猛（たけり）\n前方に攻撃力が非常に高い弾を発射。射程は短い。*/"祓え串・猛（たけり）\n前方に攻撃力が非常に高い弾を発射。射程は短い。"));
			Rows.Add(new UIStringsRow("txt_shop_options_itemmagnet", /*召福の護符\n近くのアイテムを吸い込む。*/"召福の護符\n近くのアイテムを吸い込む。", /*召福の護符\n近くのアイテムを吸い込む。*/"召福の護符\n近くのアイテムを吸い込む。"));
			Rows.Add(new UIStringsRow("txt_shop_options_homingmissile", /*追撃の護符\n敵を狙って自動的に攻撃。*/"追撃の護符\n敵を狙って自動的に攻撃。", /*追撃の護符\n敵を狙って自動的に攻撃。*/"追撃の護符\n敵を狙って自動的に攻撃。"));
			Rows.Add(new UIStringsRow("txt_shop_options_energybarrie", /*身代わりの護符\n一定回数だけダメージを防御。*/"身代わりの護符\n一定回数だけダメージを防御。", /*身代わりの護符\n一定回数だけダメージを防御。*/"身代わりの護符\n一定回数だけダメージを防御。"));
			Rows.Add(new UIStringsRow("txt_shop_options_shieldbarrie", /*鉄壁の護符\n前方のみ敵からのダメージを完全防御。*/"鉄壁の護符\n前方のみ敵からのダメージを完全防御。", /*鉄壁の護符\n前方のみ敵からのダメージを完全防御。*/"鉄壁の護符\n前方のみ敵からのダメージを完全防御。"));
			Rows.Add(new UIStringsRow("txt_shop_options_rotatingshield", /*旋回の護符\n自機の周りを球が回転して障害物を破壊。*/"旋回の護符\n自機の周りを球が回転して障害物を破壊。", /*旋回の護符\n自機の周りを球が回転して障害物を破壊。*/"旋回の護符\n自機の周りを球が回転して障害物を破壊。"));
			Rows.Add(new UIStringsRow("txt_shop_options_healthregen", /*癒しの護符\nＨＰを徐々に回復。*/"癒しの護符\nＨＰを徐々に回復。", /*癒しの護符\nＨＰを徐々に回復。*/"癒しの護符\nＨＰを徐々に回復。"));
			Rows.Add(new UIStringsRow("txt_shop_jumpengine_minimum", /*飛天力・雀\nジャンプ力は一番小さいが、ホバリングと\n組み合わせて位置を調整しやすいくつ。*/"飛天力・雀\nジャンプ力は一番小さいが、ホバリングと\n組み合わせて位置を調整しやすいくつ。", /*飛天力・雀\nジャンプ力は一番小さいが、ホバリングと\n組み合わせて位置を調整しやすいくつ。*/"飛天力・雀\nジャンプ力は一番小さいが、ホバリングと\n組み合わせて位置を調整しやすいくつ。"));
			Rows.Add(new UIStringsRow("txt_shop_jumpengine_normal", /*飛天力・隼\n一番平均的で使いやすいくつ。\nどんな状況でもそれなりに使える。*/"飛天力・隼\n一番平均的で使いやすいくつ。\nどんな状況でもそれなりに使える。", /*飛天力・隼\n一番平均的で使いやすいくつ。\nどんな状況でもそれなりに使える。*/"飛天力・隼\n一番平均的で使いやすいくつ。\nどんな状況でもそれなりに使える。"));
			Rows.Add(new UIStringsRow("txt_shop_jumpengine_power", /*飛天力・鷹\nダッシュの距離が一番長いくつ。\nただしジャンプ力はそこそこ。*/"飛天力・鷹\nダッシュの距離が一番長いくつ。\nただしジャンプ力はそこそこ。", /*飛天力・鷹\nダッシュの距離が一番長いくつ。\nただしジャンプ力はそこそこ。*/"飛天力・鷹\nダッシュの距離が一番長いくつ。\nただしジャンプ力はそこそこ。"));
			Rows.Add(new UIStringsRow("txt_shop_jumpengine_hipower", /*飛天力・鷲\n落下スピードが大きいが、ホバリングで\nその場に滞空しやすいくつ。玄人向け。*/"飛天力・鷲\n落下スピードが大きいが、ホバリングで\nその場に滞空しやすいくつ。玄人向け。", /*飛天力・鷲\n落下スピードが大きいが、ホバリングで\nその場に滞空しやすいくつ。玄人向け。*/"飛天力・鷲\n落下スピードが大きいが、ホバリングで\nその場に滞空しやすいくつ。玄人向け。"));
			Rows.Add(new UIStringsRow("txt_shop_jumpengine_ultrapower", /*飛天力・鳳\n落下スピードが遅く浮遊感のあるくつ。\n慣れると操作しやすいかも。*/"飛天力・鳳\n落下スピードが遅く浮遊感のあるくつ。\n慣れると操作しやすいかも。", /*飛天力・鳳\n落下スピードが遅く浮遊感のあるくつ。\n慣れると操作しやすいかも。*/"飛天力・鳳\n落下スピードが遅く浮遊感のあるくつ。\n慣れると操作しやすいかも。"));
			Rows.Add(new UIStringsRow("txt_shop_specials_tokuyama", /*temp text*/"temp text", /*徳山君が飛んできて助けてくれるよ！*/"徳山君が飛んできて助けてくれるよ！"));
			Rows.Add(new UIStringsRow("txt_shop_specials_fukuroku", /*temp text*/"temp text", /*ふくロックが飛んできて助けてくれるよ！*/"ふくロックが飛んできて助けてくれるよ！"));
			Rows.Add(new UIStringsRow("txt_item_attackdouble", /*攻撃力２倍ブースト！！\n１時間の間だけ武器の攻撃力が２倍になります！*/"攻撃力２倍ブースト！！\n１時間の間だけ武器の攻撃力が２倍になります！", /*攻撃力２倍ブースト！！\n１時間の間だけ武器の攻撃力が２倍になります！*/"攻撃力２倍ブースト！！\n１時間の間だけ武器の攻撃力が２倍になります！"));
			Rows.Add(new UIStringsRow("txt_item_healthdouble", /*ＨＰ２倍ブースト！！\n１時間の間だけみらいちゃんのＨＰ（体力）が２倍になります！*/"ＨＰ２倍ブースト！！\n１時間の間だけみらいちゃんのＨＰ（体力）が２倍になります！", /*ＨＰ２倍ブースト！！\n１時間の間だけみらいちゃんのＨＰ（体力）が２倍になります！*/"ＨＰ２倍ブースト！！\n１時間の間だけみらいちゃんのＨＰ（体力）が２倍になります！"));
			Rows.Add(new UIStringsRow("txt_item_luadouble", /*ルーア２倍ブースト！！\n１時間の間だけ入手ルーアが２倍になります！*/"ルーア２倍ブースト！！\n１時間の間だけ入手ルーアが２倍になります！", /*ルーア２倍ブースト！！\n１時間の間だけ入手ルーアが２倍になります！*/"ルーア２倍ブースト！！\n１時間の間だけ入手ルーアが２倍になります！"));
			// The English column breaks with "\n" and the Japanese column with "\r\n". Otherwise
			// the two values hold the same characters.
			Rows.Add(new UIStringsRow("txt_item_fullstamina", /*Full Stamina\n-------------------------------------------------\n[スタミナ全回復！！]\n\nスタミナが全回復します！\n-------------------------------------------------*/"Full Stamina\n-------------------------------------------------\n[スタミナ全回復！！]\n\nスタミナが全回復します！\n-------------------------------------------------", /*Full Stamina\r\n-------------------------------------------------\r\n[スタミナ全回復！！]\r\n\r\nスタミナが全回復します！\r\n-------------------------------------------------*/"Full Stamina\r\n-------------------------------------------------\r\n[スタミナ全回復！！]\r\n\r\nスタミナが全回復します！\r\n-------------------------------------------------"));
			Rows.Add(new UIStringsRow("txt_item_iap_item1", /*temp text*/"temp text", /*テキストテキストテキスト*/"テキストテキストテキスト"));
			Rows.Add(new UIStringsRow("txt_item_iap_item2", /*temp text*/"temp text", /*テキストテキストテキスト*/"テキストテキストテキスト"));
			Rows.Add(new UIStringsRow("txt_item_iap_item3", /*temp text*/"temp text", /*テキストテキストテキスト*/"テキストテキストテキスト"));
			Rows.Add(new UIStringsRow("txt_item_iap_item4", /*temp text*/"temp text", /*テキストテキストテキスト*/"テキストテキストテキスト"));
			Rows.Add(new UIStringsRow("txt_item_iap_gempouch", /*ほんの少しの天空石\nまずはお試し！ 天空石を使うとプレイが楽になるよ！*/"ほんの少しの天空石\nまずはお試し！ 天空石を使うとプレイが楽になるよ！", /*ほんの少しの天空石\nまずはお試し！ 天空石を使うとプレイが楽になるよ！*/"ほんの少しの天空石\nまずはお試し！ 天空石を使うとプレイが楽になるよ！"));
			Rows.Add(new UIStringsRow("txt_item_iap_gembag", /*小袋に入った天空石\n途中難しいと思ったら×２ブーストを使ってみてね！*/"小袋に入った天空石\n途中難しいと思ったら×２ブーストを使ってみてね！", /*小袋に入った天空石\n途中難しいと思ったら×２ブーストを使ってみてね！*/"小袋に入った天空石\n途中難しいと思ったら×２ブーストを使ってみてね！"));
			Rows.Add(new UIStringsRow("txt_item_iap_gemsack", /*大きな袋に入った天空石\nスタミナも天空石で回復できるよ！*/"大きな袋に入った天空石\nスタミナも天空石で回復できるよ！", /*大きな袋に入った天空石\nスタミナも天空石で回復できるよ！*/"大きな袋に入った天空石\nスタミナも天空石で回復できるよ！"));
			Rows.Add(new UIStringsRow("txt_item_iap_gembox", /*背負い袋に入った天空石\nスコアアタックモードでハイスコアを取る時にも天空石は役立つかも！*/"背負い袋に入った天空石\nスコアアタックモードでハイスコアを取る時にも天空石は役立つかも！", /*背負い袋に入った天空石\nスコアアタックモードでハイスコアを取る時にも天空石は役立つかも！*/"背負い袋に入った天空石\nスコアアタックモードでハイスコアを取る時にも天空石は役立つかも！"));
			Rows.Add(new UIStringsRow("txt_item_iap_gemchest", /*大箱いっぱいの天空石！！\nこれだけあれば大安心！ 超お得な増量天空石パック！*/"大箱いっぱいの天空石！！\nこれだけあれば大安心！ 超お得な増量天空石パック！", /*大箱いっぱいの天空石！！\nこれだけあれば大安心！ 超お得な増量天空石パック！*/"大箱いっぱいの天空石！！\nこれだけあれば大安心！ 超お得な増量天空石パック！"));
			Rows.Add(new UIStringsRow("txt_item_iap_restore_stamina", /*スタミナ全回復！！\nスタミナが全回復します！*/"スタミナ全回復！！\nスタミナが全回復します！", /*スタミナ全回復！！\nスタミナが全回復します！*/"スタミナ全回復！！\nスタミナが全回復します！"));
			// The label rows that follow pass string.Empty as the Japanese column, so only the
			// English column has text for them.
			Rows.Add(new UIStringsRow("txt_item_attackdouble_label", /*Boost 2x Damage*/"Boost 2x Damage", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_healthdouble_label", /*Boost 2x Health*/"Boost 2x Health", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_luadouble_label", /*Boost 2x Ruwa*/"Boost 2x Ruwa", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_restore_stamina_label", /*Stamina*/"Stamina", /*スタミナ*/"スタミナ"));
			Rows.Add(new UIStringsRow("txt_item_iap_item1_label", /*Item 1*/"Item 1", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_iap_item2_label", /*Item 2*/"Item 2", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_iap_item3_label", /*Item 3*/"Item 3", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_iap_item4_label", /*Item 4*/"Item 4", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_iap_gempouch_label", /*Gem Pouch*/"Gem Pouch", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_iap_gembag_label", /*Gem Bag*/"Gem Bag", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_iap_gemsack_label", /*Gem Sack*/"Gem Sack", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_iap_gembox_label", /*Gem Box*/"Gem Box", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_iap_gemchest_label", /*Gem Chest*/"Gem Chest", string.Empty));
			Rows.Add(new UIStringsRow("txt_item_iap_hour_label", /*Hour*/"Hour", /*時間*/"時間"));
			Rows.Add(new UIStringsRow("txt_item_iap_skygem", /*Sky Gems*/"Sky Gems", /*天空石*/"天空石"));
			Rows.Add(new UIStringsRow("txt_item_iap_price", /*Price*/"Price", /*価格*/"価格"));
			// Three slots, in the same order in both columns: {0} is the total, {1} the purchased
			// count, {2} the present count. For example, formatting with 15, 10, 5 gives "Total
			// Gem 15: Purchased 10 , Present 5" and "天空石 合計 15個（購入：10個 プレゼント：5個）". The row only
			// formats the numbers. Nothing here checks that the parts add up to the total.
			Rows.Add(new UIStringsRow("txt_iap_total_gem", /*Total Gem {0}: Purchased {1} , Present {2}*/"Total Gem {0}: Purchased {1} , Present {2}", /*天空石 合計 {0}個（購入：{1}個 プレゼント：{2}個）*/"天空石 合計 {0}個（購入：{1}個 プレゼント：{2}個）"));
			// "Gem" and "Lua" have no prefix, and their capital first letter is part of the enum
			// name. The string lookups match case-sensitively, so "gem" or "lua" log an error and
			// return null. The row keyed "Lua" has "Ruwa" as its English text.
			Rows.Add(new UIStringsRow("Gem", /*Gem*/"Gem", /*宝石*/"宝石"));
			Rows.Add(new UIStringsRow("Lua", /*Ruwa*/"Ruwa", /*ルーア*/"ルーア"));
			Rows.Add(new UIStringsRow("txt_lua_obtained", /*Ruwa Obtained*/"Ruwa Obtained", /*ゲットルーア*/"ゲットルーア"));
			Rows.Add(new UIStringsRow("txt_total_lua", /*Total Ruwa*/"Total Ruwa", /*トータルルーア*/"トータルルーア"));
			Rows.Add(new UIStringsRow("txt_presents_loginbonus", /*Login Bonus*/"Login Bonus", string.Empty));
			Rows.Add(new UIStringsRow("txt_presents_get", /*GET*/"GET", /*受取り*/"受取り"));
			Rows.Add(new UIStringsRow("txt_bonus_text", /*Bonus*/"Bonus", /*おまけ*/"おまけ"));
			// Both columns have block-comment copies of the full text. The two columns are not the
			// same length: the Japanese one has sections the English one lacks, such as stamina,
			// game over and play hints. Screens showing this key must scroll for the longer
			// column.
			Rows.Add(new UIStringsRow("txt_help_text", /*ArchiWorld - Mirai and the Spirits in the Sky -\n\n☆★☆ How to play ☆★☆\n\nLet's clear the stage by operating the hero Mirai-chan.\n\n● stage select\nWhen you tap the picture of the menu screen the center of the area to move to the stage select screen. When you tap the button on the right side of the stage number of the stage select screen you can play the stage.\n\n● equipped with select\nWhen you select a stage, you go to the screen to select weapons, option, the clogs. You can change the equipment to tap each icon. start! Action stage will start when you tap the.\n\n● method of operation\n(Tap the screen)\nMirai-chan will jump.\nContinuously it will continue up to the top more and more when you tap. If you do not tap will go down to the bottom.\n\n(Press and hold the screen)\nYou can slow down the falling speed to press and hold the screen.\n\n(Slash the screen)\nYou can dash when you slash the screen to the horizontal.\nPlease note that you can not dash for a while once you dash.\n\n(attack)\nIt will be automatically fired.\n\n(Hukurock Special)\nYou can the entire attack and tap the Hukurock icon in the lower right.\nHukurock Specials will recover in time.\n\n(Tokuyama kun Special)\nWhen you tap the Tokuyama-kun icon in the lower right Tokuyama kun appeared for us to guard the front. Tokuyama at a certain time-kun will continue to leave.\nTokuyama kun Special will recover in time.\n\n● Stage Clear\nWhen you reach the end of the stage it will be the stage clear.\nAcquired RUWA, the number of enemies defeated, you can get a ☆ and experience value in accordance with the remaining HP. The ☆ in all stage Three and ...\n\n● clearinghouse (weapons and options)\nRUWA obtained can be replaced with a variety of weapons and options. Weapons and options can also be enhanced.\n\n● Shop (sky stone)\nContinue by buying the sky stone, stamina of recovery, ☆ exchange, RUWA exchange, you can boost attack power HP available RUWA.\n\n● collection\nOpening movie and character introduction, you can see the events graphic collection. You can also listen to the music.\n\n● gift\nIs a gift from the management.\n\n● News\nNews from the management.\n\n● Score Attack mode\nHP is how much compete take the score mode until no. Gifts to your ranking too!\n*/"ArchiWorld - Mirai and the Spirits in the Sky -\n\n☆★☆ How to play ☆★☆\n\nLet's clear the stage by operating the hero Mirai-chan.\n\n● stage select\nWhen you tap the picture of the menu screen the center of the area to move to the stage select screen. When you tap the button on the right side of the stage number of the stage select screen you can play the stage.\n\n● equipped with select\nWhen you select a stage, you go to the screen to select weapons, option, the clogs. You can change the equipment to tap each icon. start! Action stage will start when you tap the.\n\n● method of operation\n(Tap the screen)\nMirai-chan will jump.\nContinuously it will continue up to the top more and more when you tap. If you do not tap will go down to the bottom.\n\n(Press and hold the screen)\nYou can slow down the falling speed to press and hold the screen.\n\n(Slash the screen)\nYou can dash when you slash the screen to the horizontal.\nPlease note that you can not dash for a while once you dash.\n\n(attack)\nIt will be automatically fired.\n\n(Hukurock Special)\nYou can the entire attack and tap the Hukurock icon in the lower right.\nHukurock Specials will recover in time.\n\n(Tokuyama kun Special)\nWhen you tap the Tokuyama-kun icon in the lower right Tokuyama kun appeared for us to guard the front. Tokuyama at a certain time-kun will continue to leave.\nTokuyama kun Special will recover in time.\n\n● Stage Clear\nWhen you reach the end of the stage it will be the stage clear.\nAcquired RUWA, the number of enemies defeated, you can get a ☆ and experience value in accordance with the remaining HP. The ☆ in all stage Three and ...\n\n● clearinghouse (weapons and options)\nRUWA obtained can be replaced with a variety of weapons and options. Weapons and options can also be enhanced.\n\n● Shop (sky stone)\nContinue by buying the sky stone, stamina of recovery, ☆ exchange, RUWA exchange, you can boost attack power HP available RUWA.\n\n● collection\nOpening movie and character introduction, you can see the events graphic collection. You can also listen to the music.\n\n● gift\nIs a gift from the management.\n\n● News\nNews from the management.\n\n● Score Attack mode\nHP is how much compete take the score mode until no. Gifts to your ranking too!\n", /*アーカーワールド　～みらいちゃんと天空のルーア～\n\n☆★☆　遊び方　☆★☆\n\n主人公みらいちゃんを操作してステージをクリアしましょう。\n\n●ステージセレクト\nメニュー画面中央のエリアの絵をタップするとステージセレクト画面に移ります。\nステージセレクト画面の右横のステージ番号のボタンをタップしてステージを選んでください。\nステージを選択したら、左の大きいアイコンボタンをタップしてゲームスタートです。\n\n●装備セレクト\nスタートすると、武器、護符、くつを選ぶ画面に移ります。\n各アイコンをタップすると装備を変えることができます。\nスタート！をタップするとアクションステージがスタートします。\n\n●操作方法\n\n（画面をタップ）\nみらいちゃんがジャンプします。\n連続してタップするとどんどん上に上っていきます。\nタップしないと下に落ちていってしまいます。\n\n（画面を長押し）\n画面を押したままにすると落下スピードを遅くすることができます。\n\n（画面をスワイプ）\n画面を横にスワイプするとダッシュすることができます。\n一度ダッシュするとしばらくの間ダッシュできませんので注意してください。\n\n（攻撃）\n自動的に発射されます。\n\n（ふくロックスペシャル）\n右下のふくロックアイコンをタップすると全体攻撃ができます。\nふくロックスペシャルは時間で回復します。\n\n（徳山くんスペシャル）\n右下の徳山くんアイコンをタップすると徳山くんが現れて前方をガードしてくれます。\n一定時間で徳山くんは去っていきます。\n徳山くんスペシャルは時間で回復します。\n\n●ステージクリア\nステージの最後まで到達するとステージクリアとなります。\nクリアすると経験値を入手する事ができて、一定の経験値が貯まるとランクアップします。\nプレイヤーランクが上がるとスタミナの最大値が増えます。\nさらに、残りＨＰ、倒した敵の数、取得したルーアの数、に応じて☆をゲットすることができます。\n全てのステージで☆を３つそろえると・・・\n（入手した☆はステージセレクト画面のステージボタンに表示されています）\n\n●スタミナ\nステージをプレイするとスタミナが減ります。\n各ステージで必要なスタミナの数は、ステージセレクト画面のステージボタンに数字で表示されています。\n（スコアアタックモードを１回プレイするにはスタミナ５が必要です）\n※プレイを途中で中断したり、コンティニューしないでゲームオーバーになった場合は、スタミナが消費されます。\n\n●ゲームオーバー\nみらいちゃんは障害物や敵、地面にぶつかるとダメージを受けてしまいます。\nダメージを受けてＨＰが０になるとそこでプレイ終了です。\nその場合、天空石を使うか、または動画を見て、コンティニューする事ができます。\nコンティニューしない場合はゲームオーバーになります。\n（それまでに取得したルーアや経験値は入手できません）\n\n●プレイのヒント\n障害物や敵は破壊する事より、なるべく避けて進む事を考えましょう。\n５種類のくつはなるべく早く入手して、自分のプレイスタイルに合ったくつを装備するとプレイしやすくなります。\n黄色い球（ルーア）は取らなくてもステージクリアできますが、武器や護符と交換できるので無理せずなるべく集めてクリアしましょう。\n護符は１度の使い切りですが、強力な効果を持っています。\nルーアを集めて護符と交換し、クリアが難しいステージを攻略しましょう。\n余ったルーアで武器をこまめにレベルアップして行くと、後々ステージ攻略が楽になります。\n\n●交換所（武器と護符）\n入手したルーアはさまざまな武器や護符、くつと交換することができます。\n武器は強化してレベルを上げることもできます。\n※武器をレベルアップ、護符を交換するには必要最低プレイヤーランクがあります\n頑張ってプレイヤーランクを上げましょう！\n\n●ショップ（天空石）\n天空石を購入することで、コンティニュー、スタミナの回復、攻撃力ＨＰ入手ルーアのブーストをすることができます。\n\n●コレクション\nキャラクター紹介、集めたイベントグラフィックを見ることができます。音楽を聞くこともできます。\n\n●プレゼント\n入手したプレゼントはこちらで受け取る事ができます。\n\n●ニュース\n運営からのニュースです。\n\n●スコアアタックモード\nＨＰが無くなるまでどれくらいスコアを取れる競うモードです。ランキング上位の皆さんにはプレゼントも！\n（ルーア2倍ブーストを使っても、スコアアタックのスコアは2倍になりません。ご注意ください）\n\n●注意：アプリをアンインストールすると全てのアーカーワールドプレイデータは消去されます。お気をつけください。\n*/"アーカーワールド\u3000～みらいちゃんと天空のルーア～\n\n☆★☆\u3000遊び方\u3000☆★☆\n\n主人公みらいちゃんを操作してステージをクリアしましょう。\n\n●ステージセレクト\nメニュー画面中央のエリアの絵をタップするとステージセレクト画面に移ります。\nステージセレクト画面の右横のステージ番号のボタンをタップしてステージを選んでください。\nステージを選択したら、左の大きいアイコンボタンをタップしてゲームスタートです。\n\n●装備セレクト\nスタートすると、武器、護符、くつを選ぶ画面に移ります。\n各アイコンをタップすると装備を変えることができます。\nスタート！をタップするとアクションステージがスタートします。\n\n●操作方法\n\n（画面をタップ）\nみらいちゃんがジャンプします。\n連続してタップするとどんどん上に上っていきます。\nタップしないと下に落ちていってしまいます。\n\n（画面を長押し）\n画面を押したままにすると落下スピードを遅くすることができます。\n\n（画面をスワイプ）\n画面を横にスワイプするとダッシュすることができます。\n一度ダッシュするとしばらくの間ダッシュできませんので注意してください。\n\n（攻撃）\n自動的に発射されます。\n\n（ふくロックスペシャル）\n右下のふくロックアイコンをタップすると全体攻撃ができます。\nふくロックスペシャルは時間で回復します。\n\n（徳山くんスペシャル）\n右下の徳山くんアイコンをタップすると徳山くんが現れて前方をガードしてくれます。\n一定時間で徳山くんは去っていきます。\n徳山くんスペシャルは時間で回復します。\n\n●ステージクリア\nステージの最後まで到達するとステージクリアとなります。\nクリアすると経験値を入手する事ができて、一定の経験値が貯まるとランクアップします。\nプレイヤーランクが上がるとスタミナの最大値が増えます。\nさらに、残りＨＰ、倒した敵の数、取得したルーアの数、に応じて☆をゲットすることができます。\n全てのステージで☆を３つそろえると・・・\n（入手した☆はステージセレクト画面のステージボタンに表示されています）\n\n●スタミナ\nステージをプレイするとスタミナが減ります。\n各ステージで必要なスタミナの数は、ステージセレクト画面のステージボタンに数字で表示されています。\n（スコアアタックモードを１回プレイするにはスタミナ５が必要です）\n※プレイを途中で中断したり、コンティニューしないでゲームオーバーになった場合は、スタミナが消費されます。\n\n●ゲームオーバー\nみらいちゃんは障害物や敵、地面にぶつかるとダメージを受けてしまいます。\nダメージを受けてＨＰが０になるとそこでプレイ終了です。\nその場合、天空石を使うか、または動画を見て、コンティニューする事ができます。\nコンティニューしない場合はゲームオーバーになります。\n（それまでに取得したルーアや経験値は入手できません）\n\n●プレイのヒント\n障害物や敵は破壊する事より、なるべく避けて進む事を考えましょう。\n５種類のくつはなるべく早く入手して、自分のプレイスタイルに合ったくつを装備するとプレイしやすくなります。\n黄色い球（ルーア）は取らなくてもステージクリアできますが、武器や護符と交換できるので無理せずなるべく集めてクリアしましょう。\n護符は１度の使い切りですが、強力な効果を持っています。\nルーアを集めて護符と交換し、クリアが難しいステージを攻略しましょう。\n余ったルーアで武器をこまめにレベルアップして行くと、後々ステージ攻略が楽になります。\n\n●交換所（武器と護符）\n入手したルーアはさまざまな武器や護符、くつと交換することができます。\n武器は強化してレベルを上げることもできます。\n※武器をレベルアップ、護符を交換するには必要最低プレイヤーランクがあります\n頑張ってプレイヤーランクを上げましょう！\n\n●ショップ（天空石）\n天空石を購入することで、コンティニュー、スタミナの回復、攻撃力ＨＰ入手ルーアのブーストをすることができます。\n\n●コレクション\nキャラクター紹介、集めたイベントグラフィックを見ることができます。音楽を聞くこともできます。\n\n●プレゼント\n入手したプレゼントはこちらで受け取る事ができます。\n\n●ニュース\n運営からのニュースです。\n\n●スコアアタックモード\nＨＰが無くなるまでどれくらいスコアを取れる競うモードです。ランキング上位の皆さんにはプレゼントも！\n（ルーア2倍ブーストを使っても、スコアアタックのスコアは2倍になりません。ご注意ください）\n\n●注意：アプリをアンインストールすると全てのアーカーワールドプレイデータは消去されます。お気をつけください。\n"));
			// No block-comment copies. Both columns hold Japanese text: the first breaks lines
			// with "\n" and the second with "\r\n", with otherwise matching content.
			Rows.Add(new UIStringsRow("txt_agreement_text", "辰巳出版株式会社（以下「当社」)は、当社が提供する「アーカーワールド」アプリ（以下「本アプリ」)と、当社が利用者に提供するサービス（以下「本サービス」)の利用について、以下のとおり本規約を定めます。\n\n１)当社は、利用者が本アプリの利用をもって利用者が本規約に同意したものとみなし、本サービスの利用にあたり、本規約を遵守するものとします。\n\n２)当社は、利用者への事前の許諾なく本規約の内容を追加または変更できるものとし、本アプリの利用時には常に最新の規約が適用されるものとします。\n\n３)本アプリのダウンロードにはネットワーク環境への接続が必要になります。通信料金は利用者のご負担となりますのでご了承ください。また本アプリを利用 の際に利用者の通信環境、ご利用の端末等によりダウンロード時間等に差異が生じる場合がございます。ご確認のうえご利用下さい。\n\n４)本アプリに関わる著作権、商標権その他の一切の知的財産権は、当社もしくは当社から許諾を受けた第三者に帰属します。また、コンテンツに関わる著作 権、商標権その他の一切の知的財産権は、当社または正当な権利を有する権利者に帰属します。当社は、利用者がこれらの著作物を当社に無断で転載・複写・蓄 積・転送等することを禁止します。\n\n５)利用者は本サービスにかかる料金を当社が定めた方法によって、以下の決済手段で金額を支払うものとします。\n①Apple,Inc.およびiTunes株式会社の定めるiTunes StoreまたはApp Storeの決済手段。\n②Google,Inc.の定めるGoogle Playの決済手段。\n③その他当社の定める決済手段。\n\n６)当社は、商品の性質上、いかなる理由があっても既に支払われた商品代金は一切返還いたしません。\n\n７)当社は、利用者に事前に通知のうえ、本サービスを廃止することができるものとします。\n\n８)当社は、利用者に事前の通知をすることなく、本サービス内容の一部または全部を変更することがあり、また、運用上あるいは技術上の理由から、一時的に本サービスの提供を中断し、または利用の制限をすることがあります。\n\n９)当社は、利用規約の遵守に反したと当社が判断した利用者に対して、本サービスを停止する場合があります。\n\n10)利用者は、本サービスの利用にあたり、以下に該当する行為およびその恐れのある行為を行なってはなりません。\n\n①本アプリ内で利用しうる情報の改ざん\n②当社および第三者の著作権を侵害、または侵害する恐れのある行為\n③有害なコンピュータープログラム等の送信および書き込み\n④当社もしくは第三者を誹謗中傷、または名誉を傷つける行為\n⑤プライバシーを侵害、または侵害する恐れのある行為\n⑥公序良俗に反する行為、またはわいせつな文書や図画を他人に公開する行為\n⑦営利を目的とした行為\n⑧宗教活動および政治的勧誘に該当する行為\n⑨本アプリの運用・利用を妨げる行為\n⑩その他、法令に違反する行為、または違反する恐れのある行為\n\n11)当社は、本サービス内容の充実や機能拡充、情報の正確性、迅速な更新に努めていますが、本サービスおよび情報・データの内容、保存等についていかなる保証も行なうものではありません。\n\n12)利用者が本サービスの利用にあたり損害を被ることがあっても、当社は一切責任を負いません。\n\n13)利用者は、当社に対するいかなる権利または義務を、第三者に譲渡・引受させることはできません。\n\n14)本アプリおよび本サービスに関し、利用者と当社との間で紛争が生じた場合の準拠法はこれを日本法とし、専属合意管轄裁判所は訴額に応じて東京簡易裁判所あるいは東京地方裁判所とします。", "辰巳出版株式会社（以下「当社」)は、当社が提供する「アーカーワールド」アプリ（以下「本アプリ」)と、当社が利用者に提供するサービス（以下「本サービス」)の利用について、以下のとおり本規約を定めます。\r\n\r\n１)当社は、利用者が本アプリの利用をもって利用者が本規約に同意したものとみなし、本サービスの利用にあたり、本規約を遵守するものとします。\r\n\r\n２)当社は、利用者への事前の許諾なく本規約の内容を追加または変更できるものとし、本アプリの利用時には常に最新の規約が適用されるものとします。\r\n\r\n３)本アプリのダウンロードにはネットワーク環境への接続が必要になります。通信料金は利用者のご負担となりますのでご了承ください。また本アプリを利用 の際に利用者の通信環境、ご利用の端末等によりダウンロード時間等に差異が生じる場合がございます。ご確認のうえご利用下さい。\r\n\r\n４)本アプリに関わる著作権、商標権その他の一切の知的財産権は、当社もしくは当社から許諾を受けた第三者に帰属します。また、コンテンツに関わる著作 権、商標権その他の一切の知的財産権は、当社または正当な権利を有する権利者に帰属します。当社は、利用者がこれらの著作物を当社に無断で転載・複写・蓄 積・転送等することを禁止します。\r\n\r\n５)利用者は本サービスにかかる料金を当社が定めた方法によって、以下の決済手段で金額を支払うものとします。\r\n①Apple,Inc.およびiTunes株式会社の定めるiTunes StoreまたはApp Storeの決済手段。\r\n②Google,Inc.の定めるGoogle Playの決済手段。\r\n③その他当社の定める決済手段。\r\n\r\n６)当社は、商品の性質上、いかなる理由があっても既に支払われた商品代金は一切返還いたしません。\r\n\r\n７)当社は、利用者に事前に通知のうえ、本サービスを廃止することができるものとします。\r\n\r\n８)当社は、利用者に事前の通知をすることなく、本サービス内容の一部または全部を変更することがあり、また、運用上あるいは技術上の理由から、一時的に本サービスの提供を中断し、または利用の制限をすることがあります。\r\n\r\n９)当社は、利用規約の遵守に反したと当社が判断した利用者に対して、本サービスを停止する場合があります。\r\n\r\n10)利用者は、本サービスの利用にあたり、以下に該当する行為およびその恐れのある行為を行なってはなりません。\r\n\r\n①本アプリ内で利用しうる情報の改ざん\r\n②当社および第三者の著作権を侵害、または侵害する恐れのある行為\r\n③有害なコンピュータープログラム等の送信および書き込み\r\n④当社もしくは第三者を誹謗中傷、または名誉を傷つける行為\r\n⑤プライバシーを侵害、または侵害する恐れのある行為\r\n⑥公序良俗に反する行為、またはわいせつな文書や図画を他人に公開する行為\r\n⑦営利を目的とした行為\r\n⑧宗教活動および政治的勧誘に該当する行為\r\n⑨本アプリの運用・利用を妨げる行為\r\n⑩その他、法令に違反する行為、または違反する恐れのある行為\r\n\r\n11)当社は、本サービス内容の充実や機能拡充、情報の正確性、迅速な更新に努めていますが、本サービスおよび情報・データの内容、保存等についていかなる保証も行なうものではありません。\r\n\r\n12)利用者が本サービスの利用にあたり損害を被ることがあっても、当社は一切責任を負いません。\r\n\r\n13)利用者は、当社に対するいかなる権利または義務を、第三者に譲渡・引受させることはできません。\r\n\r\n14)本アプリおよび本サービスに関し、利用者と当社との間で紛争が生じた場合の準拠法はこれを日本法とし、専属合意管轄裁判所は訴額に応じて東京簡易裁判所あるいは東京地方裁判所とします。"));
			// Both columns are the same Japanese text with "\r\n" breaks, so either column returns
			// the same value.
			Rows.Add(new UIStringsRow("txt_transaction_text", "■「特定商取引に関する法律」及び「資金決済に関する法律」に基づく表示■\r\n\r\n1.販売価格（役務の対価）\r\n\r\nアプリ内の購入画面をご覧ください。\r\n\r\n2.対価の支払時期・方法\r\n\r\nお客様が選択した支払方法に関する、プラットフォーム事業者、クレジットカード会社等の規約に基づく。\r\n\r\n3.商品の引渡時期（役務の提供時期）\r\n\r\n天空石：天空石購入後直ちに。\r\n\r\n4.返金の特約\r\n\r\n本サービスの特性上、法令において特に義務付けられる場合を除き、返金は致しません。一旦行っていただいた天空石購入、及び天空石を使った個別有料サービス購入の撤回・解除はできませんので、予めご了承ください。\r\n\r\n5.事業者の名称、住所、代表者名、電話番号、メールアドレス、苦情・相談に応じる連絡先\r\n\r\n名称：辰巳出版株式会社\r\n住所：〒000-0000東京都架空区架空1丁目1番1号\u3000サンプルビル\r\n代表者：野口 一郎\r\n電話：03-0000-0000\r\nメールアドレス: support@game-support.example\r\n\r\n6.販売価格（役務の対価）以外にお客様にご負担いただく金銭\r\n\r\n本サービスに関するサイトの閲覧、コンテンツのダウンロード及びアプリケーション動作時における通信に必要な通信料。\r\n\r\n7.サービス内容に瑕疵がある場合の責任\r\n\r\n弊社は、本サービスについて、その完全性、正確性、有用性等に関するいかなる保証もいたしません。また、弊社が責任を負う場合でも、責任の範囲は、お客様に生じた現実且つ直接の損害の範囲に限り、弊社の予見の有無にかかわらず、特別の事情から生じた損害、逸失利益、間接損害、その他の損害について弊社は一切の責任を負わないものとします。 但し弊社の故意又は重大な過失による場合にはこの限りではありません。\r\n\r\n8.前払式支払手段の支払い可能金額等\r\n\r\n天空石を保有できる上限の定めはありません。但し「アーカーワールド」利用規約第５条第１項に基づき上限を設定する場合があり、その場合にはその上限が適用されます。\r\n\r\n9.前払式支払手段の有効期間・有効期限\r\n\r\n有効期間・有効期限の定めはありません。 但し「アーカーワールド」利用規約第５条第５項に該当する場合には失効します。\r\n\r\n10.前払式支払手段を使用する事ができる範囲\r\n\r\n本サービス「アーカーワールド」内においてのみ使用することができます。\r\n\r\n11.本サービス及び前払式支払手段を利用可能な動作環境\r\n\r\nプラットフォーム：iOS / Android\r\n対応端末につきましては、以下をご参照ください。\r\niOS：https://itunes.apple.com/jp/app/idAPP_STORE_ID\r\nAndroid：https://play.google.com/store/apps/details?id=PLAY_STORE_PACKAGE_ID\r\n\r\n12.前払式支払手段の利用上の必要な注意\r\n\r\n注意事項はございません。\r\n\r\n13.前払式支払手段の未使用残高を知ることが出来る方法\r\n\r\n「アーカーワールド」のサービス内において、天空石の表示（「所持天空石」記載欄）によりご確認いただけます。\r\n\r\n14.前払式支払手段の利用に関する約款\r\n\r\n本サービスに関する前払式支払手段には、「アーカーワールド」利用規約が適用されます。\r\n\r\n以上", "■「特定商取引に関する法律」及び「資金決済に関する法律」に基づく表示■\r\n\r\n1.販売価格（役務の対価）\r\n\r\nアプリ内の購入画面をご覧ください。\r\n\r\n2.対価の支払時期・方法\r\n\r\nお客様が選択した支払方法に関する、プラットフォーム事業者、クレジットカード会社等の規約に基づく。\r\n\r\n3.商品の引渡時期（役務の提供時期）\r\n\r\n天空石：天空石購入後直ちに。\r\n\r\n4.返金の特約\r\n\r\n本サービスの特性上、法令において特に義務付けられる場合を除き、返金は致しません。一旦行っていただいた天空石購入、及び天空石を使った個別有料サービス購入の撤回・解除はできませんので、予めご了承ください。\r\n\r\n5.事業者の名称、住所、代表者名、電話番号、メールアドレス、苦情・相談に応じる連絡先\r\n\r\n名称：辰巳出版株式会社\r\n住所：〒000-0000東京都架空区架空1丁目1番1号\u3000サンプルビル\r\n代表者：野口 一郎\r\n電話：03-0000-0000\r\nメールアドレス: support@game-support.example\r\n\r\n6.販売価格（役務の対価）以外にお客様にご負担いただく金銭\r\n\r\n本サービスに関するサイトの閲覧、コンテンツのダウンロード及びアプリケーション動作時における通信に必要な通信料。\r\n\r\n7.サービス内容に瑕疵がある場合の責任\r\n\r\n弊社は、本サービスについて、その完全性、正確性、有用性等に関するいかなる保証もいたしません。また、弊社が責任を負う場合でも、責任の範囲は、お客様に生じた現実且つ直接の損害の範囲に限り、弊社の予見の有無にかかわらず、特別の事情から生じた損害、逸失利益、間接損害、その他の損害について弊社は一切の責任を負わないものとします。 但し弊社の故意又は重大な過失による場合にはこの限りではありません。\r\n\r\n8.前払式支払手段の支払い可能金額等\r\n\r\n天空石を保有できる上限の定めはありません。但し「アーカーワールド」利用規約第５条第１項に基づき上限を設定する場合があり、その場合にはその上限が適用されます。\r\n\r\n9.前払式支払手段の有効期間・有効期限\r\n\r\n有効期間・有効期限の定めはありません。 但し「アーカーワールド」利用規約第５条第５項に該当する場合には失効します。\r\n\r\n10.前払式支払手段を使用する事ができる範囲\r\n\r\n本サービス「アーカーワールド」内においてのみ使用することができます。\r\n\r\n11.本サービス及び前払式支払手段を利用可能な動作環境\r\n\r\nプラットフォーム：iOS / Android\r\n対応端末につきましては、以下をご参照ください。\r\niOS：https://itunes.apple.com/jp/app/idAPP_STORE_ID\r\nAndroid：https://play.google.com/store/apps/details?id=PLAY_STORE_PACKAGE_ID\r\n\r\n12.前払式支払手段の利用上の必要な注意\r\n\r\n注意事項はございません。\r\n\r\n13.前払式支払手段の未使用残高を知ることが出来る方法\r\n\r\n「アーカーワールド」のサービス内において、天空石の表示（「所持天空石」記載欄）によりご確認いただけます。\r\n\r\n14.前払式支払手段の利用に関する約款\r\n\r\n本サービスに関する前払式支払手段には、「アーカーワールド」利用規約が適用されます。\r\n\r\n以上"));
			Rows.Add(new UIStringsRow("txt_ac_cancel", /*Cancel*/"Cancel", /*やめる*/"やめる"));
			Rows.Add(new UIStringsRow("txt_ac_ok", /*Watch Video*/"Watch Video", /*動画を見る*/"動画を見る"));
			Rows.Add(new UIStringsRow("txt_ac_pickup", /*Please pick up gifts from the gift box.*/"Please pick up gifts from the gift box.", /*※プレゼントはプレゼントボックスからお受け取りください。*/"※プレゼントはプレゼントボックスからお受け取りください。"));
			Rows.Add(new UIStringsRow("txt_ac_sound", /*Please be aware sound will play with the video.*/"Please be aware sound will play with the video.", /*※動画を再生すると音声が流れますのでご注意ください。*/"※動画を再生すると音声が流れますのでご注意ください。"));
			Rows.Add(new UIStringsRow("txt_ac_times", /*You can watch the video*/"You can watch the video", /*後*/"後"));
			Rows.Add(new UIStringsRow("txt_ac_getpresent", /*Watch a video and get a present!*/"Watch a video and get a present!", /*動画を見てプレゼントをゲットしよう！*/"動画を見てプレゼントをゲットしよう！"));
			Rows.Add(new UIStringsRow("txt_ac_x", /*times.*/"times.", /*回動画が見られるよ*/"回動画が見られるよ"));
			Rows.Add(new UIStringsRow("alert_purchase", /*Purchase*/"Purchase", /*購入する*/"購入する"));
			Rows.Add(new UIStringsRow("alert_replace", /*Replace*/"Replace", /*交換する*/"交換する"));
			Rows.Add(new UIStringsRow("alert_single_fail_xfer_data", /*transfer data fail*/"transfer data fail", /*確認\r\n\r\n通信に失敗しました。\r\n\r\nトップ画面に戻ってリトライします。\r\n\r\n※　注意　※\r\n\r\nデータが消える可能性がありますので\r\n\r\n電波の良いところでお試しください。*/"確認\r\n\r\n通信に失敗しました。\r\n\r\nトップ画面に戻ってリトライします。\r\n\r\n※\u3000注意\u3000※\r\n\r\nデータが消える可能性がありますので\r\n\r\n電波の良いところでお試しください。"));
		}
		
		/// <summary>
		/// The first read triggers NestedUIStrings' initializer, which runs the private constructor
		/// and builds every row at once. Every later read returns that same object. The private
		/// constructor means no other instance can exist.
		/// </summary>
		public static UIStrings Instance {
			get {
				return NestedUIStrings.instance;
			}
		}
		
		/// <summary>
		/// Resolves a key name through Enum.Parse, then indexes Rows by the resulting ordinal.
		/// Enum.Parse trims surrounding whitespace, so " txt_ok " resolves like "txt_ok". It
		/// matches names case-sensitively and also accepts a numeric string: "5" needs no matching
		/// name and returns Rows[5], the alert_a_fail_data row. Every failure that derives from
		/// ArgumentException is caught below. Callers must check for null, which is returned on
		/// every failure. This includes unknown names, empty or whitespace input, null input
		/// (ArgumentNullException) and a numeric string past the last row
		/// (ArgumentOutOfRangeException from the list indexer). A numeric string beyond the int
		/// range throws OverflowException, which does not derive from ArgumentException and so
		/// leaves this method.
		/// </summary>
		public IGoogle2uRow GetGenRow( string in_RowString){
			IGoogle2uRow rtn = null;
			try{
				// Enum.Parse uses reflection on every call. Code that looks up the same row
				// repeatedly is cheaper going through the rowIds overload, which only indexes the
				// list.
				rtn = (IGoogle2uRow)Rows[((int)System.Enum.Parse(typeof(UIStrings.rowIds), in_RowString))];
			}
			catch(System.ArgumentException){
				// For null input, concatenation treats null as empty, so the message starts with "
				// is not a member". For a numeric string past the end, the message still says "not
				// a member", even though the failure came from the index.
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			// null on every failure path, the row otherwise.
			return rtn;
		}
		/// <summary>
		/// Indexes Rows directly by the enum ordinal, with no parsing. For any declared rowIds
		/// member the index is always in range, because the constructor adds exactly one row per
		/// member in declaration order.
		/// </summary>
		public IGoogle2uRow GetGenRow(UIStrings.rowIds in_RowID){
			IGoogle2uRow rtn = null;
			try
			{
				rtn = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException e)
			{
				// Concatenating an enum value writes its member name, or the number when the value
				// has no name.
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return rtn;
		}
		
		
		/// <summary>
		/// Same lookup as the rowIds GetGenRow, but typed as UIStringsRow. Callers using this one
		/// need no cast.
		/// </summary>
		public UIStringsRow GetRow(UIStrings.rowIds in_RowID){
			UIStringsRow rtn = null;
			try
			{
				rtn = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return rtn;
		}
		
		/// <summary>
		/// Same parsing and failure handling as the string GetGenRow. Names are case-sensitive,
		/// whitespace is trimmed, and numeric strings index directly. Every caught failure logs and
		/// returns null.
		/// </summary>
		public UIStringsRow GetRow( string in_RowString){
			UIStringsRow rtn = null;
			try{
				rtn = (UIStringsRow)Rows[((int)System.Enum.Parse(typeof(UIStrings.rowIds), in_RowString))];
			}
			catch(System.ArgumentException){
				// Any failure derived from ArgumentException, including one from the list index,
				// reaches this line with the same "not a member" wording.
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return rtn;
		}
	}
}
