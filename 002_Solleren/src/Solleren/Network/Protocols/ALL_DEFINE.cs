namespace Solleren.Network.Protocols
{
	/// <summary>
	/// Codes shared by client and server that travel as bytes in the friend, guild, trade and
	/// secret-talk messages.
	/// </summary>
	public class ALL_DEFINE
	{
		/// <summary>
		/// Kind of invitation a player receives. A party invitation's dialog keeps TEAM as its
		/// CommonWnd.m_cType, so TEAM is an invitation type that CommonWnd answers (its chat invitation).
		/// </summary>
		public enum REQUEST_TYPE : byte
		{
			TEAM = 20,
			MENTORING = 1,
			GUILD,
			FRIEND,
			TRADE,
		}

		/// <summary>
		/// The dialog kind (CommonWnd.m_cType) that answers an invitation.
		/// </summary>
		public enum fromGG : byte
		{
			GUILD_INVITE = 1,
			FRIEND_INVITE = 20,
			TRADE_INVITE = 3,
		}

		/// <summary>
		/// Actions of the secret-talk window; MAX is one past the last action.
		/// </summary>
		public enum SECRETTALKWND_ACTIVE_TYPE : byte
		{
			SECRETTALKWND_ACTIVE_TYPE_SECRETTALK,
			SECRETTALKWND_ACTIVE_TYPE_ADDTOFRIEND,
			SECRETTALKWND_ACTIVE_TYPE_ILLAGNAUG,
			CALLINVITETOGROUP,
			EXITBLACKLIST,
			EXITGOODFRIEND,
			EXITSPECIALFRIENDGROUP,
			REMOVEFRIENDGROUP,
			C2M,
			MAX,
			// the friend window's remove button is the relation window's removal
			SECRETTALKWND_ACTIVE_TYPE_REMOVE = REMOVEFRIENDGROUP,
		}
	}
}

namespace Solleren.Network.Protocols.GameClient.GameServer
{
	/// <summary>
	/// RequestFriendRelationActive.cActiveType when adding or deleting a friend.
	/// </summary>
	public enum FRIEND_OPERATOR_TYPE : byte
	{
		OPT_ADD,
		OPT_DEL,
	}

	/// <summary>
	/// A friend's cOnLineStatus; 0 is offline.
	/// </summary>
	public enum ONLINESTATUS : byte
	{
		ONLINE = 1,
		BUSY,
	}
}
