/*
 * Holds process-wide static state and forwards calls to shared managers. Task calls go to
 * taskScheduler, BGM calls to SoundManager, data loading to dataLoadManager, and string lookups to
 * Database. The two PushMessage overloads build a ChatInfo from a push note and send it to the
 * chat log, to the item message window and to the instant message dialog of the FieldTask's status
 * object. Skill cooldowns are stored as absolute expiry times on the gameMainTotalTime clock, so
 * that clock must keep advancing for GetCooldownTime to count down. The manager fields and
 * Database are plain static slots, and they must be assigned before the members that forward to
 * them are called.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Solleren.Tasks.Base;
using Solleren.FieldTasks;
using Solleren.Characters;
using Solleren.Data;
using Solleren.GUI;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen;
using Effect.Data;
using Effect.Function;


	public static class GData
    {
		// どの程度のフレーム負荷・フレーム遅れが出てるかをチェックするために時間を計測
		public static float gameMainDeltaTime = 0f;
		/// <summary>
		/// Running clock in seconds. SetCooldown, LoadCooldown and GetCooldownTime all measure
		/// cooldown expiry against this value.
		/// </summary>
		public static float gameMainTotalTime = 0f;
		public static float gameMainUpdateTime = 0f;
		public static float gameMainOverAllTime = 0f;
		public static float gameMainStartTime = 0f;
		public static bool bTryLogin = false;
		public static bool bTryChangeCharacter = false;
		public static bool bTryConnectMall = false;
		public static bool bTryMallStore = false;
		public static bool bInMallStore = false;
		public static bool checkOnOk = false;
		public static bool serverOnOk = true;
        public static string debugMsg = string.Empty;
		/// <summary>
		/// Parameter of an item use request that names no wear slot: the server picks the slot.
		/// </summary>
		public const int ITEM_WEAR_INDEX_ERROR = -1;
		/// <summary>
		/// Item ID of the money (gold) the package holds.
		/// </summary>
		public const uint GALDID = (uint)Oblefen.GameData._ITEMDATA_.ITEM.GOLD;

		public static string RemoteHost {
			get {
				return("203.0.113.10");
			}
		}
		public static string webAccount = String.Empty;
		public static string webSetID = String.Empty;

        public static UInt32 AddTask(Task task)
        {
            return taskScheduler.AddTask(task);
        }
        public static void ReleaseTask(TaskType taskType)
        {
            taskScheduler.ReleaseTask(taskType);
        }
        public static void ReleaseTask(Task task)
        {
            taskScheduler.ReleaseTask(task);
        }
		public static void ReleaseTask(uint taskId)
		{
			taskScheduler.ReleaseTask(taskId);
		}

        public static void ReleaseAllTask()
        {
            taskScheduler.ReleaseAllTask();
        }

        public static void SendMessage(TaskType targetTaskType, int messageID, object param)
        {
            taskScheduler.SendMessage(targetTaskType, messageID, param);
        }
        public static void SendMessage(UInt32 targetTaskId, int messageID, object param)
        {
			taskScheduler.SendMessage(targetTaskId, messageID, param);
        }

        public static object PostMessage(TaskType targetTaskType, int messageID, object param)
        {
			// Only this overload and TryGetTask tolerate an unassigned scheduler; they return null
			// or false. Every other forwarding member needs taskScheduler set first.
			if (taskScheduler == null)
				return null;
			return(taskScheduler.PostMessage(targetTaskType, messageID, param));
        }
        public static object PostMessage(UInt32 targetTaskId, int messageID, object param)
        {
			return(taskScheduler.PostMessage(targetTaskId, messageID, param));
        }
		public static object PostMessage(Message msg)
        {
			return(taskScheduler.PostMessage(msg));
        }

        public static bool TryGetTask(TaskType taskType)
        {
			if (taskScheduler == null)
				return false;
			return(taskScheduler.TryGetTask(taskType));
		}

		public static Task GetTask(TaskType taskType)
        {
            return taskScheduler.GetTask(taskType);
        }

        public static void PostMessageForFieldTask(int messageID, object param)
        {
            taskScheduler.PostMessage(TaskType.FieldTask, messageID, param);
        }

        public static void SendMessageForFieldTask(int messageID, object param)
        {
            taskScheduler.PostMessage(TaskType.FieldTask, messageID, param);
        }
		
        /// <summary>
        /// Posts a ready-made text as a chat line. Because a sender name is only found for the
        /// system chat type, every other chat type returns before anything is posted.
        /// </summary>
        public static void PushMessage(string pPushNote, byte cChatType, short wActType)
        {
        	// The FieldTask is fetched before the empty-text check. Its status object is only used
        	// after the chat line has been added.
        	var task = (FieldTask)GetTask(TaskType.FieldTask);

            string chat_infostr = null;
            string chat_name = null;

            if (pPushNote == null || pPushNote.Equals(string.Empty) == true )
            {
                return;
            }

            chat_infostr = pPushNote;

            Oblefen.GameData._STRINGDATA_ ptrString = null;
            // The sender name for system messages comes from string table entry 711. If that entry
            // is missing, nothing is posted.
            if (cChatType == (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_SYSTEM)
            {
                ptrString = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(711);
            }
            
            if (ptrString != null)
            {
                chat_name = ptrString.pString;
            }
            else
            {
                return;
            }

            ChatInfo chommchatinfo = new ChatInfo();
            chommchatinfo.printtype = cChatType;
            chommchatinfo.putname = chat_name;
            chommchatinfo.main = chat_infostr;
            chommchatinfo.setCount = -1;
            ChatGUIController.ChatObject.ChatDataAdd(chommchatinfo);

            if (wActType == Protocol.ACT_TAKEN_ITEM ||
                 wActType == Protocol.ACT_ACQUIRED_ITEM ||
                 wActType == Protocol.ACT_RECOVER_HP ||
                 wActType == Protocol.ACT_RECOVER_SP ||
                wActType == Protocol.ACT_RECOVER_JP ||
                 wActType == Protocol.ACT_RECOVER_PP ||
                 cChatType == (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_ITEM)
            {
                task.m_StatusObject.m_ItemWnd.m_ItemMsgWnd.ShowMsg(chat_infostr, false);
            }
            // Chat types from WORLD to EVENT inclusive also open an instant dialog. The byte is
            // cast straight to a ChatChannel, so both enums must number these types the same way.
            if (cChatType >= (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_WORLD && cChatType <= (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_EVENT)
            {
                task.m_StatusObject.m_InstantMsgWnd.CreateNewDialog(chat_name, chat_infostr, (ChatControllerScript.ChatChannel)cChatType);
            }
        }

        /// <summary>
        /// Posts a push note identified by its string table ID, optionally formatted with
        /// arguments. Item and recovery notices are dropped up front while item messages are turned
        /// off in the system settings.
        /// </summary>
        public static void PushMessage(uint uPushNoteID, byte cChatType, short wActType, string[] argString)
        {
            if (!SystemWnd.IsItemMsgEnable())
            {
                if (wActType == Protocol.ACT_TAKEN_ITEM
                || wActType == Protocol.ACT_ACQUIRED_ITEM
                || wActType == Protocol.ACT_RECOVER_HP
                || wActType == Protocol.ACT_RECOVER_SP
                || wActType == Protocol.ACT_RECOVER_JP
                || wActType == Protocol.ACT_RECOVER_PP
                || wActType == Protocol.ACT_EFFECT_ABNORMAL_RECOVER
                )
                {
                    return;
                }
            }

            var task = (FieldTask)GetTask(TaskType.FieldTask);

            string chat_infostr = null;
            string chat_name = null;

            Oblefen.GameData._STRINGDATA_ ptrString = null;
            // ID 0 skips the lookup, so ptrString stays null and the text can only come from
            // argString.
            if (uPushNoteID != 0)
            {
                ptrString = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(uPushNoteID);
            }

            // The text is chosen in three ways. With arguments but no template, the first argument
            // is used as is. With no arguments, the template is used, and the method returns if
            // there is none. With both, the template is formatted, for example a template with {0}
            // and args {"120"} gives text containing 120.
            if (argString != null && argString.Length != 0 && ptrString == null)
            {
                chat_infostr = argString[0];
            }
            else if (argString == null || argString.Length == 0)
            {
                if (ptrString == null)
                    return;
                chat_infostr = ptrString.pString;
            }
            else if (argString != null && argString.Length >= 1)
            {

                // The string array binds as the params object array, so {0}, {1} and so on map to
                // the array elements in order. A template index beyond the array length throws
                // FormatException.
                chat_infostr = String.Format(ptrString.pString, argString);
            }

            // For non-system chat types ptrString still holds the note template, so the template
            // text itself becomes chat_name. If no template was found, the method returns here
            // even when argString supplied text.
            if (cChatType == (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_SYSTEM)
            {
                ptrString = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(711);
            }

            if (ptrString != null)
            {
                chat_name = ptrString.pString;
            }
            else
            {
                return;
            }

            ChatInfo chommchatinfo = new ChatInfo();
            chommchatinfo.printtype = cChatType;
            chommchatinfo.putname = chat_name;
            chommchatinfo.main = chat_infostr;
            chommchatinfo.setCount = -1;
            ChatGUIController.ChatObject.ChatDataAdd(chommchatinfo);

            if (wActType == Protocol.ACT_TAKEN_ITEM ||
                 wActType == Protocol.ACT_ACQUIRED_ITEM ||
                 wActType == Protocol.ACT_RECOVER_HP ||
                 wActType == Protocol.ACT_RECOVER_SP ||
                 wActType == Protocol.ACT_RECOVER_JP ||
                 wActType == Protocol.ACT_RECOVER_PP ||
                 wActType == Protocol.ACT_EFFECT_ABNORMAL_RECOVER )
            {
                // Among these item and recovery acts, only the item chat type reaches the item
                // message window.
                if (cChatType == (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_ITEM)
                    task.m_StatusObject.m_ItemWnd.m_ItemMsgWnd.ShowMsg(chat_infostr, false);
            }

            if (cChatType >= (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_WORLD && cChatType <= (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_EVENT)
            {
                bool bShow = true;

                // Notes 848 to 849 follow the experience-message setting and 850 to 851 the job
                // experience setting. All other IDs in the channel range always show a dialog.
                if (uPushNoteID >= 848 && uPushNoteID <= 849)
                {
                    bShow = SystemWnd.IsExpMsgEnable();
                }
                else if (uPushNoteID >= 850 && uPushNoteID <= 851)
                {
                    bShow = SystemWnd.IsJobExpMsgEnable();
                }

                if (bShow)
                {
                    task.m_StatusObject.m_InstantMsgWnd.CreateNewDialog(chat_name, chat_infostr, (ChatControllerScript.ChatChannel)cChatType);
                }
            }
        }
            //アバター情報
            public static Database Database
            {
                get;
                set;
            }
            //プレイヤーパラメータ
            public static PlayerParams PlayerParams
            {
                get;
                set;
            }
            public static NPCCharacter Self = null;
            public static PushCharacterSelfPetPop PetParams = null;
            public static DB_QUICK_KEY_DATA QuickKey = new DB_QUICK_KEY_DATA();

            /// <summary>
            /// Kill counts indexed by monster group. LoadMonsterLibrary fills it, and it stays null
            /// until then.
            /// </summary>
            public static int[] m_MonsterLibrary = null;
            /// <summary>
            /// Maps a cooldown group to the gameMainTotalTime value at which that group becomes
            /// usable again.
            /// </summary>
            public static SortedDictionary<uint, float> m_Cooldowns = new SortedDictionary<uint, float>();

            public static void LoadCooldown(DB_COOLDOWN_DATA[] dbdata)
            {
                // The old table is cleared even when dbdata is null, so a null load leaves no
                // cooldowns. Dictionary Add throws ArgumentException if dbdata repeats a group.
                m_Cooldowns.Clear();
                if(dbdata == null)
                    return;

                foreach (DB_COOLDOWN_DATA cd in dbdata)
                {
                    // The stored time is in milliseconds and is converted to an absolute expiry.
                    // For example, at total time 100 s a stored 2500 ms gives an expiry of 102.5.
                    m_Cooldowns.Add(cd.group, gameMainTotalTime + ((float)cd.time / 1000));
                }
            }

            public static void LoadMonsterLibrary(DB_MONSTER_LIBRARY_DATA dbdata)
            {
                // The array is always sized to the current monster group count, whatever the
                // length of the stored kill array.
                m_MonsterLibrary = new int[Oblefen.GameData._MONSTERDATA_.GetGroupNum()];

                if (dbdata == null)
                {
                    Array.Clear(m_MonsterLibrary, 0, m_MonsterLibrary.Length);
                    return;
                }

                // Longer server data is truncated to the group count. Shorter data is copied and
                // the rest is zero-filled, for example 5 groups with 3 kills gives 3 copied
                // entries and 2 zeros.
                if (dbdata.kills.Length >= m_MonsterLibrary.Length)
                {
                    Array.Copy(dbdata.kills, m_MonsterLibrary, m_MonsterLibrary.Length);
                }
                else
                {
                    Array.Copy(dbdata.kills, m_MonsterLibrary, dbdata.kills.Length);
                    Array.Clear(m_MonsterLibrary, dbdata.kills.Length, m_MonsterLibrary.Length - dbdata.kills.Length);
                }
            }

            public static void SetCooldown(uint group, uint time)
            {
                // A time of 0 clears the group instead of storing an expiry equal to now.
                if (time == 0)
                {
                    m_Cooldowns.Remove(group);
                    return;
                }

                if (m_Cooldowns.ContainsKey(group))
                {
                    m_Cooldowns[group] = gameMainTotalTime + ((float)time / 1000);
                }
                else
                {
                    m_Cooldowns.Add(group, gameMainTotalTime + ((float)time / 1000));
                }
            }

            /// <summary>
            /// Returns the seconds left, or 0 when the group is unknown or already expired. For
            /// example, an expiry of 102.5 read at 101 returns 1.5.
            /// </summary>
            public static float GetCooldownTime(uint group)
            {
                float val;
                if (!m_Cooldowns.TryGetValue(group, out val))
                    return 0;

                if (gameMainTotalTime >= val)
                    return 0;

                return val - gameMainTotalTime;
            }

        /// <summary>
        /// BGMを再生する.
        /// </summary>
        /// <param name="bgmId">BGMのパックデータ上のID</param>
        public static void PlayBGM(UInt16 bgmId)
        {
            // Plays at full volume with a time argument of 0.
            PlayBGM(bgmId, 1, 0);
        }

        /// <summary>
        /// BGMを再生する.
        /// </summary>
        /// <param name="bgmId">BGMのパックデータ上のID</param>
        public static void PlayBGM(UInt16 bgmId, float volume, float time)
        {
            SoundManager.PlayBGM(bgmId, volume, time);
        }

        /// <summary>
        /// BGMを停止する.
        /// </summary>
        public static void StopBGM(float time)
        {
            SoundManager.StopBGM(time);
        }

        #region Manager

        /// <summary>
        /// ロードマネージャ.
        /// </summary>
        public static DataLoadManager dataLoadManager;

        /// <summary>
        /// サウンドマネージャ.
        /// </summary>
		public static SoundManager SoundManager;

		public static GameMainObject gameMainObject;
		public static PatchManager PatchManager;
		
		public static ChatGUIController ChatGUIController {
			get;
			set;
		}

		/// <summary>
		/// Every task and message wrapper above forwards to this scheduler.
		/// </summary>
		public static Solleren.Tasks.TaskScheduler taskScheduler;
        #endregion Manager

        #region Data

        public static Oblefen.CLDefine.AVATORDATA g_AvatorData;
        public static Oblefen.CLDefine.PREFEBSDATA g_PrefebsData;
        public static Oblefen.CLDefine.SCRIPTDEF g_ScriptData;
        public static ScriptCollections g_ScriptCollections;
        public static SkillScript g_SkillScripts;
        public static FieldScript g_EffectScripts;
        public static GameObject g_AttackTarget;

        #endregion

        #region メソッド

        /// <summary>
        /// データの準備が終わっているかを判定する.
        /// </summary>
        /// <returns>true: 終了している, false: 終了していない</returns>
        public static bool IsReady()
        {
            return dataLoadManager.IsReady();
        }

        /// <summary>
        /// 指定したデータを読み込む.
        /// </summary>
        public static GameObject Load(string dataPathName)
        {
            return dataLoadManager.Load(dataPathName);
        }

        /// <summary>
        /// すべてのパッケージをアンマウントする.
        /// <para>タイトルからフィールドに抜けるタイミング</para>
        /// <para>フィールドからタイトルに戻るタイミング</para>
		/// <para>パッチをダウンロードしたタイミング</para>
        /// </summary>
        public static void UnmountAll()
        {
            dataLoadManager.UnmountAll();
        }

		public static AssetBundleLoader assetbundleloader;
		#endregion Data

        public static String GetStringInfoById(UInt32 id)
        {
            return GetStringInfoById(id, "Invalid string id.");
        }

        public static String GetStringInfoById(UInt32 id, String strDefault)
        {
            // Entries are keyed by "ST" followed by the decimal id, for example id 42 looks up
            // "ST42". A found entry that is not a StringItemInfo makes the cast throw.
            StringItemInfo stItemInfo = (StringItemInfo)Database.FindById("ST" + id);

            // A missing entry returns strDefault. The one-argument overload passes a fixed
            // invalid-id text as that default.
            return stItemInfo != null ? stItemInfo.val : strDefault;
        }
    }
