/*
 * Runs the shop without an engine. The constructor stocks the store and builds each screen through
 * Add. Main reads commands from standard input (show, hide, buy with an id, wait with seconds for
 * the tweens). After each line it prints the shop's state, the Text and GameObject fields of the
 * shop and craft screen, and both pointers' x.
 */
using System;
using System.Reflection;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds the scene and reads taps and frames.
/// </summary>
public class ShopScene {

	public MainActivity main;
	public CraftGUI craft;
	public InAppShopGUI shop;
	public HandAnimation hoe, wish;

	public ShopScene () {
		string[] products = { "sword_recipe", "builder_pack", "crystal_treasure", "coins_treasure", "miner_pack", "periapt" };
		for (int i = 0; i < 6; i++) {
			// Prices follow the index, so builder_pack at index 1 costs $1.99.
			MarketItem mi = new MarketItem { MarketPriceAndCurrency = "$" + i + ".99" };
			StoreInfo.Items[products[i]] = new PurchasableVirtualItem { ItemId = products[i], PurchaseType = new PurchaseWithMarket { MarketItem = mi } };
		}
		// The store is stocked and marked ready before any object below is switched on.
		SoomlaStore.Initialized = true;
		// Added first so MainActivity.getInstance already returns it when the later objects wake.
		main = Add<MainActivity> (m => { });
		Add<SoundManagerActivity> (s => {
			s.click_clip = new AudioClip ();
			s.gameObject.AddComponent<AudioSource> ();
		});
		// craft has to exist before shop, because the shop's wiring hands it over.
		craft = Add<CraftGUI> (c => { });
		shop = Add<InAppShopGUI> (s => {
			s.inAppsPanel = s.GetComponent<RectTransform> ();
			s.Craft_GUI = craft;
		});
		hoe = Add<HandAnimation> (h => h.key = "Hoe");
		wish = Add<HandAnimation> (h => h.key = "Wish 1");
	}

	private static T Add<T> (Action<T> wire) where T : MonoBehaviour, new () {
		GameObject go = new GameObject ();
		// The object stays off until wire has run, so Awake, OnEnable and Start see the wired
		// fields.
		go.SetActive (false);
		go.AddComponent<RectTransform> ();
		T script = go.AddComponent<T> ();
		// Every public Text or GameObject field gets a fresh object, so these references are not
		// null when the script wakes.
		foreach (FieldInfo field in typeof (T).GetFields ()) {
			if (field.FieldType == typeof (Text)) {
				field.SetValue (script, new Text ());
			} else if (field.FieldType == typeof (GameObject)) {
				field.SetValue (script, new GameObject ());
			}
		}
		wire (script);
		go.SetActive (true);
		return script;
	}

	static void Main () {
		ShopScene scene = new ShopScene ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// A command and its argument are split on single spaces; an unknown command changes
			// nothing but still prints the screen.
			string[] words = line.Split (' ');
			if (words[0] == "show") {
				scene.shop.show ();
			} else if (words[0] == "hide") {
				scene.shop.hide ();
			} else if (words[0] == "buy") {
				scene.shop.buyItem (words[1]);
			} else if (words[0] == "wait") {
				LeanTween.update (float.Parse (words[1]));
			}
			string screen = "shop on: " + scene.shop.gameObject.activeSelf + ", width: " + scene.shop.inAppsPanel.sizeDelta.x + "\n";
			foreach (MonoBehaviour script in new MonoBehaviour[] { scene.shop, scene.craft }) {
				foreach (FieldInfo field in script.GetType ().GetFields ()) {
					object value = field.GetValue (script);
					if (value is Text) {
						screen += field.Name + ": " + ((Text)value).text + "\n";
					} else if (value is GameObject) {
						screen += field.Name + " on: " + ((GameObject)value).activeSelf + "\n";
					}
				}
			}
			Console.WriteLine (screen + "Hoe x: " + scene.hoe.GetComponent<RectTransform> ().anchoredPosition.x
				+ ", Wish 1 x: " + scene.wish.GetComponent<RectTransform> ().anchoredPosition.x);
		}
	}
}
