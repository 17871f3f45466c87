/// <summary>
/// How a delete request (RequestItemCommand COMMAND_DELETE, nParam1) picks what it drops: SLOT
/// takes the count nParam2 from the stack in nSlot.
/// </summary>
public enum ITEM_DROP_TYPE
{
	SLOT,
}
