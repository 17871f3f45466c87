namespace Oblefen.Unity
{
	/// <summary>
	/// Elements, as indexes of PlayerParams.m_nElementResist (ELEMENT_NUM slots); None has no
	/// resistance of its own.
	/// </summary>
	public enum EElementType
	{
		EET_None = 0,
		EET_Fire,
		EET_Water,
		EET_Earth,
		EET_Wind,
		EET_Lightning,
		EET_Ice,
	}
}
