/*
 * Defines a job's limits, default gear, attribute curve and magic groups. The constructor stores
 * the "attr" pairs by level, parses learn_magic into group ids, splits them and the usable_magic
 * groups into passive and castable sets, and raises the shared MaxID. LerpAttrib serves per-level
 * attributes from a cache filled on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Oblefen.GameData {
	// Data _JOBDATA_
	public class _JOBDATA_ : _GAMEDATA_<_JOBDATA_> {
	
		#region GENERATED CODE
		public const byte MASTER_JOB_LIMIT_LEVEL = 50;
		public const int CHANGE_JOB_STUN_TIME = 2500;
		public const int MAX_OWN_JOBS = 9;
		public uint uFlag = _GAMEDATA_<uint, _JOBDATA_>.GetUInt("flag");
		public string pName = _GAMEDATA_<uint, _JOBDATA_>.GetString("name");
		public byte cLevelLimit = _GAMEDATA_<uint, _JOBDATA_>.GetByte("level_limit");
		public uint uReplace = _GAMEDATA_<uint, _JOBDATA_>.GetUInt("replace");
		public uint uDefaultSuit = _GAMEDATA_<uint, _JOBDATA_>.GetUInt("default_suit");
		public uint uDefaultWeapon = _GAMEDATA_<uint, _JOBDATA_>.GetUInt("default_weapon");
		public uint uDefaultShield = _GAMEDATA_<uint, _JOBDATA_>.GetUInt("default_shield");
		private SortedList<byte, _ATTRIBDATA_> attrkey = new SortedList<byte, _ATTRIBDATA_>();
		private _ATTRIBDATA_[] attrcache = new _ATTRIBDATA_[200];
		public uint[] uNormalAttack = _GAMEDATA_<uint, _JOBDATA_>.GetUIntArray("normal_attack");
		public HashSet<uint> uLearnMagic = new HashSet<uint>();
		public string pLearnMagic = _GAMEDATA_<uint, _JOBDATA_>.GetString("learn_magic");
		public HashSet<uint> uCastableMagic = new HashSet<uint>();
		public HashSet<uint> uPassiveMagic = new HashSet<uint>();
		public _EXPDATA_ ExpData = _GAMEDATA_<uint, _EXPDATA_>.GetData(_GAMEDATA_<uint, _JOBDATA_>.GetUInt("exp"));
		public string pComment = _GAMEDATA_<uint, _JOBDATA_>.GetString("comment");
		#endregion
		
		#region CUSTOMIZED
		public static uint MaxID { get; protected set; }
		#endregion
			
		#region SINGLETON
		#endregion
			
		#region CONSTRUCTOR/DESTRUCTOR
		public _JOBDATA_() {
			uint[] _attr = _GAMEDATA_<uint, _JOBDATA_>.GetUIntArray("attr");
			// "attr" is read as pairs of level then attribute id, e.g. {1, 500, 10, 501}; pairs
			// whose id has no data are skipped, a trailing odd entry is ignored, and a repeated
			// level makes SortedList.Add throw.
			for (int i = 1; i < _attr.Length; i+= 2) {
				_ATTRIBDATA_ item = _GAMEDATA_<uint, _ATTRIBDATA_>.GetData(_attr[i]);
				if (item == null) {
					continue;
				}
				
				attrkey.Add((byte)_attr[i-1], item);
				attrcache[(byte)_attr[i-1]] = item;
			}
			
			for (int i = 0; i < pLearnMagic.Length; i++) {
				// Each run of three digits becomes one group id and is consumed whole, so
				// "101,205" gives 101 and 205, while "1234" gives 123 and drops the 4.
				if (i + 2 < pLearnMagic.Length &&
					pLearnMagic[i] >= '0' && pLearnMagic[i] <= '9' &&
					pLearnMagic[i+1] >= '0' && pLearnMagic[i+1] <= '9' &&
					pLearnMagic[i+2] >= '0' && pLearnMagic[i+2] <= '9') {
					uLearnMagic.Add((uint)(pLearnMagic[i]-'0')*100 + (uint)(pLearnMagic[i+1]-'0')*10 + (uint)(pLearnMagic[i+2]-'0'));
					i += 2;
				}
			}
			
			// An id of 0, e.g. from "000", is removed before classification.
			uLearnMagic.Remove(0);
			
			foreach(uint magicgroup in uLearnMagic) {
				_MAGICDATA_ item = _MAGICDATA_.GetMagicGroupLevel(magicgroup, 1);
				if (item == null) {
					continue;
				}
				// A level-1 magic targeting SELF marks the group passive; groups with no level-1
				// magic are left out of both sets.
				if ((byte)item.cTarget == (byte)_MAGICDATA_.Target.SELF) {
					uPassiveMagic.Add(magicgroup);
				} else {
					uCastableMagic.Add(magicgroup);
				}
			}
			foreach(uint magicgroup in _GAMEDATA_<uint, _JOBDATA_>.GetUIntArray("usable_magic")) {
				_MAGICDATA_ item = _MAGICDATA_.GetMagicGroupLevel(magicgroup, 1);
				if (item == null) {
					continue;
				}
				if ((byte)item.cTarget == (byte)_MAGICDATA_.Target.SELF) {
					uPassiveMagic.Add(magicgroup);
				} else {
					uCastableMagic.Add(magicgroup);
				}
			}
			
			// Static and only raised, so it holds the largest id of any job constructed.
			if (this.id > MaxID) {
				MaxID = this.id;
			}
		}
		#endregion
		
		#region VIRTUAL FUNCTION
		#endregion
		
		#region MEMBER FUNCTION
		public bool CanUseMagic(uint group) {
			// Non-job groups are open to every job; job groups must be in the castable set, so
			// passive ones return false.
			if (!_MAGICDATA_.IsJobMagic(group)) {
				return true;
			} else {
				return uCastableMagic.Contains(group);
			}
		}
		
		public _ATTRIBDATA_ LerpAttrib(byte level) {
			if (level <= 0) {
				return _ATTRIBDATA_.g_EmptyAttrib;
			}
			
			if (attrcache[level] != null) {
				return attrcache[level];
			} else if (attrkey.Count == 1) {
				return attrkey.Values[0];
			} else if (attrkey.Count == 0) {
				return _ATTRIBDATA_.g_EmptyAttrib;
			}
			
			// find
			int idx = BinarySearchList.BinarySearch(attrkey.Keys, level, 0, attrkey.Count, attrkey.Comparer);
			if (idx >= 0) {
				attrcache[level] = attrkey.Values[idx];
				return attrcache[level];
			}
				
			// first-deposit interpolation
			_ATTRIBDATA_ pLow, pHigh;
			int nLvDiff, nEquiv;
			// With keys {10,20,30}: level 15 gives ~idx 1, blending keys 10 and 20 with nLvDiff 5
			// and nEquiv 10; level 5 gives ~idx 0, blending the empty set toward key 10 with 4 and
			// 9; level 40 reuses keys 20 and 30 with 20 and 10.
			if (~idx == 0) {
				pLow = _ATTRIBDATA_.g_EmptyAttrib;
				pHigh = attrkey.Values[0];
				nLvDiff = level - 1;
				nEquiv = attrkey.Keys[0] - 1;
			} else if (~idx >= attrkey.Count) {
				pLow = attrkey.Values[attrkey.Count-2];
				pHigh = attrkey.Values[attrkey.Count-1];
				nLvDiff = level - attrkey.Keys[attrkey.Count - 2];
				nEquiv = attrkey.Keys[attrkey.Count-1] - attrkey.Keys[attrkey.Count-2];
			} else {
				pLow = attrkey.Values[~idx-1];
				pHigh = attrkey.Values[~idx];
				nLvDiff = level - attrkey.Keys[~idx-1];
				nEquiv = attrkey.Keys[~idx] - attrkey.Keys[~idx-1];
			}
			attrcache[level] = _ATTRIBDATA_.Lerp(pLow, pHigh, nLvDiff, nEquiv);
			return attrcache[level];
		}
		#endregion
		
	}
}
