namespace Solleren.Characters
{
	// PLAY_ANIME
	public enum PLAY_ANIME
	{
		WALK,
		IDLE,
		HURT,
		DEAD,
		/// <summary>
		/// Any new member put before EMOT_SET_START shifts every later value and breaks the emote
		/// range.
		/// </summary>
		MU,
		MF,
		ATTACK01,
		ATTACK02,
		CP,
		SIT,
		EMOT_SET_01,
		EMOT_SET_02,
		EMOT_SET_03,
		EMOT_SET_04,
		EMOT_SET_05,
		EMOT_SET_06,
		EMOT_SET_07,
		EMOT_SET_08,
		EMOT_SET_09,
		EMOT_SET_10,
		EMOT_SET_11,
		EMOT_SET_12,
		EMOT_SET_13,
		EMOT_SET_14,
		EMOT_SET_15,
		EMOT_SET_16,
		EMOT_SET_17,
		EMOT_SET_18,
		EMOT_SET_19,
		EMOT_SET_20,
		EMOT_SET_21,
		/// <summary>
		/// EMOT_SET_START is 9 and EMOT_SET_END is 30, so they share values with SIT and
		/// EMOT_SET_21. EMOT_SET_01 is 10, so the 21 emotes run from 10 to 30.
		/// </summary>
		EMOT_SET_START = 9,
		EMOT_SET_END = 30,
		/// <summary>
		/// LIST_MAX follows EMOT_SET_END and so is 31; NONE is 32.
		/// </summary>
		LIST_MAX,
		NONE
	}
}
