/// <summary>
/// An object placed on the field that can hit a player (see DelegateEnemyHitPlayer).
/// </summary>
public class FieldObject
{
}
