// Part of the servers' stand-in (the game's map server): the character's status as the field's
// status answer (ResponseCurrentGameStatus) gives it: the HUD's switches, the basic points, the job
// slots and the stats, which come from the job's attributes at its level (job.xml's attr, rows of
// attrib.xml), the attributes of the items worn and of the buffs on it (magic.xml), on top of the points put into the six stats.
using System;
using Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Character
	{
		/// <summary>
		/// The HUD's switches (MainStatus.SwitchUI): the menu button, the map/quest/quick-point
		/// switches and the quest recommend button. A character has them all from the start; the
		/// beginner tutorial holds some back in the training ground (Session.TutorialEnd.cs).
		/// </summary>
		public byte cUIFlag = (byte)(MainStatus.MainUI.Status | MainStatus.MainUI.Map | MainStatus.MainUI.Recommend);
		/// <summary>Points not yet put into the stats; none come with a level-up, as no table of the game gives a number a level.</summary>
		public ushort uBasicPoint = START_BASIC_POINT;
		/// <summary>Points put into STR, VIT, INT, FAI, DEX and AGI (ePP_INDEX order).</summary>
		public byte[] m_cBasic = new byte[6];

		/// <summary>A slot for each job of the job table, as many as a character may own.</summary>
		public static byte JobSlots()
		{
			int count = 0;
			while (count < _JOBDATA_.MAX_OWN_JOBS && _GAMEDATA_<uint, _JOBDATA_>.GetByIndex(count) != null) count++;
			return (byte)count;
		}

		/// <summary>The job's attributes at its level plus those of the items worn (the slots before the pack's), with their refine's as the item's information counts it (ItemWnd.GetAttrWithText), and the buffs'.</summary>
		public _ATTRIBDATA_ Attributes()
		{
			_JOBDATA_ job = _GAMEDATA_<uint, _JOBDATA_>.GetData(cJob);
			_ATTRIBDATA_ attr = job == null ? _ATTRIBDATA_.g_EmptyAttrib : job.LerpAttrib(Jobs()[cJob].level);
			foreach (DB_ITEM_DATA item in Pack().Values)
			{
				_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(item.uItemID);
				if (item.nSlot <= (int)DB_ITEM_DATA.BASE_SLOTINDEX.QUEST || item.nSlot >= (int)DB_ITEM_DATA.BASE_SLOTINDEX.PACKAGE || data == null || data.Attr == null) continue;
				attr = attr + data.Attr;
				uint uRow = (uint)(data.cQuality - 1) * 40 + (uint)item.GetParam_Equip_Refine() + (_ITEMDATA_.IsWeapon(data.cType) ? 0u : 280u);
				_ATTRIBDATA_ rate = _GAMEDATA_<uint, _ATTRIBDATA_>.GetData(uRow), add = _GAMEDATA_<uint, _ATTRIBDATA_>.GetData(uRow + 20);
				if (item.GetParam_Equip_Refine() > 0 && rate != null && add != null) attr = attr + (data.Attr * rate / 1000 + add);
			}
			foreach (SEND_BUFF_DATA buff in m_Buffs.Values)
			{
				_MAGICDATA_ magic = _GAMEDATA_<uint, _MAGICDATA_>.GetData(buff.magic);
				if (magic != null && magic.Attr != null) attr = attr + magic.Attr;
			}
			return attr;
		}

		/// <summary>HP at full health: the attributes' MAX_HP, the status answer's max_hp.</summary>
		public int MaxHP()
		{
			return Attributes().Get((uint)_ATTRIBDATA_.Index.MAX_HP);
		}

		/// <summary>MP at full: the attributes' MAX_MP, the status answer's max_mp.</summary>
		public int MaxMP()
		{
			return Attributes().Get((uint)_ATTRIBDATA_.Index.MAX_MP);
		}
	}

	public partial class Session
	{
		/// <summary>Fills the status answer's points, switches and stats from the character.</summary>
		private static ResponseCurrentGameStatus WithStats(ResponseCurrentGameStatus status, Character chara)
		{
			_ATTRIBDATA_ attr = chara.Attributes();
			byte[] total = new byte[6];
			for (int i = 0; i < total.Length; i++)
				total[i] = (byte)Math.Min(byte.MaxValue, chara.m_cBasic[i] + attr.Get((uint)_ATTRIBDATA_.Index.STR + (uint)i));
			status.ui_flag = UIFlag(chara);
			status.basic_point = chara.uBasicPoint;
			status.job_slot = JobSlots(chara);
			status.basic_str = chara.m_cBasic[0]; status.basic_vit = chara.m_cBasic[1]; status.basic_int = chara.m_cBasic[2];
			status.basic_fai = chara.m_cBasic[3]; status.basic_dex = chara.m_cBasic[4]; status.basic_agi = chara.m_cBasic[5];
			status.total_str = total[0]; status.total_vit = total[1]; status.total_int = total[2];
			status.total_fai = total[3]; status.total_dex = total[4]; status.total_agi = total[5];
			status.max_hp = attr.Get((uint)_ATTRIBDATA_.Index.MAX_HP);
			status.max_mp = attr.Get((uint)_ATTRIBDATA_.Index.MAX_MP);
			status.attack = (short)attr.Get((uint)_ATTRIBDATA_.Index.ATTACK);
			status.defend = (short)attr.Get((uint)_ATTRIBDATA_.Index.DEFEND);
			status.magic_attack = (short)attr.Get((uint)_ATTRIBDATA_.Index.MAGIC_ATTACK);
			status.magic_defend = (short)attr.Get((uint)_ATTRIBDATA_.Index.MAGIC_DEFEND);
			status.hit = (short)attr.Get((uint)_ATTRIBDATA_.Index.HIT);
			status.dodge = (short)attr.Get((uint)_ATTRIBDATA_.Index.DODGE);
			status.critical = (short)attr.Get((uint)_ATTRIBDATA_.Index.CRITICAL);
			short[] damage = new short[7], resist = new short[7];
			for (uint e = 1; e < damage.Length; e++)
			{
				damage[e] = (short)attr.Get((uint)_ATTRIBDATA_.Index.ELEMENT_DAMAGE_BEGIN + e);
				resist[e] = (short)attr.Get((uint)_ATTRIBDATA_.Index.ELEMENT_RESIST_BEGIN + e);
			}
			status.element_damage1 = damage[1]; status.element_damage2 = damage[2]; status.element_damage3 = damage[3];
			status.element_damage4 = damage[4]; status.element_damage5 = damage[5]; status.element_damage6 = damage[6];
			status.element_resist1 = resist[1]; status.element_resist2 = resist[2]; status.element_resist3 = resist[3];
			status.element_resist4 = resist[4]; status.element_resist5 = resist[5]; status.element_resist6 = resist[6];
			status.max_weight = attr.Get((uint)_ATTRIBDATA_.Index.MAX_WEIGHT);
			return status;
		}
	}
}
