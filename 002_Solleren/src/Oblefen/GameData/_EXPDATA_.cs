/*
 * Loads experience tables, one per "exp" column, and answers level and experience queries on them.
 * Load fills each table from rows carrying "level", trims it to its highest level plus one slot
 * repeating the last value, and publishes tables 0 and 1 as the player and guild tables, so it
 * must run before any lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Oblefen.GameData {
	// Data _EXPDATA_
	public class _EXPDATA_ : _GAMEDATA_<uint, _EXPDATA_> {
		#region CUSTOMIZED
		public static _EXPDATA_ g_PlayerExp = null;
		public static _EXPDATA_ g_GuildExp;
		private long[] qExp;
		#endregion
			
		#region SINGLETON
		#endregion
			
		#region CONSTRUCTOR/DESTRUCTOR
		#endregion
		
		#region VIRTUAL FUNCTION
		#endregion
		
		#region MEMBER FUNCTION
		public static void Load(List<Hashtable> Data_list) {
			if (m_datas != null)
				m_datas.Clear();
			// The first row's key count minus one is taken as the exp column count, so that row
			// needs "level" and every exp column.
			m_datas = new SortedList<uint, _EXPDATA_>(Data_list[0].Count - 1);
			int[] maxlevel = new int[Data_list[0].Count - 1];
			for (uint i = 0; i < maxlevel.Length; ++i) {
				_EXPDATA_ item = new _EXPDATA_();
				item.qExp = new long[300];
				m_datas.Add(i, item);
				maxlevel[i] = 0;
			}
			
			foreach(Hashtable datahash in Data_list) {
				if (!datahash.Contains("level")) { continue; }
				int level = Convert.ToInt32(datahash["level"]);
				foreach(string key in datahash.Keys) {
					if (!key.StartsWith("exp")) { continue; }
					uint expid = Convert.ToUInt32(key.Substring(3));
					m_datas[expid].qExp[level] = Convert.ToInt64(datahash[key]);
					if (maxlevel[expid] < level) {
						maxlevel[expid] = level;
					}
				}
			}
			
			foreach (KeyValuePair<uint, _EXPDATA_> iter in m_datas) {
				// Length becomes max level plus 2, e.g. 5 for max level 3, which GetMaxLevel
				// undoes.
				Array.Resize(ref iter.Value.qExp, maxlevel[iter.Key]+2);
				iter.Value.qExp[iter.Value.qExp.Length - 1] = iter.Value.qExp[iter.Value.qExp.Length - 2];
			}
			
			g_PlayerExp = m_datas[0];
			g_GuildExp = m_datas[1];
		}
		
		public byte FindLevel(long exp) {
			int idx = Array.BinarySearch(qExp, exp);
			if (~idx >= qExp.Length - 1) {
				return (byte)(qExp.Length - 2);
			} else if (idx > 0) {
				return (byte)idx;
			} else if (idx == 0) {
				return 1;
			} else {
				// Otherwise ~idx is the first entry above exp, so the level is one less: in
				// {0,0,100,300,300}, exp 150 gives ~idx 3 and level 2.
				return (byte)(~idx - 1);
			}
		}
		
		public long GetExp(byte level) {
			if (level > GetMaxLevel()) {
				level = GetMaxLevel();
			}
			
			return qExp[level];
		}
		
		public byte GetMaxLevel() {
			return (byte)(qExp.Length - 2);
		}
		
		public long GetMaxExp() {
			return GetExp(GetMaxLevel());
		}
		#endregion
		
	}
}
