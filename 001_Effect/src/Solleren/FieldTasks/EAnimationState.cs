using Solleren.Characters;

namespace Solleren.FieldTasks
{
	/// <summary>
	/// Poses a character is created in (NPCCharacter.m_nAnim, a PLAY_ANIME index): down (stiff)
	/// when its hp is gone, else standing ready (evade).
	/// </summary>
	public enum EAnimationState
	{
		EAS_EVADE	= (int)PLAY_ANIME.IDLE,
		EAS_STIFF	= (int)PLAY_ANIME.DEAD,
	}
}
