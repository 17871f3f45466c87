/// <summary>
/// Reinforce types of a reinforce item (_ITEMDATA_.GetReinforceType). The weapon refine stone (0)
/// and the shaving pliers (3) go into the stone slot of the refine window; the other types are
/// media: 1 keeps a failed refine from destroying the item, 2 from lowering it, 4 lets a gem be
/// embedded.
/// </summary>
public enum REINFORCE_TYPE : ushort
{
	WEAPON_REFINE	= 0,
	RESISTANT_TO_DESTROY	= 1,
	RESISTANT_TO_FALL	= 2,
	WEAPON_SHAVE	= 3,
	APPROPRIATION	= 4,
}
