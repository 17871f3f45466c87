namespace Solleren.Characters
{
	// DelegateNPCLoadEnd
	public delegate void DelegateNPCLoadEnd(NPCCharacter npc);
}
