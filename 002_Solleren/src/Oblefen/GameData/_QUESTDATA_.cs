/*
 * Builds quest rows and, while constructing each one, files its id into lookup tables held here
 * and on stage, monster and item rows. These tables cover source and finishing NPCs per stage,
 * talk targets, hunted monsters, goal items, recommended quests by level, the continents of source
 * maps, and the quests waiting on each prerequisite. Stage, monster, monster-group and item data
 * must already be loaded when quests are built; otherwise the null checks skip those
 * registrations. Quests flagged FLAG_MISSION_CLOSE are stored but registered nowhere. Once every
 * quest exists, InitTakeNarrate builds each quest's acceptance tip, which needs the names of other
 * quests, stages and objects.
 */
using System.Collections.Generic;

namespace Oblefen.GameData
{
	public class _QUESTDATA_ : _GAMEDATA_<_QUESTDATA_>
	{
        public const uint FLAG_RECOMMEND = 0x00000008;
        /// <summary>
        /// A quest with FLAG_DIRECTLY is never filed under its source or finishing NPC; the
        /// constructor gives it FLAG_RECOMMEND instead.
        /// </summary>
        public const uint FLAG_DIRECTLY = 0x00000010;
        public const uint FLAG_PRIORITY = 0x00000020;
        public const uint FLAG_Activity = 0x00000040;
        public const uint FLAG_MISSION_CLOSE = 0x00000080;
        public const uint BEGINNER_TUTORIAL_START_ID = 3;
        public const uint BEGINNER_TUTORIAL_END_ID = 24;

        #region ENUM
        public enum QuestFinishAct : byte
        {
            NOTHING = 0,
            ASK_TAKE_QUEST,
            AUTO_TAKE_QUEST,
            TRANS_MAP_TAG,
            SET_AP,
        };
        
        public enum QuestGoalType : byte
        {
            NOTHING = 0,
            GET_ITEM,
            TRANS_ITEM,
            KILL_NPC,
            HUNTING,
            ZONE_TIME_THROUGH,
            ZONE_SCORE,
            ACTION,
            MAP_TRIGGER_ACTION,
            TALK_NPC,
            FIND_ITEM,
            KILL_NPC_GROUP,
            HUNTING_GROUP,
            OWNER_ITEM,
        };

        /// <summary>
        /// Goal kinds the quest list gives their own icons; they follow QuestGoalType.
        /// </summary>
        public enum GOAL_TYPE : byte
        {
            /// <summary>
            /// The numbering continues after OWNER_ITEM (13), so these run from 14 to 18 and share
            /// the byte range used in cGoalType.
            /// </summary>
            GOAL_TYPE_EFFECT_USE = (byte)QuestGoalType.OWNER_ITEM + 1,
            GOAL_TYPE_BOSS_KILL,
            GOAL_TYPE_DEVA_KILL,
            GOAL_TYPE_ITEM_USE,
            GOAL_TYPE_MOB_MULTI_KILL,
        };

        /// <summary>
        /// Bits of uFlag beside the FLAG_ constants: siege quests stay out of the quest tree, and a
        /// quest with NO_COMPLETE_EFFECT finishes without the on-screen completion message.
        /// </summary>
        public enum FLAG : uint
        {
            CATEGORY_SIEGE = 0x00000100,
            NO_COMPLETE_EFFECT = 0x00000200,
        };
        #endregion

        /// <summary>
        /// Maps a prerequisite quest id to the set of quests that list it in uPreQuest. Filled by
        /// the constructor, and it only grows.
        /// </summary>
        public static SortedList<uint, HashSet<uint>> m_PreQuestList = new SortedList<uint, HashSet<uint>>();
        /// <summary>
        /// Maps a recommended level to the ids of quests flagged FLAG_RECOMMEND at that level.
        /// </summary>
        public static SortedList<uint, HashSet<uint>> m_RecommendQuestByLevel = new SortedList<uint, HashSet<uint>>();
        /// <summary>
        /// Maps a continent index from 0 to 4, chosen in the constructor from the source map, to
        /// the ids of maps that hand out quests.
        /// </summary>
        public static SortedList<byte, HashSet<uint>> m_QuestCatchStageID = new SortedList<byte, HashSet<uint>>();

        /// <summary>
        /// Not read from data. The constructor clears it for quests that are not mission-closed,
        /// and InitTakeNarrate fills it.
        /// </summary>
        public string pTakeTipNarrate;

        public uint uInherit = GetUInt("inherit");              // 에셋 데어터 상속
        public string pName = GetString("name");           // 퀘스트 이름
        public uint uFlag= GetUInt("flag");             // 분류
        public byte cPage = GetByte("page");             // 분류     페이지
        public uint uIcon = GetUInt("pic");              // 퀘스트 아이콘
        public int nRepeat = GetInt("repeat");            // 반복 횟수 0무한, 1~3정해진 반복 횟수 0이면 1개
        public ushort nLevel = GetUShort("level");          // 수락 권장 레벨
        public uint[] uPreQuest = GetUIntToArray("prequest", 3);
        public byte[] cCondType = GetByteToArray("cond_type", 2); // 퀘스트 수락 조건 타입
        public byte cCondAlign = GetByte("cond_align");             // 조건 판정 룰
        public int[] nCondParam = GetintToArray("cond_param", 2);   // 수락 조건 타입의 근거가 되는 값

        public uint uSrcNpc = GetUInt("src_npc");          // 퀘스트 제공자 NPC ID
        public uint uSrcMap = GetUInt("src_map");          // 퀘스트 제공자 MAP ID

        public uint uDestNpc = GetUInt("dest_npc");         // 퀘스트 완료자 NPC ID
        public uint uDestMap = GetUInt("dest_map");         // 퀘스트 완료자 MAP ID

        public uint uLimitTime = GetUInt("limit_time");       // 제한 시간

        public byte[] cGoalType  = GetByteToArray("goal_type", 3); // 퀘스트 완료조건 타입
        public int[,] nGoalParam = GetintToArray2("goal", 3, "_param", 6); // 퀘스트 완료 조건의 근거가 되는 값

        public byte[] cFinishAct = GetByteToArray("finish_act", 2);    // 퀘스트 완료시 취할 조취
        public int[,] nFinishActParam = GetintToArray2("finish_act", 2, "_param", 3); // 퀘스트 완료시 취할 조취에 필요한 값

        public uint uPrizeExp = GetUInt("prize_exp");        // 보상 Exp
        public uint uPrizeCExp = GetUInt("prize_cexp");       // 보상 ClassExp
        public uint uPrizeGExp = GetUInt("prize_gexp");       // 보상 길드 Exp
        public uint uPrizeGold = GetUInt("prize_gold");       // 보상 Gold
        public uint[] uPrizeItem = GetUIntToArray("prize_item", 4); // 보상 아이템 목록
        public uint[] uPrizeItemNum = GetUIntToArray("prize_itemnum", 4); // 보상 아이템 갯수

        public uint uDestroyMsg = GetUInt("destroy_msg");     // 파기 메시지 ID

        public uint uTakeMsg = GetUInt("take_msg");        // 수주 대사 ID
        public uint uTakeNextMsg = GetUInt("take_next_msg");    // 서브 수주 대사 ID

        public uint uFinishMsg = GetUInt("finish_msg");      // 진행중 대사 ID
        public uint uFinishNextMsg = GetUInt("finish_next_msg"); // 완료 대사 ID

        public string pTakeNarrate = GetString("take_narrate");       // 완료 퀘스트 설명
        public string pFinishNarrate = GetString("finish_narrate");     // 완료 퀘스트 설명
        public string pGoalNarrate = GetString("goal_narrate");       // 진행 퀘스트 조건 설명
        public string pGoalFinishNarrate = GetString("goal_finish_narrate");  // 완료 퀘스트 조건 설명

		public _QUESTDATA_()
		{
            // A level of 0 is raised to 1, so every quest has a level of at least 1 from here on,
            // including the key used in m_RecommendQuestByLevel.
            if (nLevel == 0)
            {
                nLevel = 1;
            }

            // Mission-closed quests skip everything below, so they appear in none of the lookup
            // tables and keep a null pTakeTipNarrate until InitTakeNarrate runs.
            if ((uFlag & FLAG_MISSION_CLOSE) == 0)
            {
                if ((uFlag & FLAG_DIRECTLY) == 0)
                {
                    if (uSrcMap > 0 &&
                        uSrcNpc > 0)
                    {
                        _STAGEDATA_ stage_data = _GAMEDATA_<uint, _STAGEDATA_>.GetData(uSrcMap);
                        if (stage_data != null)
                        {
                            HashSet<uint> list;
                            // The source NPC id is used as the tag key in the source stage's
                            // table, which creates the set the first time that NPC is seen.
                            if (stage_data.m_Tag2QuestCatch.TryGetValue(uSrcNpc, out list) == false)
                            {
                                list = new HashSet<uint>();
                                stage_data.m_Tag2QuestCatch[uSrcNpc] = list;
                            }
                            list.Add(id);

                            byte continent = 0;
                            // 트리스탄
                            switch (uSrcMap)
                            {
                                case 1:
                                case 5:
                                case 6:
                                case 7:
                                case 42:
                                    continent = 0;
                                    break;
                                // 여신전쟁
                                case 10:
                                case 13:
                                case 14:
                                case 15:
                                case 56:
                                    continent = 1;
                                    break;
                                // 발키리동
                                case 16:
                                case 17:
                                case 23:
                                case 24:
                                case 25:
                                    continent = 2;
                                    break;
                                //검은폭풍의땅
                                case 28:
                                case 30:
                                case 31:
                                case 32:
                                case 34:
                                    continent = 3;
                                    break;
                                // 월드툼
                                default:
                                    continent = 4;
                                    break;
                            }

                            if (m_QuestCatchStageID.TryGetValue(continent, out list) == false)
                            {
                                list = new HashSet<uint>();
                                m_QuestCatchStageID.Add(continent, list);
                            }
                            list.Add(uSrcMap);
                        }

                    }

                    if (uDestMap > 0 &&
                        uDestNpc > 0)
                    {
                        _STAGEDATA_ stage_data = _GAMEDATA_<uint, _STAGEDATA_>.GetData(uDestMap);
                        if (stage_data != null)
                        {
                            HashSet<uint> list;
                            if (stage_data.m_Tag2QuestFinish.TryGetValue(uDestNpc, out list) == false)
                            {
                                list = new HashSet<uint>();
                                stage_data.m_Tag2QuestFinish[uDestNpc] = list;
                            }
                            list.Add(id);
                        }
                    }
                }
                else
                {
                    // A direct quest is treated as recommended, so the block below files it by
                    // level.
                    uFlag |= FLAG_RECOMMEND;
                }



                // This runs before goals are indexed. Clearing goals 1 and 2 means a recommended
                // quest is registered for its first goal only.
                if ((uFlag & FLAG_RECOMMEND) != 0)
                {
                    HashSet<uint> list;
                    if (m_RecommendQuestByLevel.TryGetValue((uint)nLevel, out list) == false)
                    {
                        list = new HashSet<uint>();
                        m_RecommendQuestByLevel.Add((uint)nLevel, list);
                    }
                    list.Add(id);

                    // 권장 퀘스트는 처음거만 적용한다
                    for (int goal_index = 1; goal_index < 3; ++goal_index)
                    {
                        cGoalType[goal_index] = 0;
                    }
                }

                for (int goal_index = 0; goal_index < 3; ++goal_index)
                {
                    if (cGoalType[goal_index] == (byte)QuestGoalType.TALK_NPC)
                    {
                        // For a talk goal, param 0 is the stage id and param 1 the NPC tag in that
                        // stage; both must be positive.
                        if (nGoalParam[goal_index,0] > 0 &&
                            nGoalParam[goal_index,1] > 0)
                        {
                            _STAGEDATA_ stage_data = _GAMEDATA_<uint, _STAGEDATA_>.GetData(
                                                        (uint)nGoalParam[goal_index,0]);
                            if (stage_data != null)
                            {
                                HashSet<uint> list;
                                if (stage_data.m_Tag2QuestTalk.TryGetValue((uint)nGoalParam[goal_index,1], out list) == false)
                                {
                                    list = new HashSet<uint>();
                                    stage_data.m_Tag2QuestTalk[(uint)nGoalParam[goal_index,1]] = list;
                                }
                                list.Add(id);
                            }
                        }
                    }
                    else if (cGoalType[goal_index] == (byte)QuestGoalType.KILL_NPC ||
                        cGoalType[goal_index] == (byte)QuestGoalType.HUNTING)
                    {
                        List<_MONSTERDATA_> monster_list;
                        // Param 1 is read as a monster group id, and every monster in the group
                        // gets this quest in its hunt list.
                        if (nGoalParam[goal_index,1] > 0 &&
                            _MONSTERDATA_.m_MonsterGroup.TryGetValue((uint)nGoalParam[goal_index,1], out monster_list) == true)
                        {
                            foreach (_MONSTERDATA_ monster_data in monster_list)
                            {
                                monster_data.m_QuestHunt.Add(id);
                            }
                        }
                    }
                    else if (cGoalType[goal_index] == (byte)QuestGoalType.ZONE_SCORE)
                    {
                        // A positive param 1 names a single monster. Otherwise param 0 names a
                        // stage, which tracks the quest in its die-check set.
                        if (nGoalParam[goal_index,1] > 0)
                        {
                            _MONSTERDATA_ monster_data = _GAMEDATA_<uint, _MONSTERDATA_>.GetData((uint)nGoalParam[goal_index,1]);
                            if (monster_data != null)
                            {
                                monster_data.m_QuestHunt.Add(id);
                            }
                        }
                        else
                        {
                            _STAGEDATA_ stage_data = _GAMEDATA_<uint, _STAGEDATA_>.GetData((uint)nGoalParam[goal_index,0]);
                            if (stage_data != null)
                            {
                                stage_data.m_QuestDieCheck.Add(id);
                            }
                        }
                    }

                    // The second pass links an item to the quest. The item id sits in a different
                    // param slot per goal type: slot 2 for hunting when slot 4 is positive, slot 0
                    // for item goals when slot 1 is positive, and slot 3 for talk goals.
                    switch ((QuestGoalType)cGoalType[goal_index])
                    {
                        case QuestGoalType.HUNTING:
                        case QuestGoalType.HUNTING_GROUP:
                            if (nGoalParam[goal_index,4] > 0)
                            {
                                _ITEMDATA_ item_data = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)nGoalParam[goal_index,2]);
                                if (item_data != null)
                                {
                                    item_data.m_QuestIDList.Add(id);
                                }
                            }
                            break;

                        case QuestGoalType.GET_ITEM:
                        case QuestGoalType.TRANS_ITEM:
                        case QuestGoalType.FIND_ITEM:
                        case QuestGoalType.OWNER_ITEM:
                            if (nGoalParam[goal_index,1] > 0)
                            {
                                _ITEMDATA_ item_data = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)nGoalParam[goal_index,0]);
                                if (item_data != null)
                                {
                                    item_data.m_QuestIDList.Add(id);
                                }
                            }
                            break;
                        
                        case QuestGoalType.TALK_NPC:
                            if (nGoalParam[goal_index,3] > 0)
                            {
                                _ITEMDATA_ item_data = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)nGoalParam[goal_index,3]);
                                if (item_data != null)
                                {
                                    item_data.m_QuestIDList.Add(id);
                                }
                            }
                            break;
                    }
                }

                pTakeTipNarrate = string.Empty;
                // Every one of the three slots is recorded, including one holding 0.
                foreach (uint questid in uPreQuest)
                {
                    HashSet<uint> quest_list = null;
                    if (m_PreQuestList.TryGetValue(questid, out quest_list) == false)
                    {
                        quest_list = new HashSet<uint>();
                        m_PreQuestList.Add(questid , quest_list);
                    }

                    quest_list.Add(id);
                }
            }
		}

        /// <summary>
        /// Condition slot 0 of type 1 means param 0 is a job id; any other type gives 0, meaning no
        /// job limit.
        /// </summary>
        public int GetJobLimit()
        {
            if (cCondType[0] == 1)
            {
                return nCondParam[0];
            }
            return 0;
        }
        /// <summary>
        /// Returns param 1 as a job level only when condition slot 1 has type 1; otherwise 0.
        /// </summary>
        public int GetJobLevelLimit()
        {
            if (cCondType[1] == 1 &&
                cCondType[1] >= 1 &&
                cCondType[1] <= 18)
            {
                return nCondParam[1];
            }
            return 0;
        }

        /// <summary>
        /// A separate pass after all loading, because a quest's prerequisites may be constructed
        /// after it. Each run replaces every quest's tip, so calling it again is harmless. It needs
        /// strings 1006, 1007, 1008 and 746 plus job, stage and object data.
        /// </summary>
        public static void InitTakeNarrate()
        {
            foreach (_QUESTDATA_ questdata in _GAMEDATA_<uint, _QUESTDATA_>.m_datas.Values)
            {
                questdata.pTakeTipNarrate = string.Empty;

                bool b_Notice_QuestInformationComma = false;

                // Because the constructor raises level 0 to 1, this line is added for every quest.
                if (questdata.nLevel > 0)
                {
                    questdata.pTakeTipNarrate = questdata.pTakeTipNarrate 
                        + string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(1006).pString, questdata.nLevel.ToString()) + "\n";
                }

                uint job_id = 0;
                if (questdata.GetJobLimit() != 0)
                {
                    job_id = (uint)questdata.GetJobLimit();
                }

                uint job_level = 0;
                if (questdata.GetJobLevelLimit() != 0)
                {
                    job_level = (uint)questdata.GetJobLevelLimit();
                }

                if (job_id != 0)
                {
                    // Only the listed job ids add a job line, so ids such as 14 or 17 produce none
                    // even when set as the limit.
                    switch (job_id)
                    {
                        // 1차 직업
                        case     1: // 장수
                        case     2: // 무법자
                        case     3: // 난격가
                        case     4: // 인술사
                        case     5: // 영술사
                        case     6: // 수호가
                        case     7: // 역도사
                        case     8: // 정령사
                        case     9: // 무투가
                        case    10: // 광전사
                        case    11: // 암살자
                        case    12: // 화명술사
                        case    13: // 빙결술사
                        case    15: // 진언성자
                        case    16: // 응성기사
                        case    18: // 펌프머리
                            {
                                // The job line ends with a comma and spaces instead of a newline,
                                // so a following job level line continues on the same line.
                                questdata.pTakeTipNarrate = questdata.pTakeTipNarrate + "Job Liimit: " + _GAMEDATA_<uint, _JOBDATA_>.GetData(job_id).pName + ",  ";
                            }
                            break;

                        default :
                            break;
                    }
                }

                if (job_level != 0)
                {
                    questdata.pTakeTipNarrate = questdata.pTakeTipNarrate
                        + "Job Level Limit: " + job_level + "\n";
                }

                // Prerequisite ids that match no quest add nothing.
                foreach (uint pre_quest in questdata.uPreQuest)
                {
                    _QUESTDATA_ quest_data = _GAMEDATA_<uint, _QUESTDATA_>.GetData(pre_quest);
                    if (quest_data != null)
                    {
                        _STAGEDATA_ stage_data = _GAMEDATA_<uint, _STAGEDATA_>.GetData(quest_data.uSrcMap);
                        // The source NPC id is cast to a byte and used as the object tag in the
                        // source map, which finds the first object with that area and tag.
                        _OBJECTDATA_ object_data = _OBJECTDATA_.GetData(quest_data.uSrcMap, (byte)quest_data.uSrcNpc);
                        if (stage_data != null &&
                            object_data != null)
                        {
                            // The first prerequisite uses string 1007. Each later one starts a new
                            // line and uses string 1008.
                            if (!b_Notice_QuestInformationComma)
                            {
                                questdata.pTakeTipNarrate += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(1007).pString, quest_data.pName, stage_data.pName, object_data.pName);
                                b_Notice_QuestInformationComma = true;
                            }
                            else
                            {
                                questdata.pTakeTipNarrate = questdata.pTakeTipNarrate + "\n" + string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(1008).pString, quest_data.pName, stage_data.pName, object_data.pName);
                            }
                        }
                        else
                        {
                            if (!b_Notice_QuestInformationComma)
                            {
                                // When the source stage or object is missing, the text "QUEST" and
                                // string 746 replace the stage and NPC names.
                                questdata.pTakeTipNarrate += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(1007).pString, quest_data.pName, "QUEST", _GAMEDATA_<uint, _STRINGDATA_>.GetData(746).pString);
                                b_Notice_QuestInformationComma = true;
                            }
                            else
                            {
                                questdata.pTakeTipNarrate = questdata.pTakeTipNarrate + "\n" + string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(1008).pString, quest_data.pName, "QUEST", _GAMEDATA_<uint, _STRINGDATA_>.GetData(746).pString);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The range is inclusive, so quest ids 3 through 24 count as tutorial quests.
        /// </summary>
        public static bool IsBeginnerTutorialID(uint uQuestID)
        {
            if (uQuestID >= BEGINNER_TUTORIAL_START_ID &&
                uQuestID <= BEGINNER_TUTORIAL_END_ID)
            {
                return true;
            }
            return false;
        }
	}
}
