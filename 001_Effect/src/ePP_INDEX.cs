/// <summary>
/// The six basic points in the order of PlayerParams.m_cBasicPoint and the attribute window's
/// sliders and added points (STR, VIT, INT, FAI, DEX, AGI = 0..5, as _GAMEDATA_.BasicPoint).
/// </summary>
public enum ePP_INDEX
{
	PP_STR,
	PP_VIT,
	PP_INT,
	PP_FAI,
	PP_DEX,
	PP_AGI,
}
