// Stand-in for the Unity 3/4 component shortcuts (.renderer, .animation, .camera, .audio, .collider) on Component and GameObject.
namespace UnityEngine
{
	public partial class Component
	{
		/// <summary>
		/// Unlike Unity's Component, which also has an audio shortcut, this one has none; only
		/// GameObject's has it.
		/// </summary>
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public sealed partial class GameObject
	{
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}
}
