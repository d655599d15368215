/*
 * Wires the shop and in-app purchase panels. ShopItems and ShopItem build one active button per
 * item under a category group, set each ShopItemUI's category and name by field name, and open its
 * dialog on click. The jump engines get their own group, and four of its items are also stored in
 * the shop's fields. The purchase panel gets a row prefab whose RowName renames each row after its
 * product at Start.
 */
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static partial void WireShop(SceneLoader s, GameGui gui, GameObject game)
		{
			ShopUIState shop = (ShopUIState)gui.GetPanel("ShopUIState");
			// Each call makes a category child, such as weapons, holding one item per name.
			ShopItems(shop.gameObject, "weapons", "normal", "double", "short", "wide", "lazer");
			ShopItems(shop.gameObject, "options", "magnet", "missile", "energy", "shield", "rotating", "health");
			ShopItems(shop.gameObject, "specials", "tokuyama", "fukuroku");
			// The engine catalogue: the four engines ShopUIState lays out (the normal one is every player's from the start).
			GameObject engines = SceneLoader.Child(shop.gameObject, "JumpEngineObj", true);
			// The group object itself is also stored in the shop's JumpEngineObj field.
			SceneLoader.Set(shop, "JumpEngineObj", engines);
			// Engine items sit under JumpEngineObj but carry the category jumps.
			SceneLoader.Set(shop, "JumpEngineMinimum", ShopItem(engines, "jumps", "minimum"));
			SceneLoader.Set(shop, "JumpEnginePower", ShopItem(engines, "jumps", "power"));
			SceneLoader.Set(shop, "JumpEngineHiPower", ShopItem(engines, "jumps", "hipower"));
			SceneLoader.Set(shop, "JumpEngineUltraPower", ShopItem(engines, "jumps", "ultrapower"));
			SceneLoader.Button(shop.gameObject, "Back", shop.PopSelf);
			SceneLoader.Button(shop.gameObject, "Gems", shop.PushIPAUIState);

			IAPUIState iap = (IAPUIState)gui.GetPanel("IAPUIState");
			// The row prefab is tagged StageUI, like the stage rows, and its UIButton click calls
			// BuyIPAItem.
			GameObject row = Engine.NewPrefab("IPAItemUI");
			row.tag = "StageUI";
			IPAItemUI item = row.AddComponent<IPAItemUI>();
			EventDelegate.Add(row.AddComponent<UIButton>().onClick, item.BuyIPAItem);
			row.AddComponent<RowName>();
			SceneLoader.Fill(item, row.transform, 0);
			SceneLoader.Set(iap, "itemPrefab", item);
			SceneLoader.Button(iap.gameObject, "Back", iap.PopSelf);
			SceneLoader.Button(iap.gameObject, "Terms", iap.PushTermUIState);
			SceneLoader.Button(iap.gameObject, "Law", iap.PushLaw);
		}

		static void ShopItems(GameObject panel, string category, params string[] names)
		{
			GameObject group = SceneLoader.Child(panel, category, true);
			foreach (string name in names)
				ShopItem(group, category, name);
		}

		/// <summary>
		/// Returns the item object so the engine items can be stored in the shop's fields.
		/// </summary>
		static GameObject ShopItem(GameObject parent, string category, string name)
		{
			GameObject go = SceneLoader.Child(parent, name, true, typeof(UIButton), typeof(ShopItemUI));
			ShopItemUI item = go.GetComponent<ShopItemUI>();
			SceneLoader.Set(item, "category", category);
			SceneLoader.Set(item, "name", name);
			EventDelegate.Add(go.GetComponent<UIButton>().onClick, item.ShowDialog);
			return go;
		}

		/// <summary>
		/// Names each IAP row after its product, so that host commands can tell the rows apart.
		/// </summary>
		class RowName : MonoBehaviour
		{
			void Start()
			{
				// Runs at Start, not Awake, so iapItem must be set before the row's first frame.
				name = GetComponent<IPAItemUI>().iapItem.short_code;
			}
		}
	}
}
