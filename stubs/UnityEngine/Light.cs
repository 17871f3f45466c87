// Stand-in for UnityEngine.Light: keeps the light's settings; lights nothing.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
	}
}
