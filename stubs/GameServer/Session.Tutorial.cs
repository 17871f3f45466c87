// Stand-in for the game's map server, its beginner tutorial part (BeginnerTutorial.Tutorial's steps
// 0-13). The training ground (area 1100, the area the tutorial's stages read) is reached from a
// talk: an answer whose jump leads to a map move event (npctalk.xml action 5: the map in param1,
// the tag of the spot there in param2) takes the character there. A character whose tutorial is
// not finished gets step 0 (ResponseBeginnerStepFin), the tutorial's start, once its field is up in
// the training ground (each field has its tutorial window anew). A finished step
// (RequestBeginnerStepFin) is kept and answered with the next one, or with the step the character
// had reached before (so a tutorial left goes on where it was); after a fight step the server
// judges the fight itself: the next step comes once the character has killed a monster in the
// training ground.
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace GameServerStandIn
{
	public partial class Character
	{
		/// <summary>The beginner tutorial's next step (the one the character reached).</summary>
		public byte cBeginnerStep;
		/// <summary>A fight step was reported: the next step waits for a kill in the training ground.</summary>
		public bool bBeginnerFight;
	}

	public partial class Session
	{
		/// <summary>The tutorial's area (BeginnerTutorial reads its objects).</summary>
		public const uint TRAINING_GROUND = 1100;
		/// <summary>The last step (TutorialComplete): a character sent it has finished the tutorial.</summary>
		private const byte BEGINNER_END = 13;
		/// <summary>BeginnerTutorial.Tutorial's fight steps (Stage_Battle).</summary>
		private static readonly byte[] BEGINNER_FIGHTS = { 3, 8 };

		private bool HandleTutorial(ProtocolID id, byte[] body)
		{
			if (id != ProtocolID.RequestBeginnerStepFin) return false;
			RequestBeginnerStepFin req = Read<RequestBeginnerStepFin>(body);
			if (TutorialEndStep(req.cStep)) return true;
			if (System.Array.IndexOf(BEGINNER_FIGHTS, req.cStep) >= 0)
			{
				m_Character.cBeginnerStep = req.cStep;
				m_Character.bBeginnerFight = true;
				return true;
			}
			m_Character.cBeginnerStep = (byte)System.Math.Max(m_Character.cBeginnerStep, req.cStep + 1);
			Send(new ResponseBeginnerStepFin() { cNextStep = m_Character.cBeginnerStep });
			return true;
		}

		/// <summary>The tutorial was started on this connection (a status answer, as a job change sends, brings the field up again).</summary>
		private bool m_bTutorialStarted;

		/// <summary>The character is in the training ground with its tutorial unfinished.</summary>
		private static bool InTraining(Character chara)
		{
			return chara.uZone == TRAINING_GROUND && chara.cBeginnerStep < BEGINNER_END;
		}

		/// <summary>The field is up: in the training ground an unfinished tutorial starts (step 0), once a map entry.</summary>
		private void StartTutorial()
		{
			if (m_bTutorialStarted) return;
			m_bTutorialStarted = true;
			m_Character.bBeginnerFight = false;
			if (InTraining(m_Character))
				Send(new ResponseBeginnerStepFin() { cNextStep = 0 });
		}

		/// <summary>A monster killed in the training ground ends the fight step that waits for it.</summary>
		private void BeginnerKill(Monster monster)
		{
			if (!m_Character.bBeginnerFight || monster.uZone != TRAINING_GROUND) return;
			m_Character.bBeginnerFight = false;
			m_Character.cBeginnerStep++;
			Send(new ResponseBeginnerStepFin() { cNextStep = m_Character.cBeginnerStep });
		}

		/// <summary>An answer that leads to a map move event ends the talk and takes the character to that map's spot.</summary>
		private bool TalkMove(_EVENTDATA_ next)
		{
			if (next.nAction != ACTION_MOVEMAP) return false;
			m_cTalkTag = 0;
			Send(new PushTalk() { id = m_Character.uID, nMsgID = 0 });
			ChangeMap(new CMD_ChangeMapByClient() { uMapID = (uint)next.nParam[0], cTag = (byte)next.nParam[1] });
			return true;
		}
	}
}
