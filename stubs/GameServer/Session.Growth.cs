// Stand-in for the game's map server, its growth part: the character's six basic stats and the
// points it has to spend on them. RequestAddPoint puts the asked points on the stats when the
// character has them all and no stat passes 99 (AttribWnd's slider scale), and answers the points
// left and the stats (UpdateBasicPoints) and the new totals (PushSelfEx). A subset (channel) change
// keeps the map and the place: the character reconnects to the same map in the other subset, where
// it sees only those of its subset.
using System;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace GameServerStandIn
{
	public partial class Character
	{
		/// <summary>Points a new character has to spend on its stats.</summary>
		public const ushort START_BASIC_POINT = 3;
		/// <summary>The highest a basic stat goes.</summary>
		public const byte MAX_BASIC = 99;

		public ushort uBasicPoint = START_BASIC_POINT;
		/// <summary>STR, VIT, INT, FAI, DEX, AGI.</summary>
		public byte[] m_cBasic = { 5, 5, 5, 5, 5, 5 };
		/// <summary>The subset (channel, 1-6) of the map the character is in; 0 before it picked one.</summary>
		public byte cSubSet;
	}

	public partial class Session
	{
		private void ChangeSubset(byte cSubSet)
		{
			float x, y;
			m_Character.GetPosition(DateTime.Now, out x, out y);
			m_Character.cSubSet = cSubSet;
			ChangeMap(m_Character.uZone, x, y);
		}

		private bool HandleGrowth(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.RequestAddPoint:
					{
						RequestAddPoint req = Read<RequestAddPoint>(body);
						byte[] add = { req.point0, req.point1, req.point2, req.point3, req.point4, req.point5 };
						int nSum = 0;
						bool bOk = true;
						for (int i = 0; i < add.Length; i++)
						{
							nSum += add[i];
							bOk &= m_Character.m_cBasic[i] + add[i] <= Character.MAX_BASIC;
						}
						if (!bOk || nSum > m_Character.uBasicPoint)
							break;
						m_Character.uBasicPoint -= (ushort)nSum;
						for (int i = 0; i < add.Length; i++) m_Character.m_cBasic[i] += add[i];
						byte[] b = m_Character.m_cBasic;
						Send(new UpdateBasicPoints() { basic_point = m_Character.uBasicPoint, basic_point0 = b[0], basic_point1 = b[1], basic_point2 = b[2], basic_point3 = b[3], basic_point4 = b[4], basic_point5 = b[5] });
						Send(new PushSelfEx()
						{
							adjust_flag = PushSelfEx.STR | PushSelfEx.VIT | PushSelfEx.INT | PushSelfEx.FAI | PushSelfEx.DEX | PushSelfEx.AGI,
							total_str = b[0], total_vit = b[1], total_int = b[2], total_fai = b[3], total_dex = b[4], total_agi = b[5]
						});
					}
					return true;
			}
			return false;
		}
	}
}
