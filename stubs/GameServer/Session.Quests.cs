// Stand-in for the game's map server, its NPC talk and quest part: the NPCs of the zone (object.xml
// rows of type TALKABLE) are sent as talkables when the field is up; a talk to one opens its npctalk
// event (the object's action); an answer leads to the event its jump names, and one that is a shop,
// bank or exchange event opens that window; past the speech comes the quest list of an NPC that gives or takes back quests. A quest picked in that list (or asked for directly) is taken while the quest table
// allows it, a talk to the NPC that a TALK_NPC goal names meets that goal (and hands in a met quest
// it ends for another giver), a kill of a monster of the
// group a KILL_NPC goal names counts in the record's goal counter up to the goal's number, and a quest whose goals
// are met is handed in for the quest table's rewards (exp, job exp, gold, items). The quest record goes back
// as PushQuest: lFinishTime 0 runs, -1 has its goals met, above 0 is finished
// (QuestButton.GetQuestState). A quest whose finish action names a film plays it.
using System;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Character
	{
		/// <summary>Experience earned (PushUpdateExp.exp).</summary>
		public long lExp;
	}

	public partial class Session
	{
		/// <summary>The tag of the NPC this character talks with (0 none).</summary>
		private byte m_cTalkTag;
		/// <summary>The npctalk event the talk shows, whose answers lead on.</summary>
		private uint m_uTalkEvent;

		/// <summary>A talkable's id carries the NPC's tag in bits 20 to 27 (TalkableList.GetByTag) and the zone below.</summary>
		public static uint TalkableID(uint uZone, byte cTag)
		{
			return (uint)cTag << 20 | uZone;
		}

		/// <summary>The field is up: the NPCs of the character's zone.</summary>
		private void SendTalkables()
		{
			foreach (_OBJECTDATA_ npc in _OBJECTDATA_.RangeData(m_Character.uZone))
				if (npc.cType == _OBJECTDATA_.Type.TALKABLE)
					Send(new PushCreateTalkable() { id = TalkableID(m_Character.uZone, npc.tag), prefeb = npc.uPrefeb, dir = npc.cDirection, name = npc.pName, pos = npc.pos });
		}

		private bool HandleQuests(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.RequestTalk:
					Talk((byte)(Read<RequestTalk>(body).target >> 20));
					return true;
				case ProtocolID.RequestQuestListEx:
					{
						// The quest list takes a quest that can be taken and hands in one whose goals are met.
						uint uQuestID = Read<RequestQuestListEx>(body).uQuestID;
						if (m_Character.m_Quests.ContainsKey(uQuestID)) FinishQuest(uQuestID);
						else AddQuest(uQuestID);
						return true;
					}
				case ProtocolID.RequestPlayNextEvent:
					{
						// After a film: the event its first target names opens as the NPC's talk.
						_EVENTDATA_ next = _GAMEDATA_<uint, _EVENTDATA_>.GetData(Read<RequestPlayNextEvent>(body).nextEventID);
						if (next != null) Send(new PushTalk() { id = m_Character.uID, nMsgID = (int)next.id });
						return true;
					}
				case ProtocolID.CMD_RequestAddQuest:
					AddQuest(Read<CMD_RequestAddQuest>(body).uQuestID);
					return true;
				case ProtocolID.CMD_RequestFinishQuest:
					FinishQuest(Read<CMD_RequestFinishQuest>(body).uQuestID);
					return true;
				case ProtocolID.TalkEvent:
					{
						// Past the NPC's speech come the quests it gives or takes back; without
						// them, or on leaving, the window closes (message 0).
						_STAGEDATA_ stage = _GAMEDATA_<uint, _STAGEDATA_>.GetData(m_Character.uZone);
						byte cType = Read<TalkEvent>(body).type;
						if (cType > (byte)TalkEvent.Type.Option5) return false;
						if (cType >= (byte)TalkEvent.Type.Option1 && TalkOption(cType - (byte)TalkEvent.Type.Option1)) return true;
						if (cType != (byte)TalkEvent.Type.Exit && m_cTalkTag != 0 && stage != null
							&& (stage.m_Tag2QuestCatch.ContainsKey(m_cTalkTag) || stage.m_Tag2QuestFinish.ContainsKey(m_cTalkTag)))
						{
							Send(new PushQuestListEx() { uStageID = m_Character.uZone, cTagID = m_cTalkTag });
							return true;
						}
						m_cTalkTag = 0;
						Send(new PushTalk() { id = m_Character.uID, nMsgID = 0 });
						return true;
					}
			}
			return false;
		}

		/// <summary>
		/// A talk to the NPC of that tag in the character's zone: TALK_NPC goals naming it are met,
		/// then its event (speech) opens.
		/// </summary>
		private void Talk(byte cTag)
		{
			_OBJECTDATA_ npc = _OBJECTDATA_.GetData(m_Character.uZone, cTag);
			if (npc == null || npc.cType != _OBJECTDATA_.Type.TALKABLE) return;
			foreach (DB_QUEST_DATA quest in m_Character.m_Quests.Values)
			{
				_QUESTDATA_ data = _GAMEDATA_<uint, _QUESTDATA_>.GetData(quest.uQuestID);
				if (quest.lFinishTime != 0 || data == null || data.cGoalType[0] != (byte)_QUESTDATA_.QuestGoalType.TALK_NPC) continue;
				if (data.nGoalParam[0, 0] == m_Character.uZone && data.nGoalParam[0, 1] == cTag)
				{
					quest.lFinishTime = -1;
					Send(new PushQuest() { QuestData = quest });
				}
			}
			// An end NPC takes back, at the talk, the quests of another giver whose goals are met: its
			// quest list holds only the quests it gives (QuestListEx), its mark those it takes back.
			_STAGEDATA_ stage = _GAMEDATA_<uint, _STAGEDATA_>.GetData(m_Character.uZone);
			HashSet<uint> ends;
			if (stage != null && stage.m_Tag2QuestFinish.TryGetValue(cTag, out ends))
				foreach (uint uQuestID in ends)
				{
					_QUESTDATA_ data = _GAMEDATA_<uint, _QUESTDATA_>.GetData(uQuestID);
					if (data.uSrcNpc != cTag || data.uSrcMap != m_Character.uZone) FinishQuest(uQuestID);
				}
			m_cTalkTag = cTag;
			m_uTalkEvent = (uint)npc.nAction;
			Send(new PushTalk() { id = m_Character.uID, nMsgID = npc.nAction });
			BeginnerEffect((uint)npc.nAction);
		}

		// npctalk.xml's action codes of the events that open a window in the talk: the shop (its id
		// in param1) and the account's bank.
		private const int ACTION_SHOP = 2;
		private const int ACTION_BANK = 3;

		/// <summary>
		/// The answer picked in the talk's event leads to the event its jump names, whose speech (and
		/// answers) the talk shows; one whose action is the shop, the bank or the exchange shop opens that
		/// window in the talk.
		/// </summary>
		private bool TalkOption(int nOption)
		{
			_EVENTDATA_ talk = m_cTalkTag == 0 ? null : _GAMEDATA_<uint, _EVENTDATA_>.GetData(m_uTalkEvent);
			_EVENTDATA_ next = talk == null || nOption >= talk.nJump.Length ? null : _GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)talk.nJump[nOption]);
			if (next == null) return false;
			if (TalkMove(next)) return true;
			m_uTalkEvent = next.id;
			Send(new PushTalk() { id = m_Character.uID, nMsgID = (int)next.id });
			BeginnerEffect(next.id);
			if (next.nAction == ACTION_SHOP) OpenShop((ushort)next.nParam[0]);
			else if (next.nAction == ACTION_BANK) OpenBank();
			else if (next.nAction == ACTION_EXCHANGE) OpenExchange((ushort)next.nParam[0]);
			return true;
		}

		/// <summary>
		/// A quest is taken once, from the character's level on, with its prerequisites finished.
		/// Its record runs until its goals are met.
		/// </summary>
		private void AddQuest(uint uQuestID)
		{
			_QUESTDATA_ data = _GAMEDATA_<uint, _QUESTDATA_>.GetData(uQuestID);
			if (data == null || m_Character.m_Quests.ContainsKey(uQuestID) || data.nLevel > m_Character.cLevel) return;
			foreach (uint uPre in data.uPreQuest)
			{
				DB_QUEST_DATA pre;
				if (uPre > 0 && (!m_Character.m_Quests.TryGetValue(uPre, out pre) || pre.lFinishTime <= 0)) return;
			}
			DB_QUEST_DATA quest = new DB_QUEST_DATA() { uOwnerID = m_Character.uID, uQuestID = uQuestID, lStartTime = DateTime.Now.Ticks, nGoalParam = new int[3] };
			m_Character.m_Quests.Add(uQuestID, quest);
			Send(new PushQuest() { QuestData = quest });
		}

		/// <summary>
		/// A quest whose goals are met is finished and pays its rewards: exp, job exp to the current job, then gold and items
		/// into the pack.
		/// </summary>
		private void FinishQuest(uint uQuestID)
		{
			DB_QUEST_DATA quest;
			_QUESTDATA_ data = _GAMEDATA_<uint, _QUESTDATA_>.GetData(uQuestID);
			if (data == null || !m_Character.m_Quests.TryGetValue(uQuestID, out quest) || quest.lFinishTime != -1) return;
			quest.lFinishTime = DateTime.Now.Ticks;
			if (data.uPrizeExp > 0)
			{
				GainExp(data.uPrizeExp);
			}
			if (data.uPrizeCExp > 0) GainJobExp(data.uPrizeCExp);
			List<PushItem> pushes = new List<PushItem>();
			if (data.uPrizeGold > 0)
				GiveToBag((uint)_ITEMDATA_.ITEM.GOLD, data.uPrizeGold, pushes);
			for (int i = 0; i < data.uPrizeItem.Length; i++)
				if (data.uPrizeItem[i] > 0)
					GiveToBag(data.uPrizeItem[i], Math.Max(1u, data.uPrizeItemNum[i]), pushes);
			if (pushes.Count > 0) Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
			Send(new PushQuest() { QuestData = quest });
			// A finish action FINISH_ACT_FILM plays the film of the npctalk event its first
			// parameter names (the event's params are the photos) for the character.
			for (int i = 0; i < data.cFinishAct.Length; i++)
				if (data.cFinishAct[i] == FINISH_ACT_FILM && _GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)data.nFinishActParam[i, 0]) != null)
					Send(new PushPlayPhoto() { id = m_Character.uID, uEventId = (uint)data.nFinishActParam[i, 0] });
		}

		/// <summary>
		/// A monster killed: the running quests with a KILL_NPC goal on its group count it (the
		/// record's counter of that goal, up to the goal's number in param3); with every such goal
		/// reached the quest's goals are met.
		/// </summary>
		private void CountKill(_MONSTERDATA_ monster)
		{
			foreach (DB_QUEST_DATA quest in m_Character.m_Quests.Values)
			{
				_QUESTDATA_ data = _GAMEDATA_<uint, _QUESTDATA_>.GetData(quest.uQuestID);
				if (quest.lFinishTime != 0 || data == null) continue;
				bool bCounted = false, bMet = true;
				for (int j = 0; j < quest.nGoalParam.Length; j++)
				{
					if (data.cGoalType[j] != (byte)_QUESTDATA_.QuestGoalType.KILL_NPC) continue;
					if (data.nGoalParam[j, 1] == monster.uGroup && quest.nGoalParam[j] < data.nGoalParam[j, 2])
					{
						quest.nGoalParam[j]++;
						bCounted = true;
					}
					bMet &= quest.nGoalParam[j] >= data.nGoalParam[j, 2];
				}
				if (!bCounted) continue;
				if (bMet) quest.lFinishTime = -1;
				Send(new PushQuest() { QuestData = quest });
			}
		}

		/// <summary>quest.xml's finish_act value that plays a film.</summary>
		private const byte FINISH_ACT_FILM = 1;
	}
}
