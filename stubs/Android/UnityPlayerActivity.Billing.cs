// Stand-in for the in-app billing side of the game's Android activity (the Google Play billing
// helper the IAB wrapper calls): the billing service is ready and lists the products the game
// pushes once it asks for their details, but nothing is ever paid: no purchase flow starts and no
// purchase waits (a restore finds none).
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
	public partial class UnityPlayerActivity
	{
		readonly List<string> m_Products = new List<string>();
		/// <summary>Whether the game asked for the details of the products it pushed.</summary>
		bool m_bProductsRequested;

		public void pushOblefenDeatail(string productId, string price, string description, int listId, string managedType)
		{
			m_Products.Add(productId);
		}

		public void eraseOblefenDeatail()
		{
			m_Products.Clear();
			m_bProductsRequested = false;
		}

		public bool hasOblefenDeatail(string productId)
		{
			return m_Products.Contains(productId);
		}

		/// <summary>True once the details of the pushed products were asked for.</summary>
		public bool isProductReady()
		{
			return m_bProductsRequested;
		}

		public void RequestProduct(string verifyCode)
		{
			m_bProductsRequested = m_Products.Count > 0;
		}

		public bool isGooglePlayReady()
		{
			return true;
		}

		public bool isMyCard()
		{
			return false;
		}

		/// <summary>False: no purchase flow can start, so nothing gets paid.</summary>
		public bool tryToStartPurchaseFlow(string productId, string payload, string payloadSplit)
		{
			Debug.Log("Android: no payment on this device, " + productId + " not bought");
			return false;
		}

		public bool isWaitProcessDataEmpty()
		{
			return true;
		}

		public string popWaitProcessData()
		{
			return null;
		}

		public bool hasWaitProcessData(string payload)
		{
			return false;
		}

		public string getProcessPurchase(string payload)
		{
			return null;
		}

		public string getProcessPurchaseSignature(string payload)
		{
			return null;
		}

		public void tryToConsumePurchase(string notificationId)
		{
		}

		public void eraseProcessPurchase(string payload)
		{
		}

		public void eraseProcessPurchase()
		{
		}

		/// <summary>Nothing paid waits, so the restore finds none: "true" to the first scene's purchase manager.</summary>
		public void tryToRestoreVirtualPoint()
		{
			UnityPlayer.UnitySendMessage("InAppPurchaseManager", "onAndroidRestoreReceived", "true");
		}
	}
}
