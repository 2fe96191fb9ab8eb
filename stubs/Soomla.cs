// Stand-in for the Soomla store and its market: every purchase is answered as cancelled.
using System;
using System.Collections.Generic;

namespace Soomla.Store {

	public class MarketItem {
		public string MarketPriceAndCurrency;
	}

	public class PurchaseWithMarket {
		public MarketItem MarketItem;
	}

	public class PurchasableVirtualItem {
		public string ItemId;
		public object PurchaseType;
	}

	public static class SoomlaStore {
		public static bool Initialized, IabServiceRunning;

		public static void StartIabServiceInBg () {
			IabServiceRunning = true;
		}

		public static void StopIabServiceInBg () {
			IabServiceRunning = false;
		}
	}

	public static class StoreInfo {
		public static Dictionary<string, PurchasableVirtualItem> Items = new Dictionary<string, PurchasableVirtualItem> ();

		public static PurchasableVirtualItem GetPurchasableItemWithProductId (string productId) {
			return Items[productId];
		}
	}

	public static class StoreEvents {
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
	}

	public static class StoreInventory {
		public static void BuyItem (string itemId) {
			// The cancel event fires before BuyItem returns, whereas Soomla reports the market's
			// answer later.
			StoreEvents.OnMarketPurchaseCancelled (StoreInfo.GetPurchasableItemWithProductId (itemId));
		}
	}
}
