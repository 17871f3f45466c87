// Stand-in for the game's map server, its growth part: the character's six basic stats and the
// points it has to spend on them. RequestAddPoint puts the asked points on the stats when the
// character has them all and no stat passes 99 (AttribWnd's slider scale), and answers the points
// left and the stats (UpdateBasicPoints) and the new totals (PushSelfEx). RequestChangeJob changes to
// another job of the job table that the character holds (at a level above 0): its zone sees
// PushChangeJob, and the character gets its status again for the new job (HP and MP within its
// full). A beginner event (npctalk.xml action 6) that a talk opens plays its tutorial stage
// (param1) by PushEffect.
using Oblefen.GameData;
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
	}

	public partial class Session
	{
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
						PushStats();
					}
					return true;
				case ProtocolID.RequestChangeJob:
					{
						RequestChangeJob req = Read<RequestChangeJob>(body);
						DB_JOB_DATA held;
						if (req.job == m_Character.cJob || _GAMEDATA_<uint, _JOBDATA_>.GetData(req.job) == null || !m_Character.Jobs().TryGetValue((byte)req.job, out held) || held.level == 0)
							break;
						m_Character.cJob = (byte)req.job;
						// HP and MP no more than the new job's full
						m_Character.nHP = System.Math.Min(m_Character.nHP, m_Character.MaxHP());
						m_Character.nMP = System.Math.Min(m_Character.nMP, m_Character.MaxMP());
						PushChangeJob change = new PushChangeJob() { id = m_Character.uID, job = m_Character.cJob };
						Send(change);
						foreach (Session other in ZoneSessions()) other.Send(change);
						Send(GameStatus(m_Character));
					}
					return true;
			}
			return false;
		}

		// npctalk.xml's action code of a beginner event that plays a tutorial stage.
		private const int ACTION_BEGINNER = 6;

		/// <summary>A beginner event (of the tutorial's range) plays its stage (param1) as it opens.</summary>
		private void BeginnerEffect(uint uEventID)
		{
			_EVENTDATA_ evt = _GAMEDATA_<uint, _EVENTDATA_>.GetData(uEventID);
			if (evt != null && evt.nAction == ACTION_BEGINNER && _EVENTDATA_.IsBeginnerTutorialID(uEventID))
				Send(new PushEffect() { bBeginnerEffect = (byte)evt.nParam[0], uEventId = uEventID });
		}
	}
}
