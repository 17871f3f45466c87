/// <summary>
/// Job limit flags of an item as _ITEMDATA_.LimitReturn gives them; 0 is no limit.
/// </summary>
public enum EQUIP_JOB
{
	EQUIP_JOB_NOT_TAKE = 0,
}
