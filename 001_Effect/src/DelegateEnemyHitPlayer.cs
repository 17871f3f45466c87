using Solleren.Filament.Server;

// DelegateEnemyHitPlayer
public delegate void DelegateEnemyHitPlayer(FieldObject grigno, int playerid);
