/*
 * Numbers the biped bones in the same order as the BIPSNAME suffixes in AVATORMESHDEF.
 */
namespace Oblefen.Defines
{
	// BIPSNAMEINDEX_PC
	public enum BIPSNAMEINDEX_PC
	{
		FOOTSTEPS,
		PELVIS,
		SPINE,
		SPINE1,
		SPINE2,
		NECK,
		HEAD,
		LCLAVICLE,
		LUPPERARM,
		LFOREARM,
		LHAND,
		LFINGER0,
		LFINGER01,
		LFINGER1,
		LFINGER11,
		LFINGER2,
		LFINGER21,
		LTHIGH,
		LCALF,
		LFOOT,
		RCLAVICLE,
		RUPPERARM,
		RFOREARM,
		RHAND,
		RFINGER0,
		RFINGER01,
		RFINGER1,
		RFINGER11,
		RFINGER2,
		RFINGER21,
		RTHIGH,
		RCALF,
		RFOOT,
		/// <summary>
		/// LENGTH is 33, one past RFOOT (32), which makes it the bone count.
		/// </summary>
		LENGTH
	}
}
