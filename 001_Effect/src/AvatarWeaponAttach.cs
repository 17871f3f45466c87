// AvatarWeaponAttach
public enum AvatarWeaponAttach
{
	/// <summary>
	/// Only two modes: Field is 0, the value of an unset field, and Battle is 1.
	/// </summary>
	Field,
	Battle
}
