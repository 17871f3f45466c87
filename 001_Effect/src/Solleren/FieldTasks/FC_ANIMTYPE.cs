using Solleren.Characters;

namespace Solleren.FieldTasks
{
	/// <summary>
	/// Animations of field characters (NPCCharacter.m_nAnim) that the field treats apart. WIN, the
	/// victory pose, is always drawn in full; it has no clip in PLAY_ANIME's list, so it takes the
	/// index after the list (LIST_MAX).
	/// </summary>
	public enum FC_ANIMTYPE
	{
		WIN = (int)PLAY_ANIME.LIST_MAX,
	}
}
