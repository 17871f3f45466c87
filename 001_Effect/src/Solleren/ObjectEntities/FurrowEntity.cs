using UnityEngine;

namespace Solleren.ObjectEntities
{
	/// <summary>
	/// One timestamped position sample; TrailPath keeps the two latest.
	/// </summary>
	public class FurrowEntity
	{
		/// <summary>
		/// POSITION
		/// </summary>
		public Vector3 Position { get; set; }
		/// <summary>
		/// TIME
		/// </summary>
		public float Time { get; set; }
	}
}
