/*
 * Defines stages and indexes them. The constructor files each stage into the static g_StageGroup
 * list for its uGroup and, for tower types with a nonzero floor, into g_Towers by floor. Load then
 * runs the base load, moves each tower-parallel floor into a new group placed after the highest
 * existing group, ten floors per group, and shrinks g_StageGroup to the groups in use. nParam1 and
 * nParam2 mean different things per stage type, read through the GetParam accessors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Oblefen.GameData {
	// Data _STAGEDATA_
	public class _STAGEDATA_ : _GAMEDATA_<_STAGEDATA_> {
	
		#region GENERATED CODE
		public const uint FLAG_NO_MAPIN = 0x0001;
		public const uint FLAG_NO_MAPOUT = 0x0002;
		public const uint FLAG_NO_MASK = 0x0004;
		public const uint FLAG_NO_ATTACK = 0x0008;
		public const uint FLAG_NO_SUBSET = 0x0010;
		public const uint FLAG_RANDOMGROUP = 0x0020;
		public const int RETURN_ORIGINAL_MAP = -1;
		public const int RETURN_REBORN_POINT = -2;
		public enum Type : byte {
			NORMAL,
			FIELD_PARALLEL,
			PERSONAL_PARALLEL,
			GROUP_PARALLEL,
			GUILD_PARALLEL,
			TOWER_REST,
			TOWER_PARALLEL,
		}
		
		public uint uFlag = _GAMEDATA_<uint, _STAGEDATA_>.GetUInt("flag");
		public string pName = _GAMEDATA_<uint, _STAGEDATA_>.GetString("name");
		public byte cLimitLevel = _GAMEDATA_<uint, _STAGEDATA_>.GetByte("limit_level");
		public uint uServerID = _GAMEDATA_<uint, _STAGEDATA_>.GetUInt("server_id");
		public byte cType = _GAMEDATA_<uint, _STAGEDATA_>.GetByte("type");
		private int nParam1 = _GAMEDATA_<uint, _STAGEDATA_>.GetInt("param1");
		private int nParam2 = _GAMEDATA_<uint, _STAGEDATA_>.GetInt("param2");
		public uint uGroup = _GAMEDATA_<uint, _STAGEDATA_>.GetUInt("group");
		public uint uPrefeb = _GAMEDATA_<uint, _STAGEDATA_>.GetUInt("prefeb");
		public uint uMusic = _GAMEDATA_<uint, _STAGEDATA_>.GetUInt("music");
		public uint uColor = _GAMEDATA_<uint, _STAGEDATA_>.GetUInt("color", 0xFFFFFFFF);
		public int nReturnMap = _GAMEDATA_<uint, _STAGEDATA_>.GetInt("return_map");
		public byte cReturnTag = _GAMEDATA_<uint, _STAGEDATA_>.GetByte("return_tag");
		public uint uRebornMap = _GAMEDATA_<uint, _STAGEDATA_>.GetUInt("reborn_map");
		public byte cRebornTag = _GAMEDATA_<uint, _STAGEDATA_>.GetByte("reborn_tag");
		public uint[] uLoginEvent = _GAMEDATA_<uint, _STAGEDATA_>.GetUIntArray("login_event");
		public string pClearRequirement = _GAMEDATA_<uint, _STAGEDATA_>.GetString("clear_requirement");
		#endregion
		
		#region CUSTOMIZED
		public SortedList<uint, HashSet<uint> > m_Tag2QuestCatch = new SortedList<uint, HashSet<uint> >();
		public SortedList<uint, HashSet<uint> > m_Tag2QuestFinish = new SortedList<uint, HashSet<uint> >();
		public SortedList<uint, HashSet<uint> > m_Tag2QuestTalk = new SortedList<uint, HashSet<uint> >();
		public HashSet<uint> m_QuestDieCheck = new HashSet<uint>();
		public object MeshCollider = null;
		
		/// <summary>
		/// Sized 256 until Load trims it, so uGroup must stay below 256 and, with the ten groups
		/// Load adds, the highest group below 246.
		/// </summary>
		public static List<_STAGEDATA_>[] g_StageGroup = new List<_STAGEDATA_>[256];
		public static uint g_uMaxStageGroup = 0;
		/// <summary>
		/// Indexed by floor 1 to 100; index 0 is unused.
		/// </summary>
		public static _STAGEDATA_[] g_Towers = new _STAGEDATA_[101];
		#endregion
			
		#region SINGLETON
		#endregion
			
		#region CONSTRUCTOR/DESTRUCTOR
		public _STAGEDATA_() {
			if (g_StageGroup[uGroup] == null) {
				g_StageGroup[uGroup] = new List<_STAGEDATA_>();
			}
			
			if (g_uMaxStageGroup < uGroup) {
				g_uMaxStageGroup = uGroup;
			}
			g_StageGroup[uGroup].Add(this);
			
			// A floor already taken is logged and then overwritten, so the last stage read wins.
			if (cType == (byte)Type.TOWER_PARALLEL && GetParam_TowerParallel_Floor() != 0) {
				if (g_Towers[GetParam_TowerParallel_Floor()] != null) {
					Console.WriteLine("_STAGEDATA_.Load:g_Tower[" + GetParam_TowerParallel_Floor() + "] duplicated");
				}
				g_Towers[GetParam_TowerParallel_Floor()] = this;
			} else if (cType == (byte)Type.TOWER_REST && GetParam_TowerRest_Floor() != 0) {
				if (g_Towers[GetParam_TowerRest_Floor()] != null) {
					Console.WriteLine("_STAGEDATA_.Load:g_Tower[" + GetParam_TowerRest_Floor() + "] duplicated");
				}
				g_Towers[GetParam_TowerRest_Floor()] = this;
			}
		}
		#endregion
		
		#region VIRTUAL FUNCTION
		#endregion
		
		#region MEMBER FUNCTION
		public bool IsParallel() {
			return cType == (byte)Type.FIELD_PARALLEL || cType == (byte)Type.PERSONAL_PARALLEL
				|| cType == (byte)Type.GROUP_PARALLEL || cType == (byte)Type.GUILD_PARALLEL
				|| cType == (byte)Type.TOWER_PARALLEL;
		}
		
		/// <summary>
		/// nParam1 is read as the limit for field-parallel stages and as the floor for both tower
		/// types.
		/// </summary>
		public int GetParam_FieldParallel_Limit() {
			return nParam1;
		}
		
		public int GetParam_TowerParallel_Floor() {
			return nParam1;
		}
		
		public int GetParam_TowerParallel_Group() {
			return nParam2;
		}
		
		public int GetParam_TowerRest_Floor() {
			return nParam1;
		}
		
		public static void Load(List<Hashtable> Data_list) {
			_GAMEDATA_<_STAGEDATA_>.Load(Data_list);
			// Floors left empty are logged; tower-rest floors keep their group.
			for (uint i = 1; i < g_Towers.Length; ++i) {
				if (g_Towers[i] == null) {
					Console.WriteLine("_STAGEDATA_.Load:g_Tower[" + i + "] == null");
					continue;
				} else if (g_Towers[i].cType != (byte)Type.TOWER_PARALLEL) {
					continue;
				}
				
				// With 20 as the highest group, floors 1 to 10 go to group 21, 11 to 20 to group
				// 22 and 91 to 100 to group 30; the stage also stays in its original group's list.
				g_Towers[i].uGroup = g_uMaxStageGroup + (i - 1) / 10 + 1;
				if (g_StageGroup[g_Towers[i].uGroup] == null) {
					g_StageGroup[g_Towers[i].uGroup] = new List<_STAGEDATA_>();
				}
				g_StageGroup[g_Towers[i].uGroup].Add(g_Towers[i]);
			}
			// The loop needs the old maximum, so this comes after it; it reserves all ten tower
			// groups even if some get no floor.
			g_uMaxStageGroup += 10;
			
			// Trims the array to exactly g_uMaxStageGroup + 1 slots, so later indexing past that
			// throws.
			List<_STAGEDATA_>[] temparray = new List<_STAGEDATA_>[g_uMaxStageGroup + 1];
			Array.Copy(g_StageGroup, temparray, g_uMaxStageGroup + 1);
			g_StageGroup = temparray;
		}
		#endregion
		
	}
}
