/*
 * Holds one server set entry: server type, addresses, database settings, ports, ids, map folder,
 * an optional date window and check type lists. The constructor appends every instance to the
 * static g_TypeMap list for its cServerType, and GetDataWithType hands that list back.
 */
using System;
using System.Collections.Generic;
namespace Oblefen.GameData {
	public class _SETDATA_ : _GAMEDATA_<_SETDATA_> {
	
		#region GENERATED CODE
		public byte cServerType = _GAMEDATA_<uint, _SETDATA_>.GetByte("type");
		public string pIP = _GAMEDATA_<uint, _SETDATA_>.GetString("ip");
		public string pDbHost = _GAMEDATA_<uint, _SETDATA_>.GetString("DbHost");
		public string pDbUser = _GAMEDATA_<uint, _SETDATA_>.GetString("DbUser");
		public string pDbPasswd = _GAMEDATA_<uint, _SETDATA_>.GetString("DbPasswd");
		public string pDbName = _GAMEDATA_<uint, _SETDATA_>.GetString("DbName");
		public ushort wC2MPort = _GAMEDATA_<uint, _SETDATA_>.GetUShort("c2mPort");
		public ushort wC2EPort = _GAMEDATA_<uint, _SETDATA_>.GetUShort("c2ePort");
		public ushort wC2APort = _GAMEDATA_<uint, _SETDATA_>.GetUShort("c2aPort");
		public ushort wM2EPort = _GAMEDATA_<uint, _SETDATA_>.GetUShort("m2ePort");
		public ushort wE2APort = _GAMEDATA_<uint, _SETDATA_>.GetUShort("e2aPort");
		public ushort wLPort = _GAMEDATA_<uint, _SETDATA_>.GetUShort("lPort");
		public byte cLogID = _GAMEDATA_<uint, _SETDATA_>.GetByte("logID");
		public byte cEntryID = _GAMEDATA_<uint, _SETDATA_>.GetByte("entryID");
		public byte cAccountID = _GAMEDATA_<uint, _SETDATA_>.GetByte("accountID");
		public byte cSet = _GAMEDATA_<uint, _SETDATA_>.GetByte("set");
		public byte cSubset = _GAMEDATA_<uint, _SETDATA_>.GetByte("subset");
		public byte cMapset = _GAMEDATA_<uint, _SETDATA_>.GetByte("mapset");
		public string pMapFolder = _GAMEDATA_<uint, _SETDATA_>.GetString("mapfolder");
		public uint uServerNameID = _GAMEDATA_<uint, _SETDATA_>.GetUInt("snameID");
		public byte cOauth = _GAMEDATA_<uint, _SETDATA_>.GetByte("oauth");
		/// <summary>
		/// When fromyear is nonzero the window start is the tick count of that year, month and day,
		/// else 0; an invalid month or day makes the DateTime constructor throw during
		/// construction. ltoDate follows the same rule.
		/// </summary>
		public long lfromDate = (_GAMEDATA_<uint, _SETDATA_>.GetInt("fromyear") != 0 ? new DateTime(_GAMEDATA_<uint, _SETDATA_>.GetInt("fromyear"), _GAMEDATA_<uint, _SETDATA_>.GetInt("frommonth"), _GAMEDATA_<uint, _SETDATA_>.GetInt("fromday")).Ticks : 0);
		public long ltoDate = (_GAMEDATA_<uint, _SETDATA_>.GetInt("toyear") != 0 ? new DateTime(_GAMEDATA_<uint, _SETDATA_>.GetInt("toyear"), _GAMEDATA_<uint, _SETDATA_>.GetInt("tomonth"), _GAMEDATA_<uint, _SETDATA_>.GetInt("today")).Ticks : 0);
		public int[] nCheckType = _GAMEDATA_<uint, _SETDATA_>.GetIntArray("checktype");
		public int[] nParseType = _GAMEDATA_<uint, _SETDATA_>.GetIntArray("parsetype");
		public int[] nReCheckType = _GAMEDATA_<uint, _SETDATA_>.GetIntArray("rechecktype");
		public byte cTargetMap = _GAMEDATA_<uint, _SETDATA_>.GetByte("targetmap");
		#endregion
		
		#region CUSTOMIZED
		/// <summary>
		/// Keyed by server type and sorted by it; entries are added by the constructor and this
		/// class never removes them.
		/// </summary>
		private static SortedDictionary<byte, List<_SETDATA_>> g_TypeMap = new SortedDictionary<byte, List<_SETDATA_>>();
		#endregion
			
		#region SINGLETON
		#endregion
			
		#region CONSTRUCTOR/DESTRUCTOR
		public _SETDATA_() {
			List<_SETDATA_> ServerTypeList = null;
			// The first instance of a type creates its list; later ones append, keeping
			// construction order.
			if (!g_TypeMap.TryGetValue(cServerType, out ServerTypeList)) {
				ServerTypeList = new List<_SETDATA_>();
				g_TypeMap.Add(cServerType, ServerTypeList);
			}
			ServerTypeList.Add(this);
		}
		#endregion
		
		#region VIRTUAL FUNCTION
		#endregion
		
		#region MEMBER FUNCTION
		public static List<_SETDATA_> GetDataWithType(byte cServerType) {
			List<_SETDATA_> ServerTypeList = null;
			// Returns the stored list itself, so changes by a caller show in later lookups; an
			// unknown type gives null.
			if (g_TypeMap.TryGetValue(cServerType, out ServerTypeList)) {
				return ServerTypeList;
			}
			return null;
		}
		#endregion
		
	}
}
