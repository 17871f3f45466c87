namespace Solleren.Network.Protocols.Structure
{
	/// <summary>
	/// A point on the 3D ground plane (x, z), made from a Vector2D (its y becomes z) and read back by
	/// Vector2D(ProtocolVector3).
	/// </summary>
	public class ProtocolVector3
	{
		public float x;
		public float z;

		public ProtocolVector3(Vector2D v)
		{
			x = v.x;
			z = v.y;
		}
	}
}
