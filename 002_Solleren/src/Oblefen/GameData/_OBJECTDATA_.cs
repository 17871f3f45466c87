/*
 * Holds objects placed in map areas, each stored under a 64-bit key: area id in the high 32 bits,
 * tag in the next 8 bits, and a running index in the low 24 bits. Load hands the static key
 * function to the generic loader. Each constructed row that is an enabled generator then records
 * its key on the monster it spawns, so stage and monster data must be loaded first. Lookups
 * rebuild the same key layout for one area-tag pair, for every row of that pair, or for a whole
 * area. The random-position helpers pick one matching row at random and scatter a point around it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Oblefen.GameData
{
	public class _OBJECTDATA_ : _GAMEDATA_<ulong, _OBJECTDATA_>
	{
        /// <summary>
        /// Bits of cFlag. The constructor records a generator on its monster only when ENABLE is
        /// set.
        /// </summary>
        public const byte VISIBLE = 0x01;
        public const byte ENABLE  = 0x02;

        public enum Type : int {
            PLAYER = 0      // 플레이어
            ,MONSTER        // 몬스터
            ,PET            // 펫
            ,TALKABLE       // 이벤트 대화가 가능한 오브젝트(주로 Npc)
            ,COLLIDER       // 충돌 트리거
            ,TIMER          // 타이머
            ,GEN            // 지역 몬스터 제너레이터
            ,OBJ            // 파괴 오브젝트 및 상호작용 오브젝트
        }

        public byte tag = GetByte("tag");              // 클라이언트에서 사용하는 추적 번호
        public Type cType = (Type)GetByte("type", (byte)Type.OBJ);           // 오브젝트 타입
        public string pName = GetString("name");            // 이름
        public byte cFlag = GetByte("flag");                // 상태

        public uint uPrefeb = GetUInt("prefeb");            // 프리팹 번호
        public Solleren.Network.Protocols.Structure.Vector2D pos = new Solleren.Network.Protocols.Structure.Vector2D(GetFloat("x"), GetFloat("y")); // XY 좌표
        public byte cDirection = GetByte("dir");                  // 방향
        public float fRange = GetFloat("range");             // 오브젝트 추가 범위

        public int nAction = GetInt("action");               // 트리거 타입일 경우 트리거 발동으로 인해 실행시킬 이벤트 코드
        private int nParam1 = GetInt("param1");              // 각 유형별 정보
        private int nParam2 = GetInt("param2");              // 각 유형별 정보
        private int nParam3 = GetInt("param3");              // 각 유형별 정보
        private int nParam4 = GetInt("param4");              // 각 유형별 정보
        private int nParam5 = GetInt("param5");              // 각 유형별 정보
        private int nParam6 = GetInt("param6");              // 각 유형별 정보

        /// <summary>
        /// Set once by the static constructor and passed to the generic loader by Load; it derives
        /// each row's key from that row's own fields.
        /// </summary>
        protected static KeyFunc m_KeyFunc;
        private static ulong m_qLastKey = 0;

        static _OBJECTDATA_()
        {
            // Reads area_id and tag from the row being loaded and returns false with key 0 when
            // either is 0.
            m_KeyFunc = delegate (out ulong key)
            {
                key = 0;

                uint uAreaID = GetUInt("area_id");
                if (uAreaID == 0)
                {
                    return false;
                }

                byte cTag = GetByte("tag");
                if (cTag == 0)
                {
                    return false;
                }

                // For example, area 5 with tag 3 gives 0x0000000503000000; the low 24 bits stay
                // free for the running index.
                key = ((ulong)uAreaID) << 32;
                key = key | (((ulong)cTag) << 24);

                // Comparing the bits above 24 checks whether this row has the same area and tag as
                // the previous keyed row. If so, the key is one past the last one, so a second row
                // for area 5 tag 3 gets 0x0000000503000001. Numbering only continues across
                // consecutive rows; any other pair in between resets the base.
                if ((m_qLastKey >> 24) == (key >> 24))
                {
                    key = ++m_qLastKey;
                }
                else
                {
                    m_qLastKey = key;
                }

                return true;
            };
        }

        public _OBJECTDATA_()
        {
            // The area id is recovered from the high 32 bits of the key the loader assigned to
            // this row.
            ulong key = GetKey();
            uint areaID = (uint)(key >> 32);
            _STAGEDATA_ stageData = _GAMEDATA_<uint, _STAGEDATA_>.GetData(areaID);
            if (stageData != null &&
                cType == Type.GEN &&
                (cFlag & ENABLE) != 0)
            {
                // Generators in stages of type 2, 3, 4 or 6 are never recorded on any monster.
                if (stageData.cType == 2 ||
                   stageData.cType == 3 ||
                   stageData.cType == 4 ||
                   stageData.cType == 6)
                {
                    return;
                }

                _MONSTERDATA_ monsterData = _GAMEDATA_<uint, _MONSTERDATA_>.GetData((uint)nParam1);
                if (monsterData != null)
                {
                    // When the monster belongs to a group with a representative entry, the
                    // location goes to that entry instead of the monster itself.
                    _MONSTERDATA_ groupData = _MONSTERDATA_.GetDataByGroup(monsterData.uGroup);
                    if (groupData != null)
                    {
                        groupData.m_Location.Add(key);
                    }
                    else
                    {
                        monsterData.m_Location.Add(key);
                    }
                }                
            }
        }

        /// <summary>
        /// Must be used instead of the generic Load, because only this overload supplies the
        /// area-tag key function.
        /// </summary>
        public static void Load(List<Hashtable> Data_list)
        {
            _OBJECTDATA_.Load(Data_list, m_KeyFunc);
        }

        /// <summary>
        /// Returns only the first row of the pair, whose index bits are zero; later rows with the
        /// same area and tag are reached through RangeData.
        /// </summary>
        public static _OBJECTDATA_ GetData(uint areaid, byte tag)
        {
            ulong key = ((ulong)areaid) << 32;
            key = key | ((ulong)tag) << 24;
            return _OBJECTDATA_.GetData(key);
        }

        /// <summary>
        /// Covers every index under the pair. For area 5 tag 3 the range is 0x0000000503000000 to
        /// 0x0000000503FFFFFF.
        /// </summary>
        public static List<_OBJECTDATA_> RangeData(uint areaid, byte tag)
        {
            ulong key1 = ((ulong)areaid) << 32;
            key1 = key1 | ((ulong)tag) << 24;
            ulong key2 = key1 | (ulong)0x0FFFFFF;

            return _OBJECTDATA_.RangeData(key1, key2);
        }

        /// <summary>
        /// Covers every tag and index in the area, from area&lt;&lt;32 to area&lt;&lt;32 |
        /// 0xFFFFFFFF.
        /// </summary>
        public static List<_OBJECTDATA_> RangeData(uint areaid)
        {
            ulong key1 = ((ulong)areaid) << 32;
            ulong key2 = ((ulong)areaid) << 32;
            key1 = key1 | ((ulong)0x0000000000000000);
            key2 = key2 | ((ulong)0x00000000FFFFFFFF);

            return _OBJECTDATA_.RangeData(key1, key2);
        }

        /// <summary>
        /// With no matching rows, this returns ZERO and dir 0. Otherwise the offset is bounded by
        /// the chosen row's fRange.
        /// </summary>
        public static Solleren.Network.Protocols.Structure.Vector2D RandomObjectPos(uint areaid, byte tag, out byte dir)
        {
            dir = 0;

            List<_OBJECTDATA_> data = _OBJECTDATA_.RangeData(areaid, tag);
            if (data.Count <= 0)
            {
                return Solleren.Network.Protocols.Structure.Vector2D.ZERO;
            }


            _OBJECTDATA_ value = data[Random.GetRandomInt(data.Count)];
            dir = value.cDirection;
            return value.pos + Random.GetRandomVector(value.fRange);
        }

        /// <summary>
        /// Same as the overload above, but the scatter radius is the caller's fRange instead of the
        /// row's own.
        /// </summary>
        public static Solleren.Network.Protocols.Structure.Vector2D RandomObjectPos(uint areaid, byte tag, out byte dir, float fRange)
        {
            dir = 0;

            List<_OBJECTDATA_> data = _OBJECTDATA_.RangeData(areaid, tag);
            if (data.Count <= 0)
            {
                return Solleren.Network.Protocols.Structure.Vector2D.ZERO;
            }

            _OBJECTDATA_ value = data[Random.GetRandomInt(data.Count)];
            dir = value.cDirection;
            return value.pos + Random.GetRandomVector(fRange);
        }

        /// <summary>
        /// Shared result buffers for the multi-pick overload. Each call clears and refills them, so
        /// a caller that keeps a result must copy it before the next call.
        /// </summary>
        static List<Solleren.Network.Protocols.Structure.Vector2D> m_RandomPos = new List<Solleren.Network.Protocols.Structure.Vector2D>();
        static List<byte> m_RandomDir = new List<byte>();

        /// <summary>
        /// Draws count rows with replacement, so one row can be picked more than once. dir is the
        /// same static list, index-aligned with the returned positions; when nothing matches, both
        /// come back empty.
        /// </summary>
        public static List<Solleren.Network.Protocols.Structure.Vector2D> RandomObjectPos(uint areaid, byte tag, int count, out List<byte> dir)
        {
            m_RandomPos.Clear();
            m_RandomDir.Clear();
            dir = m_RandomDir;

            List<_OBJECTDATA_> data = _OBJECTDATA_.RangeData(areaid, tag);
            if (data.Count <= 0)
            {
                return m_RandomPos;
            }

            for (int i = 0; i < count; ++i)
            {
                _OBJECTDATA_ value = data[Random.GetRandomInt(data.Count)];
                m_RandomPos.Add(value.pos + Random.GetRandomVector(value.fRange));
                m_RandomDir.Add(value.cDirection);
            }

            return m_RandomPos;
        }

        public int GetParam_MonsterMonsterID()
        {
            // 몬스터 전용
            return nParam1;
        }

        public int GetParam_GenMonsterID()
        {
            return nParam1;
        }

        public bool GetParam_TimerLoop()
        {
            // 타이머 전용
            return (nParam1 == 0) ? false : true;
        }

        /// <summary>
        /// param2 holds milliseconds; for example, 1500 becomes 1.5 seconds.
        /// </summary>
        public float GetParam_TimerTime()
        {
            // 타이머 전용
            return ((float)nParam2) / 1000.0f;
        }

        public int GetParam_GenCount()
        {
            // 제너레이터 전용
            return nParam3;
        }

        public int GetParam_GenTotalCount()
        {
            // 제너레이터 전용
            return nParam4;
        }

        public int GetParam_GenDieAction()
        {
            // 제너레이터 전용
            return nParam5;
        }

        /// <summary>
        /// The cast keeps only the low 8 bits of param6; for example, 300 becomes 44.
        /// </summary>
        public byte GetParam_GenLevel()
        {
            // 제너레이터 전용
            return (byte)nParam6;
        }
	}
}
