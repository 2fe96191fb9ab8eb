/*
 * Exercises the shop through a fresh ShopScene for each test: the constructor clears PlayerPrefs,
 * builds the scene and opens the shop, and Dispose closes it. Store items, tweens and Params are
 * static, so what a test sets outlives it unless a new scene rebuilds it.
 */
using System;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs, through the start's scene, with the shop open.
/// </summary>
public class ShopTests : IDisposable {

	private ShopScene scene;
	private InAppShopGUI shop;

	public ShopTests () {
		PlayerPrefs.DeleteAll ();
		scene = new ShopScene ();
		shop = scene.shop;
		shop.show ();
	}

	public void Dispose () {
		shop.hide ();
	}

	private void Purchase (string id) {
		// Reopens the shop first, then raises the purchase event directly, as a finished market
		// purchase would.
		shop.show ();
		StoreEvents.OnItemPurchased (new PurchasableVirtualItem { ItemId = id }, "");
	}

	[Fact]
	public void ShowFillsTextsPricesAndWidth () {
		Assert.Equal ("BUILDER PACK", shop.inapp2_text.text);
		Assert.Equal ("$1.99", shop.price_text2.text);
		Assert.Equal (1200f, shop.inAppsPanel.sizeDelta.x);
		Assert.False (shop.waiting_panel.activeSelf);
	}

	[Fact]
	public void HideClosesShopAndStoreService () {
		shop.hide ();
		Assert.False (shop.gameObject.activeSelf || SoomlaStore.IabServiceRunning);
	}

	[Fact]
	public void BuyWaitsAndIsAnsweredUnpaid () {
		shop.buyItem ("builder_pack");
		// The stub market answers at once as cancelled, yet the waiting panel stays up, the shop
		// stays closed and nothing is granted.
		Assert.True (shop.waiting_panel.activeSelf && !shop.gameObject.activeSelf);
		Assert.Equal ("Waiting...", shop.waiting_text.text);
		Assert.Empty (scene.main.objects);
	}

	[Fact]
	public void PurchaseGrantsBuilderPackOnceAfterReopening () {
		shop.hide ();
		Purchase ("builder_pack");
		Assert.Equal ("Wood 100\nStone 100\nMetal 30\n", scene.craft.inventory_text.text);
		Assert.False (shop.gameObject.activeSelf);
	}

	[Fact]
	public void PointersPingPongAndHoeHidesAfterUpgrade () {
		RectTransform wish = scene.wish.GetComponent<RectTransform> ();
		// Two equal steps of the looping tween are asserted to take the pointer out to -10 and
		// back to 0.
		LeanTween.update (0.3f);
		Assert.Equal (-10f, wish.anchoredPosition.x, 3);
		LeanTween.update (0.3f);
		Assert.Equal (0f, wish.anchoredPosition.x, 3);
		Assert.True (scene.hoe.gameObject.activeSelf);
		PlayerPrefs.SetInt ("Hoe_level", 1);
		// Only a scene built after the level is saved is asserted to hide the hoe pointer.
		Assert.False (new ShopScene ().hoe.gameObject.activeSelf);
	}

	[Fact]
	public void ShowHidesMissingAndOwnedItems () {
		SoomlaStore.Initialized = false;
		shop.price_text1.text = "old";
		shop.show ();
		// While the store is not initialized, show leaves the prices as they were.
		Assert.Equal ("old", shop.price_text1.text);
		SoomlaStore.Initialized = true;
		StoreInfo.Items.Remove ("coins_treasure");
		shop.show ();
		// The asserted widths grow by 200 per shown item: six give 1200, five give 1000, three
		// give 600.
		Assert.Equal (1000f, shop.inAppsPanel.sizeDelta.x);
		Purchase ("sword_recipe");
		Purchase ("periapt");
		shop.show ();
		Assert.Equal (600f, shop.inAppsPanel.sizeDelta.x);
		Assert.False (shop.coin_treasure_item.activeSelf || shop.sword_item.activeSelf || shop.periapt_item.activeSelf);
	}

	[Fact]
	public void OtherPurchasesGrantTheirContents () {
		scene.craft.current_page = 2;
		Purchase ("sword_recipe");
		// On page 2 the recipe text is left unset; only page 1 is asserted to show the recipe.
		Assert.Null (scene.craft.recipes_text.text);
		scene.craft.current_page = 1;
		Purchase ("sword_recipe");
		Assert.Equal ("Sword\n", scene.craft.recipes_text.text);
		Purchase ("periapt");
		Purchase ("miner_pack");
		Purchase ("crystal_treasure");
		Purchase ("coins_treasure");
		scene.craft.inventory_text.text = null;
		// An unknown id still rewrites the inventory, since the text cleared just above comes back
		// filled.
		Purchase ("unknown");
		Assert.Equal ("Periapt 1\nGold 2\nSilver 10\nMetal 50\nCrystal 100\nCoin 500\n", scene.craft.inventory_text.text);
		Assert.False (shop.gameObject.activeSelf);
		Assert.Equal (0.5f, Params.times);
	}
}
