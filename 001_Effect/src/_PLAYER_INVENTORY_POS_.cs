/// <summary>
/// First server slot (DB_ITEM_DATA.nSlot) of each storage: bank slots start at 0, the pack's
/// after the equipment slots. PIP_PACKUP must equal RequestItemCommand.EQUIPTYPE.EQT_TOTAL and
/// GData.ITEM_SLOT_OFFSET, which the item window uses for the same offset.
/// </summary>
public enum _PLAYER_INVENTORY_POS_
{
	PIP_BANK1	= 0,
	PIP_PACKUP	= 20,
}
