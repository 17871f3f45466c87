namespace Solleren.Filament.Server
{
	// ObjectHitEventDelegate
	public delegate void ObjectHitEventDelegate(FieldInstance instance, PlayerObject player, object hitobject);
}
