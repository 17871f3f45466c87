namespace Solleren.Characters
{
	// DelegateNPCUpDate
	public delegate void DelegateNPCUpDate(NPCCharacter npc);
}
