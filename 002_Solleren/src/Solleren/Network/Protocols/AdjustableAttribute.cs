using System;

namespace ProtocolGenerator.Attributes
{
	/// <summary>
	/// Marks a member that is on the wire only when its flag bit (named by the argument) is set.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class AdjustableAttribute : Attribute
	{
		public AdjustableAttribute(string flag)
		{
			Flag = flag;
		}

		public string Flag { get; private set; }
	}
}
