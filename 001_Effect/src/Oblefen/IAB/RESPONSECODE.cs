namespace Oblefen.IAB
{
	/// <summary>
	/// Result codes of a purchase as the billing plug-in reports them (InAppPurchaseManager reads
	/// them from text). Non-negative codes are the store's own response codes; the negative
	/// RESULTCODE_INBILLING_ codes are raised by the in-app billing helper on the device.
	/// </summary>
	public enum RESPONSECODE : int
	{
		OK										= 0,
		RESULTCODE_PROCESS_SUCCESS				= OK,
		ITEM_ALREADY_OWNED						= 7,
		RESULTCODE_ALREADY_PURCHASED_ITEM		= ITEM_ALREADY_OWNED,
		RESULTCODE_INBILLING_BAD_RESPONSE		= -1002,
		RESULTCODE_INBILLING_VERIFICATION_FAILED	= -1003,
		RESULTCODE_INBILLING_USER_CANCELED		= -1005,
		RESULTCODE_INBILLING_UNKNOWN_PURCHASE_RESPONSE	= -1006,
	}
}
