// Stand-in for the game's map server, its skill part: the character's jobs (its own job and the table's first from level
// 1, each with the point that the game gives a new job, DB_JOB_DATA.GetInitialJobData), the levels of its magic groups (the guardians' at its guardian index), its quick keys and its HP. A
// learned level costs job points (RequestMagicLevel: PushUpdateJob and UpdateMagicLevel back); a
// cast on a character of the zone (RequestCastTarget) is accepted when the caster knows the magic
// and both live, and paid as a cast on a monster is (Session.Combat.cs: MP, OCP, cooldown): the
// caster's zone sees PushCastTarget, then PushHitTarget with the HP that the
// magic table's rule and param1 take or give, and a buff magic's PushBuff for its attach time, then
// its end (time 0); meanwhile the character's pops carry the buff with its time left.
using System;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace GameServerStandIn
{
	public partial class Character
	{
		/// <summary>HP now; full (MaxHP) from the character's making.</summary>
		public int nHP;
		/// <summary>Level of each learned magic group.</summary>
		public SortedDictionary<uint, byte> m_MagicLevels = new SortedDictionary<uint, byte>();
		public DB_QUICK_KEY_DATA m_QuickKey = new DB_QUICK_KEY_DATA();
		/// <summary>The timer of each buff on the character that sends its end, by the buff's high power.</summary>
		public Dictionary<uint, System.Threading.Timer> m_BuffEnds = new Dictionary<uint, System.Threading.Timer>();
		/// <summary>Each buff on the character (its magic and its end, in ms of the clock), by the buff's high power.</summary>
		public Dictionary<uint, SEND_BUFF_DATA> m_Buffs = new Dictionary<uint, SEND_BUFF_DATA>();

		/// <summary>The buffs with the time each has left (ms), as the character's pop carries them.</summary>
		public SEND_BUFF_DATA[] Buffs()
		{
			List<SEND_BUFF_DATA> buffs = new List<SEND_BUFF_DATA>();
			foreach (SEND_BUFF_DATA buff in m_Buffs.Values)
				buffs.Add(new SEND_BUFF_DATA() { magic = buff.magic, msec = Math.Max(0, buff.msec - DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) });
			return buffs.ToArray();
		}
		/// <summary>The jobs held, by job id; made with the character's own job and the table's first at the first look.</summary>
		private SortedDictionary<byte, DB_JOB_DATA> m_Jobs;

		public SortedDictionary<byte, DB_JOB_DATA> Jobs()
		{
			if (m_Jobs == null)
			{
				_JOBDATA_ job = _GAMEDATA_<uint, _JOBDATA_>.GetData(cJob);
				m_Jobs = new SortedDictionary<byte, DB_JOB_DATA>();
				m_Jobs.Add(cJob, DB_JOB_DATA.GetInitialJobData(job == null ? (byte)0 : job.cLevelLimit));
				// and the table's first job (the knight), which the creation page doesn't offer (its
				// radios send index + 2) and which the beginner tutorial's prologue changes every new
				// character to, so that its job window's first button changes back to the own job
				_JOBDATA_ first = _GAMEDATA_<uint, _JOBDATA_>.GetByIndex(0);
				if (first != null && !m_Jobs.ContainsKey((byte)first.id))
					m_Jobs.Add((byte)first.id, DB_JOB_DATA.GetInitialJobData(first.cLevelLimit));
			}
			return m_Jobs;
		}

		/// <summary>Bit n set for each job n held (ResponseCurrentGameStatus.job_flag).</summary>
		public ulong JobFlag()
		{
			ulong flag = 0;
			foreach (byte job in Jobs().Keys) flag |= 1ul << job;
			return flag;
		}

		public DB_JOB_DATA[] JobData()
		{
			return new List<DB_JOB_DATA>(Jobs().Values).ToArray();
		}

		/// <summary>The levels as PlayerParams.LoadMagics reads them: two groups a byte, the odd group in the high nibble.</summary>
		public byte[] MagicLevels()
		{
			byte[] levels = new byte[(_MAGICDATA_.g_uMaxJobMagicGroups + 1) / 2];
			foreach (KeyValuePair<uint, byte> entry in m_MagicLevels)
				if ((entry.Key - 1) / 2 < levels.Length)
					levels[(entry.Key - 1) / 2] |= (byte)(entry.Key % 2 != 0 ? entry.Value * 16 : entry.Value);
			return levels;
		}

		public byte MagicLevel(uint uGroup)
		{
			// the guardians' magic at the character's guardian index (the high half of cGuardian)
			if (_MAGICDATA_.IsGuardianMagic(uGroup)) return (byte)(cGuardian >> 4);
			byte level;
			m_MagicLevels.TryGetValue(uGroup, out level);
			return level;
		}
	}

	public partial class Session
	{
		private bool HandleSkills(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.RequestMagicLevel:
					{
						// The asked row is the level to reach; each level up to it costs a point of a
						// job whose tree holds the group.
						RequestMagicLevel req = Read<RequestMagicLevel>(body);
						_MAGICDATA_ magic = _GAMEDATA_<uint, _MAGICDATA_>.GetData(req.magic);
						_JOBDATA_ job = _GAMEDATA_<uint, _JOBDATA_>.GetData(req.job);
						DB_JOB_DATA jobdata;
						if (magic == null || job == null || !job.uLearnMagic.Contains(magic.uGroup) || !m_Character.Jobs().TryGetValue(req.job, out jobdata))
							break;
						int nCost = magic.cLevel - m_Character.MagicLevel(magic.uGroup);
						if (nCost <= 0 || nCost > jobdata.point || magic.cJobLevelLimit > jobdata.level || magic.cLevelLimit > m_Character.cLevel)
							break;
						jobdata.point -= (ushort)nCost;
						m_Character.m_MagicLevels[magic.uGroup] = magic.cLevel;
						// the job's points first: the level's answer rebuilds the skill window on them
						Send(new PushUpdateJob() { job = req.job, dbdata = jobdata });
						Send(new UpdateMagicLevel() { group12_level4 = new ushort[] { (ushort)(magic.uGroup * 16 + magic.cLevel) } });
					}
					return true;
				case ProtocolID.RequestQuickKey:
					{
						RequestQuickKey req = Read<RequestQuickKey>(body);
						if (req.index < DB_QUICK_KEY_DATA.MAX_QUICK_KEY_NUM)
							m_Character.m_QuickKey.SetQuickKey(req.index, req.value);
					}
					return true;
				case ProtocolID.RequestCastTarget:
					{
						RequestCastTarget req = Read<RequestCastTarget>(body);
						_MAGICDATA_ magic = _GAMEDATA_<uint, _MAGICDATA_>.GetData(req.magic);
						Session target = req.target == m_Character.uID ? this : ZoneSessions().Find(other => other.m_Character.uID == req.target);
						if (magic == null || target == null || target.m_Character.nHP <= 0 || !PayCast(magic))
							break;
						int nHitValue = HitValue(magic);
						Character defender = target.m_Character;
						defender.nHP = Math.Max(0, Math.Min(defender.MaxHP(), defender.nHP + nHitValue));
						// time 1000: the cast at the normal speed (FieldTask reads it as a rate in ms).
						PushCastTarget cast = new PushCastTarget() { id = m_Character.uID, time = 1000, target = defender.uID, magic = magic.id };
						PushHitTarget hit = new PushHitTarget()
						{
							magic = magic.id, attacker = m_Character.uID, defender = defender.uID,
							// a heal does not interrupt (no hurt effect); a magic that touches no HP shows nothing
							type = (byte)(nHitValue == 0 ? PushHitTarget.Type.OTHER : nHitValue > 0 ? PushHitTarget.Type.UNINTERRUPT_HP : PushHitTarget.Type.HP),
							hitValue = nHitValue, currentValue = defender.nHP, hitIndex = 0
						};
						List<Session> zone = ZoneSessions();
						zone.Add(this);
						// a buff stays on the target for the magic's attach time (ms)
						PushBuff buff = magic.cRule == _MAGICDATA_.CASTRULE_BUFF && magic.qAttachTime > 0 ? new PushBuff() { target = defender.uID, magic = magic.id, time = magic.qAttachTime } : null;
						foreach (Session other in zone)
						{
							other.Send(cast);
							other.Send(hit);
							if (buff != null) other.Send(buff);
						}
						if (buff != null) target.EndBuff(magic);
					}
					return true;
			}
			return false;
		}

		/// <summary>
		/// Once the buff's attach time has passed, its end (time 0) goes to the zone this character is
		/// in then; a buff cast anew before starts its time again. The character's stats, which count
		/// the buff's attributes, go to it at both ends.
		/// </summary>
		private void EndBuff(_MAGICDATA_ magic)
		{
			Character defender = m_Character;
			System.Threading.Timer old;
			if (defender.m_BuffEnds.TryGetValue(magic.uHighPower, out old)) old.Dispose();
			System.Threading.Timer timer = null;
			timer = new System.Threading.Timer(state =>
			{
				lock (m_Server.m_Lock)
				{
					System.Threading.Timer due;
					if (!defender.m_BuffEnds.TryGetValue(magic.uHighPower, out due) || due != timer) return;
					defender.m_BuffEnds.Remove(magic.uHighPower);
					defender.m_Buffs.Remove(magic.uHighPower);
					// the character's session then (a map or channel change makes a new one)
					Session now = m_Server.m_MapSessions.Find(other => other.m_Character == defender);
					if (now != null) now.SendZone(new PushBuff() { target = defender.uID, magic = magic.id, time = 0 });
					if (now != null) now.PushStats();
				}
				timer.Dispose();
			}, null, magic.qAttachTime, System.Threading.Timeout.Infinite);
			defender.m_BuffEnds[magic.uHighPower] = timer;
			defender.m_Buffs[magic.uHighPower] = new SEND_BUFF_DATA() { magic = magic.id, msec = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond + magic.qAttachTime };
			PushStats();
		}

		// The cast rules whose param1 is HP healed, and those whose param1 is damage.
		private static readonly byte[] s_RecoverRules = { _MAGICDATA_.CASTRULE_SINGLERECOVER, _MAGICDATA_.CASTRULE_RANGERECOVER, _MAGICDATA_.CASTRULE_SINGLERECOVERSHOOT, _MAGICDATA_.CASTRULE_RANGERECOVERSHOOT };
		private static readonly byte[] s_DamageRules = { _MAGICDATA_.CASTRULE_SINGLEDAMAGE, _MAGICDATA_.CASTRULE_RANGEDAMAGE, _MAGICDATA_.CASTRULE_SINGLESHOOT, _MAGICDATA_.CASTRULE_RANGESHOOT, _MAGICDATA_.CASTRULE_THROUGHSHOOT, _MAGICDATA_.CASTRULE_SINGLESHOCK, _MAGICDATA_.CASTRULE_RANGESHOCK, _MAGICDATA_.CASTRULE_BUNP, _MAGICDATA_.CASTRULE_CHAINSHOCK };

		/// <summary>The HP a magic gives (positive) or takes (negative); 0 for the rules that touch no HP.</summary>
		private static int HitValue(_MAGICDATA_ magic)
		{
			if (Array.IndexOf(s_RecoverRules, magic.cRule) >= 0) return magic.GetParam_SingleRecover_HP();
			if (Array.IndexOf(s_DamageRules, magic.cRule) >= 0) return -magic.GetParam_SingleDamage_Damage();
			return 0;
		}
	}
}
