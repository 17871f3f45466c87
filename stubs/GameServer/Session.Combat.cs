// Stand-in for the game's map server, its fighting part: the monsters of a zone, popped from the
// object.xml generators (type GEN: the monster in param1, how many at once in param3) at a point
// within the row's range, with the HP of their monster.xml attributes. A normal attack
// (RequestNormalAttack: the job's normal attack magic) or a damage cast on a monster
// (RequestCastTarget; a catch magic's is the pet part's) or on a point (RequestCastPos: the
// monsters in the magic's circle) takes the attack of the attacker's job attributes, or the
// magic's damage, less the defence; the zone sees PushChargeTarget/PushChargePos (a magic with a
// charge time), PushCastTarget/PushCastPos, PushHitTarget (a monster's current HP scaled to
// int.MaxValue, as the field's HP bar reads it) and PushBuff (the buff the magic attaches), the
// caster PushUpdateMP, PushUpdateOCP and PushCooldown from the magic row (kept for the status,
// which sends the cooldowns left). A monster that lives strikes back; a killed one gives its exp
// (PushUpdateExp, PushUpdateLevel past exp.xml's mark) and job exp to the job it is fought in
// (PushUpdateJobExp; PushUpdateJobLevel, PushUpdateJobPoint and the job level's stats past its
// curve's mark), counts in the monster library (PushUpdateMonsterLibrary; the status sends all
// kills) and for the quests that hunt it (Session.Quests.cs), drops its drop.xml rows into the pack (M2Cc_PushItems) and is replaced by a new one after a
// while. A dead character revives (RequestReborn) at its reborn map's reborn tag, or in place for
// the reborn item; entering a zone whose stage revives elsewhere sends PushUpdateRebornMap. Also
// here: channel change (the map and spot stay), portals (COLLIDER rows shown by PushCreateStatic;
// a walk into one changes map) and the talk a quest's go-to booked (RequestTalkByTag).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using UnityEngine;

namespace GameServerStandIn
{
	/// <summary>A monster of a zone: where it stands, its HP and the generator row that made it.</summary>
	public class Monster
	{
		public uint uID;
		public uint uZone;
		public _MONSTERDATA_ data;
		public _OBJECTDATA_ gen;
		public float fX, fY;
		public int nHP, nMaxHP;
	}

	public partial class Character
	{
		/// <summary>MP now; full (MaxMP) from the character's making.</summary>
		public int nMP;
		public int nOCP;
		/// <summary>The map a dead character revives in.</summary>
		public uint uRebornMap = GameServer.START_ZONE;
		/// <summary>The channel (subset server) of the map the character is in: 1 to 6 as the system window's buttons offer, 1 the first.</summary>
		public byte cChannel = 1;
		/// <summary>Kills by monster group (the monster library).</summary>
		public Dictionary<uint, int> m_Kills = new Dictionary<uint, int>();
		/// <summary>When each cooldown group's cooldown ends.</summary>
		public Dictionary<uint, DateTime> m_Cooldowns = new Dictionary<uint, DateTime>();

		/// <summary>The cooldowns still running, in ms left, as the status sends them.</summary>
		public DB_COOLDOWN_DATA[] Cooldowns()
		{
			List<DB_COOLDOWN_DATA> list = new List<DB_COOLDOWN_DATA>();
			foreach (KeyValuePair<uint, DateTime> cd in m_Cooldowns)
				if (cd.Value > DateTime.Now) list.Add(new DB_COOLDOWN_DATA() { group = cd.Key, time = (uint)(cd.Value - DateTime.Now).TotalMilliseconds });
			return list.ToArray();
		}

		/// <summary>The kills as the status's monster library holds them, by group.</summary>
		public int[] Kills()
		{
			int[] kills = new int[_MONSTERDATA_.GetGroupNum()];
			foreach (KeyValuePair<uint, int> kill in m_Kills) kills[kill.Key] = kill.Value;
			return kills;
		}
	}

	public partial class GameServer
	{
		/// <summary>Monster ids start here, clear of characters' ids.</summary>
		public const uint FIRST_MONSTER_ID = 0x40000000;
		/// <summary>How long a killed monster lies before a new one of its generator pops.</summary>
		public const int RESPAWN_MS = 3000;

		public readonly List<Monster> m_Monsters = new List<Monster>();
		public readonly HashSet<uint> m_SpawnedZones = new HashSet<uint>();
		private uint m_uNextMonster = FIRST_MONSTER_ID;
		private readonly System.Random m_Random = new System.Random();

		/// <summary>The zone's generators fill up to their count; the first look at a zone pops all.</summary>
		public List<Monster> Spawn(uint uZone)
		{
			List<Monster> popped = new List<Monster>();
			foreach (_OBJECTDATA_ gen in _OBJECTDATA_.RangeData(uZone))
			{
				_MONSTERDATA_ data = _GAMEDATA_<uint, _MONSTERDATA_>.GetData((uint)gen.GetParam_GenMonsterID());
				if (gen.cType != _OBJECTDATA_.Type.GEN || (gen.cFlag & _OBJECTDATA_.ENABLE) == 0 || data == null) continue;
				int nAlive = m_Monsters.FindAll(m => m.gen == gen).Count;
				for (int i = nAlive; i < Math.Max(1, gen.GetParam_GenCount()); i++)
				{
					double a = m_Random.NextDouble() * Math.PI * 2, r = m_Random.NextDouble() * gen.fRange;
					int nMaxHP = Math.Max(1, data.Attr == null ? 1 : data.Attr.Get((uint)_ATTRIBDATA_.Index.MAX_HP));
					Monster monster = new Monster()
					{
						uID = m_uNextMonster++, uZone = uZone, data = data, gen = gen, nHP = nMaxHP, nMaxHP = nMaxHP,
						fX = gen.pos.x + (float)(Math.Cos(a) * r), fY = gen.pos.y + (float)(Math.Sin(a) * r)
					};
					m_Monsters.Add(monster);
					popped.Add(monster);
				}
			}
			m_SpawnedZones.Add(uZone);
			return popped;
		}

		/// <summary>
		/// The rows of a setting table with that id, read by the server itself: the drop.xml columns
		/// (item, count, rate in percent) and job.xml's attr pairs, which the client's load order
		/// leaves unread (attrib.xml loads after job.xml).
		/// </summary>
		public static List<XmlElement> Rows(string pTable, string pElement, uint uID)
		{
			List<XmlElement> rows = new List<XmlElement>();
			TextAsset text = UnityEngine.Resources.Load("setting/" + pTable) as TextAsset;
			if (text == null) return rows;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(text.text);
			foreach (XmlElement row in doc.GetElementsByTagName(pElement))
				if (row.GetAttribute("id") == uID.ToString()) rows.Add(row);
			return rows;
		}
	}

	public partial class Session
	{
		private static PushCharacterMonsterPop MonsterPop(Monster monster)
		{
			Vector2D pos = new Vector2D(monster.fX, monster.fY);
			return new PushCharacterMonsterPop()
			{
				id = monster.uID, monster = monster.data.id,
				mobility = new Mobility() { begin = pos, end = pos },
				flag = (byte)(PushCharacterMonsterPop.FLAG_ENEMY | (monster.nHP > 0 ? 0 : PushCharacterMonsterPop.FLAG_DEAD)),
				buffdata = new SEND_BUFF_DATA[0]
			};
		}

		/// <summary>The field is up: the monsters of the zone (a killed one's body lying dead), the first time popped by their generators.</summary>
		private void SendMonsters()
		{
			if (!m_Server.m_SpawnedZones.Contains(m_Character.uZone)) m_Server.Spawn(m_Character.uZone);
			foreach (Monster monster in m_Server.m_Monsters)
				if (monster.uZone == m_Character.uZone) Send(MonsterPop(monster));
			_STAGEDATA_ stage = _GAMEDATA_<uint, _STAGEDATA_>.GetData(m_Character.uZone);
			if (stage != null && stage.uRebornMap != 0 && stage.uRebornMap != m_Character.uRebornMap)
			{
				m_Character.uRebornMap = stage.uRebornMap;
				Send(new PushUpdateRebornMap() { reborn_map = stage.uRebornMap });
			}
		}

		/// <summary>This session and the others of its zone.</summary>
		private List<Session> Zone()
		{
			List<Session> zone = ZoneSessions();
			zone.Add(this);
			return zone;
		}

		private void SendZone(ProtocolBase push)
		{
			foreach (Session other in Zone()) other.Send(push);
		}

		/// <summary>The character's attribute, as its status shows it (the job's at its level and the items worn).</summary>
		private int Attrib(_ATTRIBDATA_.Index index)
		{
			return m_Character.Attributes().Get((uint)index);
		}

		private bool HandleCombat(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.RequestNormalAttack:
					{
						Monster monster = m_Server.m_Monsters.Find(m => m.uID == Read<RequestNormalAttack>(body).target);
						_JOBDATA_ job = _GAMEDATA_<uint, _JOBDATA_>.GetData(m_Character.cJob);
						_MAGICDATA_ magic = job == null || job.uNormalAttack.Length == 0 ? null : _GAMEDATA_<uint, _MAGICDATA_>.GetData(job.uNormalAttack[0]);
						if (monster == null || magic == null || monster.uZone != m_Character.uZone || monster.nHP <= 0 || m_Character.nHP <= 0) return true;
						Strike(monster, magic, Attrib(_ATTRIBDATA_.Index.ATTACK));
					}
					return true;
				case ProtocolID.RequestCastTarget:
					{
						// Casts on characters are the skill part's.
						RequestCastTarget req = Read<RequestCastTarget>(body);
						Monster monster = m_Server.m_Monsters.Find(m => m.uID == req.target);
						if (monster == null) return false;
						_MAGICDATA_ magic = _GAMEDATA_<uint, _MAGICDATA_>.GetData(req.magic);
						if (monster.uZone == m_Character.uZone && monster.nHP > 0 && magic != null && HitValue(magic) < 0 && PayCast(magic))
							Strike(monster, magic, -HitValue(magic));
						else if (monster.uZone == m_Character.uZone && monster.nHP > 0 && magic != null && magic.cRule == _MAGICDATA_.CASTRULE_CATCH)
							Catch(monster, magic);
					}
					return true;
				case ProtocolID.RequestCastPos:
					{
						// A damage magic cast on a point hits the living monsters within its
						// circle there.
						RequestCastPos req = Read<RequestCastPos>(body);
						_MAGICDATA_ magic = _GAMEDATA_<uint, _MAGICDATA_>.GetData(req.magic);
						if (magic == null || HitValue(magic) >= 0 || !PayCast(magic)) return true;
						if (magic.uChargeTime != 0)
							SendZone(new PushChargePos() { id = m_Character.uID, time = (ushort)magic.uChargeTime, magic = magic.id, pos = req.pos });
						SendZone(new PushCastPos() { id = m_Character.uID, time = 1000, magic = magic.id, pos = req.pos });
						float fRange = magic.GetRange_TargetCircle_X();
						foreach (Monster monster in m_Server.m_Monsters.FindAll(m => m.uZone == m_Character.uZone && m.nHP > 0))
							if (req.pos.GetDistanceDouble(new Vector2D(monster.fX, monster.fY)) <= fRange * fRange)
								Hit(monster, magic, -HitValue(magic));
					}
					return true;
				case ProtocolID.RequestReborn:
					Reborn(Read<RequestReborn>(body).type);
					return true;
				case ProtocolID.RequestTalkByTag:
					{
						// The talk booked by a quest's go-to, once the character is in that map.
						RequestTalkByTag req = Read<RequestTalkByTag>(body);
						if (req.uMapID == m_Character.uZone) Talk(req.cTag);
					}
					return true;
			}
			return false;
		}

		/// <summary>
		/// A magic the living character knows is cast: its MP and OCP are paid (PushUpdateMP,
		/// PushUpdateOCP) and its cooldown starts (PushCooldown); false when it can't be.
		/// </summary>
		private bool PayCast(_MAGICDATA_ magic)
		{
			if (magic == null || m_Character.nHP <= 0 || m_Character.MagicLevel(magic.uGroup) < magic.cLevel
				|| m_Character.nMP < magic.nCostMP || m_Character.nOCP < magic.nCostOCP)
				return false;
			m_Character.nMP -= magic.nCostMP;
			m_Character.nOCP = Math.Max(0, Math.Min(1000, m_Character.nOCP - magic.nCostOCP + magic.nAddOCP));
			if (magic.nCostMP != 0) Send(new PushUpdateMP() { id = m_Character.uID, mp = m_Character.nMP });
			if (magic.nCostOCP != 0 || magic.nAddOCP != 0) Send(new PushUpdateOCP() { id = m_Character.uID, ocp = m_Character.nOCP });
			if (magic.uCooldownTime == 0) return true;
			m_Character.m_Cooldowns[magic.uCooldownGroup] = DateTime.Now.AddMilliseconds(magic.uCooldownTime);
			Send(new PushCooldown() { group = magic.uCooldownGroup, time = magic.uCooldownTime });
			return true;
		}

		/// <summary>The character casts its magic (charged first for its charge time) on the monster, which it hits.</summary>
		private void Strike(Monster monster, _MAGICDATA_ magic, int nAttack)
		{
			if (magic.uChargeTime != 0)
				SendZone(new PushChargeTarget() { id = m_Character.uID, time = (ushort)magic.uChargeTime, target = monster.uID, magic = magic.id });
			SendZone(new PushCastTarget() { id = m_Character.uID, time = 1000, target = monster.uID, magic = magic.id });
			Hit(monster, magic, nAttack);
		}

		/// <summary>
		/// The character's magic hits the monster for that attack less the monster's defence, and
		/// puts the buff the magic attaches on it (PushBuff); a living monster strikes back, a
		/// killed one pays and goes.
		/// </summary>
		private void Hit(Monster monster, _MAGICDATA_ magic, int nAttack)
		{
			int nDefend = monster.data.Attr == null ? 0 : monster.data.Attr.Get((uint)_ATTRIBDATA_.Index.DEFEND);
			int nDamage = Math.Max(1, nAttack - nDefend);
			monster.nHP = Math.Max(0, monster.nHP - nDamage);
			SendZone(new PushHitTarget()
			{
				magic = magic.id, attacker = m_Character.uID, defender = monster.uID, type = (byte)PushHitTarget.Type.HP,
				hitValue = -nDamage, currentValue = (int)((long)monster.nHP * int.MaxValue / monster.nMaxHP), hitIndex = 0
			});
			if (magic.uAttachBuff != 0 && monster.nHP > 0)
				SendZone(new PushBuff() { target = monster.uID, magic = magic.uAttachBuff, time = magic.qAttachTime });
			if (monster.nHP <= 0) Killed(monster);
			else if (!PetTakesStrike(monster)) StrikeBack(monster);
		}

		/// <summary>The monster's attack less the character's defence; at 0 HP the character lies dead.</summary>
		private void StrikeBack(Monster monster)
		{
			int nAttack = monster.data.Attr == null ? 0 : monster.data.Attr.Get((uint)_ATTRIBDATA_.Index.ATTACK);
			int nDamage = Math.Max(1, nAttack - Attrib(_ATTRIBDATA_.Index.DEFEND));
			m_Character.nHP = Math.Max(0, m_Character.nHP - nDamage);
			SendZone(new PushHitTarget()
			{
				// a strike without a magic of its own: no hurt effect to play (which reads the magic)
				attacker = monster.uID, defender = m_Character.uID, type = (byte)PushHitTarget.Type.UNINTERRUPT_HP,
				hitValue = -nDamage, currentValue = m_Character.nHP, hitIndex = 0
			});
		}

		/// <summary>Exp earned; past exp.xml's mark the level goes up first, so the HUD's bar reads the exp against the new level.</summary>
		private void GainExp(long lGain)
		{
			m_Character.lExp += lGain;
			_EXPDATA_ exp = _EXPDATA_.g_PlayerExp;
			if (exp != null && m_Character.cLevel < exp.GetMaxLevel() && m_Character.lExp >= exp.GetExp((byte)(m_Character.cLevel + 1)))
			{
				m_Character.cLevel++;
				SendZone(new PushUpdateLevel() { id = m_Character.uID, level = m_Character.cLevel });
			}
			Send(new PushUpdateExp() { id = m_Character.uID, exp = m_Character.lExp });
		}

		/// <summary>
		/// Job exp earned by the current job: past its curve's mark (job.xml's exp column of exp.xml),
		/// below its level limit (0: none), its level goes up first, with a job point a level and the
		/// stats of the job's new level.
		/// </summary>
		private void GainJobExp(long lGain)
		{
			DB_JOB_DATA job;
			_JOBDATA_ data = _GAMEDATA_<uint, _JOBDATA_>.GetData(m_Character.cJob);
			if (data == null || !m_Character.Jobs().TryGetValue(m_Character.cJob, out job)) return;
			job.exp += lGain;
			byte cLevel = job.level;
			while (data.ExpData != null && (job.levellimit == 0 || job.level < job.levellimit) && job.level < data.ExpData.GetMaxLevel() && job.exp >= data.ExpData.GetExp((byte)(job.level + 1)))
				job.level++;
			if (job.level > cLevel)
			{
				job.point += (ushort)(job.level - cLevel);
				SendZone(new PushUpdateJobLevel() { id = m_Character.uID, job = m_Character.cJob, level = job.level });
				Send(new PushUpdateJobPoint() { job = m_Character.cJob, point = job.point });
				PushStats();
			}
			Send(new PushUpdateJobExp() { job = m_Character.cJob, exp = job.exp });
		}

		private void Killed(Monster monster)
		{
			GainExp(monster.data.uExp);
			if (monster.data.uJobExp != 0) GainJobExp(monster.data.uJobExp);
			int nKills;
			m_Character.m_Kills.TryGetValue(monster.data.uGroup, out nKills);
			m_Character.m_Kills[monster.data.uGroup] = ++nKills;
			Send(new PushUpdateMonsterLibrary() { group = (ushort)monster.data.uGroup, count = nKills });
			CountKill(monster.data);
			BeginnerKill(monster);

			List<PushItem> pushes = new List<PushItem>();
			foreach (int nDrop in monster.data.nDrops)
				foreach (XmlElement row in GameServer.Rows("drop", "DROP", (uint)nDrop))
				{
					uint uItem, uCount;
					int nRate;
					uint.TryParse(row.GetAttribute("item"), out uItem);
					if (!uint.TryParse(row.GetAttribute("count"), out uCount)) uCount = 1;
					if (!int.TryParse(row.GetAttribute("rate"), out nRate)) nRate = 100;
					if (uItem != 0 && new System.Random().Next(100) < nRate)
						GiveToBag(uItem, uCount, pushes);
				}
			if (pushes.Count > 0) Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });

			// The body lies a while, fades, and the generator pops a new one.
			Depop(monster, GameServer.RESPAWN_MS);
		}

		/// <summary>After that delay (ms) the monster fades out of its zone and its generator pops a new one.</summary>
		private void Depop(Monster monster, int nDelay)
		{
			GameServer server = m_Server;
			Timer timer = null;
			timer = new Timer(state =>
			{
				lock (server.m_Lock)
				{
					server.m_Monsters.Remove(monster);
					List<Monster> popped = server.Spawn(monster.uZone);
					foreach (Session other in server.m_MapSessions)
					{
						if (other.m_Character == null || other.m_Character.uZone != monster.uZone) continue;
						other.Send(new PushCharacterDepop() { id = monster.uID, fadeout = true });
						foreach (Monster pop in popped) other.Send(MonsterPop(pop));
					}
				}
				timer.Dispose();
			}, null, nDelay, Timeout.Infinite);
		}

		/// <summary>
		/// RebornWnd: type 0 revives at the reborn map's reborn tag, type 1 in place for the reborn
		/// item; HP and MP come back full.
		/// </summary>
		private void Reborn(byte cType)
		{
			if (m_Character.nHP > 0) return;
			float fX, fY;
			m_Character.GetPosition(DateTime.Now, out fX, out fY);
			uint uMap = m_Character.uZone;
			if (cType == 1)
			{
				List<PushItem> pushes = new List<PushItem>();
				if (!Take(m_Character.Pack(), _ITEMDATA_.ITEMID_REBORN, 1, pushes)) return;
				Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
			}
			else
			{
				_STAGEDATA_ stage = _GAMEDATA_<uint, _STAGEDATA_>.GetData(m_Character.uRebornMap);
				_OBJECTDATA_ spot = stage == null ? null : _OBJECTDATA_.GetData(m_Character.uRebornMap, stage.cRebornTag);
				uMap = m_Character.uRebornMap;
				if (spot != null) { fX = spot.pos.x; fY = spot.pos.y; }
			}
			m_Character.nHP = m_Character.MaxHP();
			m_Character.nMP = m_Character.MaxMP();
			if (uMap != m_Character.uZone)
			{
				ChangeMap(uMap, fX, fY);
				return;
			}
			m_Character.fFromX = m_Character.fToX = fX;
			m_Character.fFromY = m_Character.fToY = fY;
			m_Character.uMoveMs = 0;
			SendZone(new PushUpdateHP() { id = m_Character.uID, hp = m_Character.nHP });
			Send(new PushUpdateMP() { id = m_Character.uID, mp = m_Character.nMP });
			SendZone(new PushMove() { id = m_Character.uID, mobility = MobilityOf(m_Character) });
		}

		/// <summary>Takes that many of the item from the pack's slots; false when it holds fewer.</summary>
		private static bool Take(SortedDictionary<int, DB_ITEM_DATA> pack, uint uItemID, uint uCount, List<PushItem> pushes)
		{
			DB_ITEM_DATA item = null;
			foreach (DB_ITEM_DATA slot in pack.Values)
				if (slot.uItemID == uItemID && slot.uItemCount >= uCount) item = slot;
			if (item == null) return false;
			item.uItemCount -= uCount;
			if (item.uItemCount == 0) pack.Remove(item.nSlot);
			pushes.Add(item.uItemCount == 0 ? Delete(item) : Update(item));
			return true;
		}
		// npctalk.xml's action code of the event a portal (an object.xml COLLIDER row's action)
		// runs: the map in param1, the tag of the spot there in param2.
		private const int ACTION_MOVEMAP = 5;

		/// <summary>The field is up: the zone's portals (COLLIDER rows with a model) are shown as static objects.</summary>
		private void SendPortals()
		{
			foreach (_OBJECTDATA_ row in _OBJECTDATA_.RangeData(m_Character.uZone))
				if (row.cType == _OBJECTDATA_.Type.COLLIDER && row.uPrefeb != 0)
					Send(new PushCreateStatic() { id = TalkableID(m_Character.uZone, row.tag), prefeb = row.uPrefeb, pos = row.pos });
		}

		/// <summary>
		/// A walk that ends within a portal's range takes the character, once there, to the map and
		/// spot of the portal's event.
		/// </summary>
		private void WalkToPortal()
		{
			Character chara = m_Character;
			foreach (_OBJECTDATA_ row in _OBJECTDATA_.RangeData(chara.uZone))
			{
				_EVENTDATA_ move = _GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)row.nAction);
				float dx = chara.fToX - row.pos.x, dy = chara.fToY - row.pos.y;
				if (row.cType != _OBJECTDATA_.Type.COLLIDER || move == null || move.nAction != ACTION_MOVEMAP || dx * dx + dy * dy > row.fRange * row.fRange)
					continue;
				DateTime tStart = chara.tMoveStart;
				Timer timer = null;
				timer = new Timer(state =>
				{
					lock (m_Server.m_Lock)
					{
						// only if this walk is still the last one and the character still here
						if (m_Server.m_MapSessions.Contains(this) && m_Character == chara && chara.tMoveStart == tStart)
							ChangeMap(new CMD_ChangeMapByClient() { uMapID = (uint)move.nParam[0], cTag = (byte)move.nParam[1] });
					}
					timer.Dispose();
				}, null, (int)chara.uMoveMs, Timeout.Infinite);
				return;
			}
		}

		/// <summary>
		/// CMD_ChangeMapByClient: no map is a channel change (cSubSet), which keeps the map and the
		/// spot; else the new map at the spot of its tag (its origin without one).
		/// </summary>
		private void ChangeMap(CMD_ChangeMapByClient req)
		{
			float fX = 0.0f, fY = 0.0f;
			uint uMap = req.uMapID;
			if (uMap == 0)
			{
				if (req.cSubSet == 0) return;
				m_Character.cChannel = req.cSubSet;
				uMap = m_Character.uZone;
				m_Character.GetPosition(DateTime.Now, out fX, out fY);
			}
			else
			{
				_OBJECTDATA_ spot = req.cTag == 0 ? null : _OBJECTDATA_.GetData(uMap, req.cTag);
				if (spot != null) { fX = spot.pos.x; fY = spot.pos.y; }
			}
			ChangeMap(uMap, fX, fY);
		}
	}
}
