namespace Effect.Function
{
	/// <summary>
	/// Tags a skill coroutine with its effect id; bHit is true on the hit handler.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Method)]
	public class SkillFunctionAttribute : System.Attribute
	{
		public readonly int m_nEffectID;
		public readonly bool m_bHit;

		public SkillFunctionAttribute(int nEffectID, bool bHit)
		{
			m_nEffectID = nEffectID;
			m_bHit = bHit;
		}
	}
}
