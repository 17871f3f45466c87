/*
 * Defines a pet: name, model, race, experience table, skill lists and an attribute curve by level.
 * The constructor stores each "attr" pair of level and attribute id whose data exists, and
 * LerpAttrib answers per-level attributes from a cache, an exact key, or a blend of the two
 * neighbouring keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Oblefen.GameData {
	public class _PETDATA_ : _GAMEDATA_<_PETDATA_> {
	
		#region GENERATED CODE
		public string pName = _GAMEDATA_<uint, _PETDATA_>.GetString("name");
		public uint uPrefeb = _GAMEDATA_<uint, _PETDATA_>.GetUInt("prefeb");
		public byte cRace = _GAMEDATA_<uint, _PETDATA_>.GetByte("race");
		public _EXPDATA_ ExpData = _GAMEDATA_<uint, _EXPDATA_>.GetData(_GAMEDATA_<uint, _PETDATA_>.GetUInt("exp"));
		private SortedList<byte, _ATTRIBDATA_> attrkey = new SortedList<byte, _ATTRIBDATA_>();
		private _ATTRIBDATA_[] attrcache = new _ATTRIBDATA_[200];
		public uint[] uAttackSkill = _GAMEDATA_<uint, _PETDATA_>.GetUIntArray("attack_skill");
		public uint[] uHealSkill = _GAMEDATA_<uint, _PETDATA_>.GetUIntArray("heal_skill");
		public uint[] uAssistSkill = _GAMEDATA_<uint, _PETDATA_>.GetUIntArray("assist_skill");
		public float fShadow = _GAMEDATA_<uint, _PETDATA_>.GetFloat("shadow");
		#endregion
		
		#region CUSTOMIZED
		#endregion
			
		#region SINGLETON
		#endregion
			
		#region CONSTRUCTOR/DESTRUCTOR
		public _PETDATA_() {
			uint[] _attr = _GAMEDATA_<uint, _PETDATA_>.GetUIntArray("attr");
			// Odd entries are attribute ids, each preceded by its level; a missing id skips the
			// pair and a repeated level makes SortedList.Add throw.
			for (int i = 1; i < _attr.Length; i+= 2) {
				_ATTRIBDATA_ item = _GAMEDATA_<uint, _ATTRIBDATA_>.GetData(_attr[i]);
				if (item == null) {
					continue;
				}
				
				attrkey.Add((byte)_attr[i-1], item);
				attrcache[(byte)_attr[i-1]] = item;
			}
		}
		#endregion
		
		#region VIRTUAL FUNCTION
		#endregion
		
		#region MEMBER FUNCTION
		public _ATTRIBDATA_ LerpAttrib(byte level) {
			if (level <= 0) {
				return _ATTRIBDATA_.g_EmptyAttrib;
			}
			
			// Cached levels return at once; with one key that value serves every uncached level,
			// and with none the empty set does.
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
			// With keys {5, 25}: level 3 gives ~idx 0, nLvDiff 2, nEquiv 4 from the empty set;
			// level 15 gives ~idx 1, nLvDiff 10, nEquiv 20; level 30 gives ~idx 2, nLvDiff 25,
			// nEquiv 20.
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
