using System;
using Oblefen.GameData;

/// <summary>
/// Bits of _MAGICDATA_.uFlag beyond the FLAG_* constants there (which end at 0x8000).
/// Magic_NoShow is FLAG_HIDE: such buffs get no row in the buff window.
/// </summary>
[Flags]
public enum MAGIC_FLAG : uint
{
	Magic_NoShow		= _MAGICDATA_.FLAG_HIDE,
	CHARGE_SKILL		= 0x00010000,	// cast time counts down from 300 instead of milliseconds
	Magic_Important		= 0x00020000,	// listed first in the buff window
}
