namespace Solleren.Roots
{
	/// <summary>
	/// Layers of game objects, with the numbers of the layer names (LayerMask.NameToLayer):
	/// COMMON_NPC is the "Character" layer (9) that NPCCharacter puts its view on; NONE is layer 0
	/// ("Default").
	/// </summary>
	public enum LAYER
	{
		NONE		= 0,
		COMMON_NPC	= 9,
	}
}
