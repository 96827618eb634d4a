// Stand-in for the Soomla store (Soomla.Store), a billing service: it answers unpaid.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public class PurchasableVirtualItem
	{
		public string ItemId;
	}

	public class MarketItem
	{
		public string ProductId;
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnMarketItemsRefreshStarted;
		public static Action<List<MarketItem>> OnMarketItemsRefreshFinished;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
	}

	public static class StoreInventory
	{
		// Only a test's own call sets it: then the market pays.
		internal static bool s_MarketPays;

		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = new PurchasableVirtualItem { ItemId = itemId };
			// No market opens here, unlike Soomla: the answer comes at once, cancelled unless
			// s_MarketPays.
			if (s_MarketPays)
				StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
			else
				StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
		}
	}

	public static class SoomlaStore
	{
		// Refreshes the market's items and restores no purchase.
		public static void RefreshInventory()
		{
			StoreEvents.OnMarketItemsRefreshStarted?.Invoke();
			StoreEvents.OnMarketItemsRefreshFinished?.Invoke(new List<MarketItem> { new MarketItem { ProductId = "full_version" } });
			StoreEvents.OnRestoreTransactionsStarted?.Invoke();
			StoreEvents.OnRestoreTransactionsFinished?.Invoke(true);
		}
	}
}
