namespace Solleren.Filament.Server
{
	// EnemyAI_Movement
	public delegate void EnemyAI_Movement(float now);
}
