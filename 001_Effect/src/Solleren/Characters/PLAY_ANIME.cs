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
		NONE,
		/// <summary>
		/// The character views name the same slots by what they play: CAST is the MU clip, ESCAPE
		/// MF, ATTACK_TYPE1/2 ATTACK01/02, REST CP, STAND IDLE and DMG HURT. An avatar's RESERVE_1 to RESERVE_19 and
		/// STANDBY fill the emote slots, which start after CASUAL (= EMOT_SET_START).
		/// </summary>
		CAST = MU,
		ESCAPE = MF,
		ATTACK_TYPE1 = ATTACK01,
		ATTACK_TYPE2 = ATTACK02,
		REST = CP,
		STAND = IDLE,
		DMG = HURT,
		CASUAL = EMOT_SET_START,
		RESERVE_1 = EMOT_SET_01,
		RESERVE_2 = EMOT_SET_02,
		RESERVE_3 = EMOT_SET_03,
		RESERVE_4 = EMOT_SET_04,
		RESERVE_5 = EMOT_SET_05,
		RESERVE_6 = EMOT_SET_06,
		RESERVE_7 = EMOT_SET_07,
		RESERVE_8 = EMOT_SET_08,
		RESERVE_9 = EMOT_SET_09,
		RESERVE_10 = EMOT_SET_10,
		RESERVE_11 = EMOT_SET_11,
		RESERVE_12 = EMOT_SET_12,
		RESERVE_13 = EMOT_SET_13,
		RESERVE_14 = EMOT_SET_14,
		RESERVE_15 = EMOT_SET_15,
		RESERVE_16 = EMOT_SET_16,
		RESERVE_17 = EMOT_SET_17,
		RESERVE_18 = EMOT_SET_18,
		RESERVE_19 = EMOT_SET_19,
		STANDBY = EMOT_SET_20,
	}
}
