// Stand-in for the in-app billing side of the game's Android activity (the Google Play billing
// helper the IAB wrapper calls): this device has no billing service, so nothing is ever bought,
// no purchase waits and no purchase flow starts. It keeps only the product list the game pushes.
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
	public partial class UnityPlayerActivity
	{
		readonly List<string> m_Products = new List<string>();

		public void pushOblefenDeatail(string productId, string price, string description, int listId, string managedType)
		{
			m_Products.Add(productId);
		}

		public void eraseOblefenDeatail()
		{
			m_Products.Clear();
		}

		public bool hasOblefenDeatail(string productId)
		{
			return m_Products.Contains(productId);
		}

		/// <summary>False: the store never sends the details of the pushed products.</summary>
		public bool isProductReady()
		{
			return false;
		}

		public void RequestProduct(string verifyCode)
		{
		}

		public bool isGooglePlayReady()
		{
			return false;
		}

		public bool isMyCard()
		{
			return false;
		}

		/// <summary>False: no purchase flow can start, so nothing gets paid.</summary>
		public bool tryToStartPurchaseFlow(string productId, string payload, string payloadSplit)
		{
			Debug.Log("Android: no billing service on this device, " + productId + " not bought");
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

		public void tryToRestoreVirtualPoint()
		{
		}
	}
}
