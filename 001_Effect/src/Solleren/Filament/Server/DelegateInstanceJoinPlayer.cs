namespace Solleren.Filament.Server
{
	// DelegateInstanceJoinPlayer
	internal delegate void DelegateInstanceJoinPlayer(FieldInstance instance, PlayerObject player);
}
