using System;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace Solleren.FieldTasks
{
	/// <summary>
	/// Bits of PushMove.flag: EMF_TURN is PushMove.SET_DIRECTION, face the way of the move.
	/// </summary>
	[Flags]
	public enum EMoveFlag : byte
	{
		EMF_TURN = PushMove.SET_DIRECTION,
	}
}
