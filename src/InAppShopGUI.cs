/*
 * Runs the in-app shop panel: it fills localized labels and Soomla market prices, starts purchases
 * and grants rewards once they complete. show() narrows the panel by 200 for each tile it hides.
 * buyItem raises a waiting panel and asks the store to buy. The purchase event, subscribed while
 * this component is enabled, picks a grant method by item id, refreshes the craft inventory and
 * closes the shop. A cancelled purchase only closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppShopGUI : Gui {

	public GameObject sword_item, coin_treasure_item, periapt_item, waiting_panel;
	public RectTransform inAppsPanel;
	public Text inapp1_text, inapp2_text, inapp3_text, inapp4_text, inapp5_text, inapp6_text, inapp6_descrip_text,
				title_text, price_text1, price_text2, price_text3, price_text4, price_text5, price_text6, waiting_text;
	public CraftGUI Craft_GUI;

	public void show()
	{
		SoundManagerActivity.getInstance ().PlaySound (SoundManagerActivity.click, 0f, false, 1f);
		base.show ();
        Analytics.GetInstance().SendScreen("Monetization screen");
		updateTexts ();
		// Starts at full width, and each tile hidden below subtracts 200: with the sword and a
		// periapt owned, the width ends at 800.
		inAppsPanel.sizeDelta = new Vector2 (1200f, 445f);
		if (AppPlayerPrefs.getValue ("Sword_enabled", AppPlayerPrefs.PARAM_TYPE.INT) == "1") 
		{
			sword_item.SetActive (false);
			inAppsPanel.sizeDelta = new Vector2 (inAppsPanel.sizeDelta.x - 200f, 445f);
		}
		if (MainActivity.getInstance ().getNumObject ("Periapt") > 0) {
			periapt_item.SetActive (false);
			inAppsPanel.sizeDelta = new Vector2 (inAppsPanel.sizeDelta.x - 200f, 445f);
		}
		waiting_panel.SetActive (false);
		// Prices are filled only when the store is initialized; otherwise the price texts keep
		// whatever they already showed.
		if (Soomla.Store.SoomlaStore.Initialized) {
			// The billing service is started here and stopped in hide(), so it runs only while the
			// shop is open.
			Soomla.Store.SoomlaStore.StartIabServiceInBg ();
			Soomla.Store.PurchasableVirtualItem pvi = Soomla.Store.StoreInfo.GetPurchasableItemWithProductId("sword_recipe");
			Soomla.Store.MarketItem mi = ((Soomla.Store.PurchaseWithMarket)pvi.PurchaseType).MarketItem;
			price_text1.text = mi.MarketPriceAndCurrency;
			pvi = Soomla.Store.StoreInfo.GetPurchasableItemWithProductId("builder_pack");
			mi = ((Soomla.Store.PurchaseWithMarket)pvi.PurchaseType).MarketItem;
			price_text2.text = mi.MarketPriceAndCurrency;
			pvi = Soomla.Store.StoreInfo.GetPurchasableItemWithProductId("crystal_treasure");
			mi = ((Soomla.Store.PurchaseWithMarket)pvi.PurchaseType).MarketItem;
			price_text3.text = mi.MarketPriceAndCurrency;
			pvi = Soomla.Store.StoreInfo.GetPurchasableItemWithProductId("miner_pack");
			mi = ((Soomla.Store.PurchaseWithMarket)pvi.PurchaseType).MarketItem;
			price_text5.text = mi.MarketPriceAndCurrency;
			pvi = Soomla.Store.StoreInfo.GetPurchasableItemWithProductId("periapt");
			mi = ((Soomla.Store.PurchaseWithMarket)pvi.PurchaseType).MarketItem;
			price_text6.text = mi.MarketPriceAndCurrency;
			try
			{
				// Only this lookup is wrapped: if coins_treasure cannot be resolved to a market
				// item, its tile is hidden and the panel narrows instead of show() throwing.
				pvi = Soomla.Store.StoreInfo.GetPurchasableItemWithProductId("coins_treasure");
				mi = ((Soomla.Store.PurchaseWithMarket)pvi.PurchaseType).MarketItem;
				price_text4.text = mi.MarketPriceAndCurrency;
			}
			catch(System.Exception)
			{
				coin_treasure_item.SetActive (false);
				inAppsPanel.sizeDelta = new Vector2 (inAppsPanel.sizeDelta.x - 200f, 445f);
			}
		}
	}

	public void hide()
	{
		SoundManagerActivity.getInstance ().PlaySound (SoundManagerActivity.click, 0f, false, 1f);
		if (Soomla.Store.SoomlaStore.Initialized) {
			Soomla.Store.SoomlaStore.StopIabServiceInBg ();
		}
		base.hide ();
	}

	void OnEnable() {
		// Handlers are added on enable and removed on disable, so the same component never
		// subscribes twice.
		Soomla.Store.StoreEvents.OnItemPurchased += onMarketPurchase;
		Soomla.Store.StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
	}
		

	void OnDisable() {
		Soomla.Store.StoreEvents.OnItemPurchased -=	onMarketPurchase;
		Soomla.Store.StoreEvents.OnMarketPurchaseCancelled -=	onMarketPurchaseCancelled;
	}

	void Awake()
	{
		// Uses the base hide directly, which skips this class's click sound and billing-service
		// stop at startup.
		base.hide ();
	}

	public void updateTexts () {
		title_text.text = Language.Get ("shop", "General").ToUpper ();
		inapp1_text.text = Language.Get ("sword_recipe", "General").ToUpper ();
		inapp2_text.text = Language.Get ("builder_pack", "General").ToUpper ();
		inapp3_text.text = Language.Get ("crystal_treasure", "General").ToUpper ();
		inapp4_text.text = Language.Get ("coins_treasure", "General").ToUpper ();
		inapp5_text.text = Language.Get ("miner_pack", "General").ToUpper ();
		inapp6_text.text = Language.Get ("Periapt", "Products").ToUpper ();
		inapp6_descrip_text.text = Language.Get ("Periapt_descrip", "Products");
	}

	void buySword () {
		// Saving the flag makes every later show() hide the sword tile.
		AppPlayerPrefs.recordValue ("Sword_enabled", "1", AppPlayerPrefs.PARAM_TYPE.INT);
		MainActivity.getInstance ().enableCraftRecipe ("Sword");
		// Reloads only when page 1 is the open craft page, so that view shows the newly enabled
		// recipe.
		if (Craft_GUI.current_page == 1) {
			Craft_GUI.loadPage (1);
		}
	}

	void buyPeriapt () {
		// The count is set to 1 rather than added to, so a repeat purchase still leaves one;
		// show() hides the tile while the count is above zero.
		MainActivity.getInstance ().setNumObject ("Periapt", 1);
		Params.reduceTimes ();
	}

	void buyBuilderPack () {
		MainActivity.getInstance ().addNumObject ("Wood", 100, true);
		MainActivity.getInstance ().addNumObject ("Stone", 100, true);
		MainActivity.getInstance ().addNumObject ("Metal", 30, true);
	}

	void buyMinerPack () {
		MainActivity.getInstance ().addNumObject ("Gold", 2, true);
		MainActivity.getInstance ().addNumObject ("Silver", 10, true);
		MainActivity.getInstance ().addNumObject ("Metal", 50, true);
	}

	void buyCrystalTreasure () {
		MainActivity.getInstance ().addNumObject ("Crystal", 100, true);
	}

	void buyCoinTreasure () {
		MainActivity.getInstance ().addNumObject ("Coin", 500, true);
	}

	public void onMarketPurchaseCancelled (Soomla.Store.PurchasableVirtualItem pvi) {
		hide ();
	}

	/// <summary>
	/// An unmatched item id grants nothing, but it still refreshes the inventory and closes the
	/// shop.
	/// </summary>
	public void onMarketPurchase (Soomla.Store.PurchasableVirtualItem pvi, string payload) {
        Analytics.GetInstance().SendEvent("Buy", pvi.ItemId);
		if (pvi.ItemId == "sword_recipe") {
			buySword ();
		}
		else if (pvi.ItemId == "periapt") {
			buyPeriapt ();
		}
		else if (pvi.ItemId == "builder_pack") {
			buyBuilderPack ();
		}
		else if (pvi.ItemId == "crystal_treasure") {
			buyCrystalTreasure ();
		}
		else if (pvi.ItemId == "coins_treasure") {
			buyCoinTreasure ();
		}
		else if (pvi.ItemId == "miner_pack") {
			buyMinerPack ();
		}
		Craft_GUI.UpdateInventory ();
		hide ();
	}

	public void buyItem (string item_for_buy) {
		SoundManagerActivity.getInstance ().PlaySound (SoundManagerActivity.click, 0f, false, 1f);
		// The waiting panel stays up until a purchase or cancel event closes the shop; the next
		// show() clears it.
		showWaitingPanel ();
        Analytics.GetInstance().SendEvent("Try Buy", item_for_buy);
		Soomla.Store.StoreInventory.BuyItem (item_for_buy);
	}

	void showWaitingPanel () {
		waiting_panel.SetActive (true);
		waiting_text.text = Language.Get ("waiting", "General");
	}
}
