/*
 * Defines monster records and groups them. Each constructed monster with a nonzero uGroup is
 * appended to the static m_MonsterGroup list for that group; Load clears that map, runs the base
 * load, then moves each group's lowest-id member to the front, which is what GetDataByGroup
 * returns.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace Oblefen.GameData {
	// Data _MONSTERDATA_
	public class _MONSTERDATA_ : _GAMEDATA_<_MONSTERDATA_> {
	
		#region GENERATED CODE
		public const float g_fDefaultShadow = 0.5f;
		public enum Rank : byte {
			NORMAL,
			GREAT,
			LEADER,
			BOSS,
		}
		
		public enum Align : byte {
			NEUTRAL,
			RIBBON,
			BLUESKY,
			MONSTER,
		}
		
		// member
		public string pName = _GAMEDATA_<uint, _MONSTERDATA_>.GetString("name");
		public uint uPrefeb = _GAMEDATA_<uint, _MONSTERDATA_>.GetUInt("prefeb");
		public uint uGroup = _GAMEDATA_<uint, _MONSTERDATA_>.GetUInt("group");
		public byte cLevel = _GAMEDATA_<uint, _MONSTERDATA_>.GetByte("level");
		public byte cRank = _GAMEDATA_<uint, _MONSTERDATA_>.GetByte("rank");
		public byte cRace = _GAMEDATA_<uint, _MONSTERDATA_>.GetByte("race");
		public byte cAlign = _GAMEDATA_<uint, _MONSTERDATA_>.GetByte("align");
		public int[] nAiEvent = _GAMEDATA_<uint, _MONSTERDATA_>.GetIntArray("ai_event");
		public int[] nAIParam = _GAMEDATA_<uint, _MONSTERDATA_>.GetintToArray("ai_param", 9);
		public uint uDefaultAttr = _GAMEDATA_<uint, _MONSTERDATA_>.GetUInt("attr");
		public uint uExp = _GAMEDATA_<uint, _MONSTERDATA_>.GetUInt("exp");
		public uint uJobExp = _GAMEDATA_<uint, _MONSTERDATA_>.GetUInt("job_exp");
		public int[] nDrops = _GAMEDATA_<uint, _MONSTERDATA_>.GetIntArray("drop");
		public float fShadow = _GAMEDATA_<uint, _MONSTERDATA_>.GetFloat("shadow", g_fDefaultShadow);
		public uint uPetItem = _GAMEDATA_<uint, _MONSTERDATA_>.GetUInt("pet_item");
		public uint uKillCount = _GAMEDATA_<uint, _MONSTERDATA_>.GetUInt("kill_count");
		public string pComment = _GAMEDATA_<uint, _MONSTERDATA_>.GetString("comment");
		public _ATTRIBDATA_ Attr = TryLoadAttribData();
		#endregion
		
		#region CUSTOMIZED
		public HashSet<uint> m_QuestHunt = new HashSet<uint>();
		public List<ulong> m_Location = new List<ulong>();
		/// <summary>
		/// Shared by all instances and filled by the constructor, which is why Load clears it
		/// before loading.
		/// </summary>
		public static SortedList<uint, List<_MONSTERDATA_>> m_MonsterGroup = new SortedList<uint, List<_MONSTERDATA_>>();
		#endregion
			
		#region SINGLETON
		#endregion
			
		#region CONSTRUCTOR/DESTRUCTOR
		public _MONSTERDATA_() {
			if (uGroup > 0) {
				List<_MONSTERDATA_> group_list = null;
				if (!m_MonsterGroup.TryGetValue(uGroup, out group_list)) {
					group_list = new List<_MONSTERDATA_>();
					m_MonsterGroup[uGroup] = group_list;
				}
				group_list.Add(this);
			}
		}
		#endregion
		
		#region VIRTUAL FUNCTION
		#endregion
		
		#region MEMBER FUNCTION
		public static void Load(List<Hashtable> Data_list) {
			m_MonsterGroup.Clear();
			_GAMEDATA_<_MONSTERDATA_>.Load(Data_list);
			foreach (var group_list in m_MonsterGroup.Values) {
				uint minid = uint.MaxValue;
				int minidx = 0;
				// The strict comparison keeps the first of equal ids; e.g. ids {7,3,5} give minidx
				// 1 and the swap yields {3,7,5}, leaving the other members in place.
				for (int i = 0; i < group_list.Count; i++) {
					if (minid > group_list[i].id) {
						minid = group_list[minidx = i].id;
					}
				}
				var first = group_list[0];
				group_list[0] = group_list[minidx];
				group_list[minidx] = first;
			}
		}
		public static uint GetGroupNum() {
			// Returns the highest group key plus one, since the SortedList keeps keys ascending;
			// with no groups ElementAt(-1) throws.
			return m_MonsterGroup.Keys.ElementAt(m_MonsterGroup.Count -1) + 1;
		}
		public static _MONSTERDATA_ GetDataByGroup(uint group) {
			List<_MONSTERDATA_> group_list = null;
			// Unknown groups, and group 0, which the constructor never registers, return null.
			if (!m_MonsterGroup.TryGetValue(group, out group_list)) {
				return null;
			}
			return group_list[0];
		}
		#endregion
		
	}
}
