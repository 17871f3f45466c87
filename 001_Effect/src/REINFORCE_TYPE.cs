/// <summary>
/// Reinforce types of a reinforce item (_ITEMDATA_.GetReinforceType). The weapon refine stone (0)
/// and the shaving pliers (3) go into the stone slot of the refine window; the other types are
/// media.
/// </summary>
public enum REINFORCE_TYPE : ushort
{
	WEAPON_REFINE	= 0,
	WEAPON_SHAVE	= 3,
}
