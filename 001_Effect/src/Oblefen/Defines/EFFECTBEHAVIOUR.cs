namespace Oblefen.Defines
{
	// EFFECTBEHAVIOUR
	public enum EFFECTBEHAVIOUR
	{
		/// <summary>
		/// Every value is a single bit, so members combine with bitwise OR; for example MOVE|FACETO
		/// is 5.
		/// </summary>
		SP_BEHAVIOUR_MOVE = 1,
		SP_BEHAVIOUR_ROTATION = 2,
		SP_BEHAVIOUR_FACETO = 4,
		SP_BEHAVIOUR_OBJECT = 8,
		SP_BEHAVIOUR_POS = 16,
		SP_BEHAVIOUR_DIR = 32,
		SP_BEHAVIOUR_COLLIDESHADOW = 64,
		SP_BEHAVIOUR_COLLIDETAG = 128,
		SP_BEHAVIOUR_DESTROYSELF = 256,
		SP_BEHAVIOUR_WITHSELF = 512,
		SP_BEHAVIOUR_WITHTARGET = 1024,
		SP_BEHAVIOUR_SCALEBYCAMERA = 2048,
		SP_BEHAVIOUR_LOOKINGAT = 4096,
		SP_BEHAVIOUR_GRAVITY = 8192,
		/// <summary>
		/// SHM is bit 14, the highest bit here; any new flag should take 32768.
		/// </summary>
		SP_BEHAVIOUR_SHM = 16384,
		/// <summary>
		/// The move to a point accelerates by m_MoveAcc while the POS flag is set.
		/// </summary>
		SP_BEHAVIOUR_ACCELERATION = SP_BEHAVIOUR_POS
	}
}
