using Oblefen.GameData;

namespace Solleren.FieldTasks
{
	/// <summary>
	/// Attribute keys of a magic (_MAGICDATA_.Attr) that the field reads: a positive CAST_MOVE,
	/// the fixed-direction attribute, keeps the caster from turning to its target.
	/// </summary>
	public enum PROPERTY : byte
	{
		CAST_MOVE = (byte)_ATTRIBDATA_.Index.FIX_DIR,
	}
}
