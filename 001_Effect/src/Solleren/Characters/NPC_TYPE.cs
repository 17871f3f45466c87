namespace Solleren.Characters
{
	// NPC_TYPE
	public enum NPC_TYPE
	{
		/// <summary>
		/// NPC is 0, so a default value counts as a plain NPC.
		/// </summary>
		NPC,
		AVATAR,
		PET,
		/// <summary>
		/// A monster is an NPC that has monster data.
		/// </summary>
		MONSTER = NPC,
	}
}
