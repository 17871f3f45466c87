/// <summary>
/// Numbers six creation parameters by position, from PrefabName (0) through Direction (5).
/// </summary>
public enum CharacterCreateParams
{
	PrefabName,
	Id,
	PositionX,
	PositionY,
	PositionZ,
	Direction
}
