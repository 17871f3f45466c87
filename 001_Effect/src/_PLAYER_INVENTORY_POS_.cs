using Solleren.Network.Protocols.Structure;

/// <summary>
/// First server slot (DB_ITEM_DATA.nSlot) of the bank's and the pack's item cells: the bank's
/// items start after its gold, cash and quest slots (the bank window shows slot N in cell N - 3),
/// the pack's after the worn and hidden slots (slot 26 is the first cell of the item windows).
/// </summary>
public enum _PLAYER_INVENTORY_POS_
{
	PIP_BANK1	= (int)DB_ITEM_DATA.BASE_SLOTINDEX.QUEST + 1,
	PIP_PACKUP	= (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE,
}
