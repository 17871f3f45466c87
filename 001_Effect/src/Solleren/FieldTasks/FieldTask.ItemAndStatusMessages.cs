/*
 * Applies server push messages about items, quest progress, HP/MP/OCP, experience, levels, jobs
 * and magic levels to the client's player and pet data and to the status windows. Item pushes go
 * to the bank or the character bag by storage type, and quests linked to changed bag items are
 * re-checked through CheckQuestIsFinish to refresh quest windows and show a completion message.
 * Most status handlers first write the new value into GData.PlayerParams or GData.PetParams and
 * then call an UpdateSelf helper, which turns stored values into bar fractions and text. Job
 * handlers recompute the last and next job-experience thresholds before redrawing the job bar,
 * because UpdateSelfJobExpBar reads those fields.
 */
using Solleren.Network.Protocols.GameClient;
using Solleren.Network.Protocols.GameClient.GameServer;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Network;
using Solleren.Characters;
using Solleren.Network.Protocols.Structure;
using Oblefen.Defines;
using Oblefen.GameData;
using Solleren.Tasks;
using Solleren.Tasks.Base;
using Effect.Function;

namespace Solleren.FieldTasks
{
	public partial class FieldTask : Task
	{
		/// <summary>
		/// Returns 0 when the quest is not in QuestWnd or its state is FIND, -3 for state NONE, -1
		/// at the first goal slot that is not met, and 1 when all three slots pass; goal types not
		/// listed in the switch count as met. When bRefreshQuestRecommendWnd is true, item-based
		/// goals also set lFinishTime (0 unmet, -1 met) and refresh the recommend window with the
		/// counted value. Because it returns at the first unmet slot, windows for later slots are
		/// not refreshed on that call.
		/// </summary>
		public int CheckQuestIsFinish(_QUESTDATA_ pQData, bool bRefreshQuestRecommendWnd)
		{
			DB_QUEST_DATA dbQData = QuestWnd.GetQuest(pQData.id);
			if (dbQData == null)
				return 0;

			int result = QuestButton.GetQuestState(dbQData);
			switch (result)
			{ 
				case (int)DB_QUEST_DATA.STATE.NONE:
					return -3;
				
				case (int)DB_QUEST_DATA.STATE.FIND:
					return 0;
			}

			int j;
			uint num = 0;

			// Goal slots are checked in order 0, 1, 2.
			for (j = 0; j < 3; j++)
			{
				switch ((_QUESTDATA_.QuestGoalType)pQData.cGoalType[j])
				{
					case _QUESTDATA_.QuestGoalType.GET_ITEM:
					case _QUESTDATA_.QuestGoalType.TRANS_ITEM:
					case _QUESTDATA_.QuestGoalType.FIND_ITEM:

						// Column 0 holds the item id and column 1 the required count, counted over
						// the whole bag; for example, needing 5 with 3 owned returns -1 and sets
						// lFinishTime to 0.
						num = ItemWnd.GetItemTotalCount((uint)pQData.nGoalParam[j, 0]);
						if (num < pQData.nGoalParam[j, 1])
						{
							if (bRefreshQuestRecommendWnd)
							{
								QuestWnd.g_DbQuestData[pQData.id].lFinishTime = 0;
								m_StatusObject.m_QuestRecommendWnd.Refresh(pQData.id, num);
								m_StatusObject.m_QuestProgress.Refresh(pQData.id, num);
							}
							return -1;
						}
						else
						{
							if (bRefreshQuestRecommendWnd)
							{
								QuestWnd.g_DbQuestData[pQData.id].lFinishTime = -1;
								m_StatusObject.m_QuestRecommendWnd.Refresh(pQData.id, num);
								m_StatusObject.m_QuestProgress.Refresh(pQData.id, num);
							}
						}
						break;

					case _QUESTDATA_.QuestGoalType.KILL_NPC:
					case _QUESTDATA_.QuestGoalType.KILL_NPC_GROUP:
					case _QUESTDATA_.QuestGoalType.ZONE_TIME_THROUGH:
						// dbQData.nGoalParam[j] is the progress counter for this slot, compared
						// against the required count in column 2.
						if (dbQData.nGoalParam[j] < pQData.nGoalParam[j, 2])
							return -1;
						break;

					case _QUESTDATA_.QuestGoalType.HUNTING:
					case _QUESTDATA_.QuestGoalType.HUNTING_GROUP:

						// Hunting goals take the item id from column 2 and the required count from
						// column 4, not columns 0 and 1.
						num = ItemWnd.GetItemTotalCount((uint)pQData.nGoalParam[j, 2]);
						if (num < pQData.nGoalParam[j, 4])
						{
							if (bRefreshQuestRecommendWnd)
							{
								QuestWnd.g_DbQuestData[pQData.id].lFinishTime = 0;
								m_StatusObject.m_QuestRecommendWnd.Refresh(pQData.id, num);
								m_StatusObject.m_QuestProgress.Refresh(pQData.id, num);
							}
							return -1;
						}
						else
						{
							if (bRefreshQuestRecommendWnd)
							{
								QuestWnd.g_DbQuestData[pQData.id].lFinishTime = -1;
								m_StatusObject.m_QuestRecommendWnd.Refresh(pQData.id, num);
								m_StatusObject.m_QuestProgress.Refresh(pQData.id, num);
							}
						}
						break;

                    // First requires the plain total count, then recounts only stacks whose refine
                    // level lies within [minRefine, maxRefine], where 0 means no bound. Example:
                    // need 3, range 5 to 7, stacks of 2 at +6 and 4 at +3; the first stack leaves
                    // 1, the second is skipped, so 1 remains and the result is -1. Only the
                    // recommend window is refreshed here, not the progress window.
                    case _QUESTDATA_.QuestGoalType.OWNER_ITEM:
                        num = ItemWnd.GetItemTotalCount((uint)pQData.nGoalParam[j, 0]);
                        if (num < pQData.nGoalParam[j, 1])
                        {
                            if (bRefreshQuestRecommendWnd)
                            {
                                QuestWnd.g_DbQuestData[pQData.id].lFinishTime = 0;
                                m_StatusObject.m_QuestRecommendWnd.Refresh(pQData.id, num);
                            }
                            return -1;
                        }

                        //check for refine level
                        int minRefine = pQData.nGoalParam[j, 2];
                        int maxRefine = pQData.nGoalParam[j, 3];
                        // num is reused as the count still missing, starting from the requirement.
                        num = (uint)pQData.nGoalParam[j, 1];
                        foreach (KeyValuePair<int, DB_ITEM_DATA> item in ItemWnd.g_ItemPackage)
                        {
                            if ((int)item.Value.uItemID == pQData.nGoalParam[j, 0])
                            {
                                // Stops scanning once the requirement is covered.
                                if (num <= 0)
                                    break;

                                if (minRefine != 0 && item.Value.GetParam_Equip_Refine() < minRefine)
                                    continue;

                                if (maxRefine != 0 && item.Value.GetParam_Equip_Refine() > maxRefine)
                                    continue;

                                if (num >= item.Value.uItemCount){
                                    num -= item.Value.uItemCount;
                                }
                                else{
                                    // Clamps to 0 when a stack is larger than what remains, so the
                                    // unsigned subtraction cannot wrap around.
                                    num -= num;
                                }
                            }
                        }

                        if (bRefreshQuestRecommendWnd)
                        {
                            // Here Refresh receives the missing count, whereas the other item
                            // branches pass the owned count.
                            QuestWnd.g_DbQuestData[pQData.id].lFinishTime = num > 0 ? 0 : -1;

                            m_StatusObject.m_QuestRecommendWnd.Refresh(pQData.id, num);
                        }

                        if (num > 0)
                            return -1;
                        break;
					case _QUESTDATA_.QuestGoalType.ZONE_SCORE:
						// ZONE_SCORE needs a positive counter; the trigger and talk goals below
						// only need a nonzero one.
						if (dbQData.nGoalParam[j] <= 0)
							return -1;
						break;

					case _QUESTDATA_.QuestGoalType.MAP_TRIGGER_ACTION:
						if (dbQData.nGoalParam[j] == 0)
							return -1;
						break;

					case _QUESTDATA_.QuestGoalType.TALK_NPC:
						if (dbQData.nGoalParam[j] == 0)
							return -1;

						// If column 3 names an item, at least one of it must also be in the bag.
						if (pQData.nGoalParam[j, 3] > 0)
						{
							num = ItemWnd.GetItemTotalCount((uint)pQData.nGoalParam[j, 3]);
							if (num < 1)
								return -1;
						}
						break;
						
					case _QUESTDATA_.QuestGoalType.ACTION:
						// ACTION compares the counter with the required count in column 0.
						if (dbQData.nGoalParam[j] < pQData.nGoalParam[j, 0])
							return -1;
						break;
				}
			}
			return 1;
		}

		/// <summary>
		/// Each pushed item updates the bank window (only if one is open under the talk window)
		/// and, for bag items, the bag, quick slots and an open refine window. Quests linked to bag
		/// items that are in START or COMPLETE state are gathered, then checked after all items are
		/// applied.
		/// </summary>
		public void HandleMessage_PushItem(M2Cc_PushItems param)
		{
			BankWnd BankWnd = null;

			if (m_TalkWndObject != null)
				BankWnd = m_TalkWndObject.GetComponentInChildren<BankWnd>();

			// Keyed by quest id, so a quest referenced by several pushed items is checked once, in
			// ascending id order.
			SortedDictionary<uint, int> QuestList = new SortedDictionary<uint, int>();
			foreach (PushItem item in param.PushItems)
			{
				switch (item.ItemData.cStorageType)
				{
					case (int)DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE:
						if (BankWnd != null)
							BankWnd.SetItemData(item.ItemData, item.cUpdateType);		
						break;

					case (int)DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE:
						_ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(item.ItemData.uItemID);
						foreach (uint qID in pItemData.m_QuestIDList)
						{
							int quest_state = QuestButton.GetQuestStateByQuestID(qID);
							// The first pushed item that mentions a quest decides the stored value
							// for it.
							if (!QuestList.ContainsKey(qID))
							{
								if (quest_state == (int)DB_QUEST_DATA.STATE.START ||
									quest_state == (int)DB_QUEST_DATA.STATE.COMPLETE)
								{
									// The stored value is a remapped state (START becomes CANCEL,
									// COMPLETE becomes START) that is later compared with the
									// result of CheckQuestIsFinish to decide whether anything
									// changed.
									if (quest_state == (int)DB_QUEST_DATA.STATE.START)
										quest_state = (int)DB_QUEST_DATA.STATE.CANCEL;
									else if (quest_state == (int)DB_QUEST_DATA.STATE.COMPLETE)
										quest_state = (int)DB_QUEST_DATA.STATE.START;

									QuestList.Add(qID, quest_state);
								}
							}
						}

						// The bag is updated after the quest states are read, so the stored states
						// reflect the bag before this push.
						m_StatusObject.m_ItemWnd.SetItemData(item.cUpdateType, item.ItemData);
						if (BankWnd != null)
							BankWnd.SetItemData(item.ItemData, item.cUpdateType);		
						
						//Update QuickWnd
						m_StatusObject.m_QuickWnd1.SetNeedUpdate();
						m_StatusObject.m_QuickWnd2.SetNeedUpdate();
						m_StatusObject.m_QuickWnd3.SetNeedUpdate();

						//Update Refine Wnd
						if (m_StatusObject.m_ItemWnd.m_RefineWnd.gameObject.activeInHierarchy)
							m_StatusObject.m_ItemWnd.m_RefineWnd.UpdateRefineWnd();
						break;

					default:
						// An unknown storage type returns from the whole handler, so later items
						// and the quest checks are skipped.
						return;
				}
			}

			if (QuestList.Count > 0)
			{
				foreach(KeyValuePair<uint, int> qitem in QuestList)
				{
					_QUESTDATA_ pQData = _GAMEDATA_<uint, _QUESTDATA_>.GetData(qitem.Key);

					// Passing true makes the check write lFinishTime and refresh the recommend and
					// progress windows.
					int state = CheckQuestIsFinish(pQData, true);

					// A result of 0 or no change from before does nothing. Only a newly finished
					// quest without NO_COMPLETE_EFFECT gets the on-screen completion message.
					if (state != 0 && state != qitem.Value)
					{
						m_StatusObject.m_QuestWnd.Refresh(qitem.Key);
						if (state == 1 && ((pQData.uFlag & (uint)_QUESTDATA_.FLAG.NO_COMPLETE_EFFECT) == 0))
						{
							// The message is joined from string-table entries around the quest
							// name.
							string text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(859).pString +
										_GAMEDATA_<uint, _STRINGDATA_>.GetData(872).pString +
										pQData.pName + _GAMEDATA_<uint, _STRINGDATA_>.GetData(873).pString +
										_GAMEDATA_<uint, _STRINGDATA_>.GetData(871).pString +
										_GAMEDATA_<uint, _STRINGDATA_>.GetData(861).pString;

							// The effect is spawned at the player's own position.
							Script_Functions.CreateScript(GData.Self, SCRIPT_TYPE.EFFECT, "SystemMessageEffect", GData.Self.GetPosition(), text, null);
						}
					}
				}
			}

		}

		/// <summary>
		/// Only UPDATE_VALIDSLOT does work; the restrict and lock statuses are accepted and
		/// ignored.
		/// </summary>
		public void HandleMessage_UpdateItemStatus(UpdateItemStatus param)
		{
			UnityEngine.Debug.Log("ItemUpdate Recive " + param.cStatus + " with Param: " + param.nParam);
			switch ((UpdateItemStatus.ITEMSTATUS)param.cStatus)
			{
				case UpdateItemStatus.ITEMSTATUS.UPDATE_VALIDSLOT:
					//new slot
					int seci = 0, sece = 0;
					
					// The slots between the old and new valid counts are redrawn whichever way the
					// count moves: growing 40 to 48 or shrinking 48 to 40 both redraw slots 40 to
					// 47.
					if (param.nParam > m_StatusObject.m_ItemWnd.GetTotalValidSlotNum()) {
						seci = m_StatusObject.m_ItemWnd.GetTotalValidSlotNum();
						sece = param.nParam;
					} else {
						seci = param.nParam;
						sece = m_StatusObject.m_ItemWnd.GetTotalValidSlotNum();
					}

					for(int i=seci; i<sece; ++i)
					{
						DB_ITEM_DATA item;
						if(ItemWnd.g_ItemPackage.TryGetValue(i, out item))
						{
							m_StatusObject.m_ItemWnd.SetItemData((int)PushItem.UPDATETYPE.CLIENT_UPDATE, item);
						}
						else
						{
							// A slot with no package entry is drawn with null item data.
							m_StatusObject.m_ItemWnd.SetItemData((int)PushItem.UPDATETYPE.CLIENT_UPDATE, null);
						}
					}

					// Stored after the loop, so GetTotalValidSlotNum still returns the old count
					// while the range is computed.
					m_StatusObject.m_ItemWnd.SetTotalValidSlotNum(param.nParam);
					break;
				case UpdateItemStatus.ITEMSTATUS.ITEM_PACKAGE_RESTRICT:
					break;
				case UpdateItemStatus.ITEMSTATUS.ITEM_PACKAGE_LOCK:
					break;
			}
		}

		/// <summary>
		/// Sets the bar to hp/maxhp and the text to "hp/maxhp". At zero or less HP the reborn
		/// window is created on first use, shown, and given the rebirth map; above zero it is
		/// hidden if it exists.
		/// </summary>
		public void UpdateSelfHPWnd(int hp, int maxhp)
		{
			if (m_StatusObject.m_SelfStatus != null)
			{
				m_StatusObject.m_SelfStatus.m_BarHP.Value = (float)hp / (float)maxhp;
				m_StatusObject.m_SelfStatus.m_TextHP.Text = hp + "/" + maxhp;
			}

			if (hp <= 0)
			{
				if(m_RebornWnd == null)
				{
					m_RebornWnd = uiCreator.CreateRootUI("Data/GUI/RebornWnd").GetComponent<RebornWnd>();
				}
				if(!m_RebornWnd.gameObject.activeInHierarchy){
					m_RebornWnd.gameObject.SetActive(true);
				}

				m_RebornWnd.SetRebornString(GData.PlayerParams.m_RebornMap, _GAMEDATA_<uint, _ITEMDATA_>.GetData(6001));
			}
			else
			{
				if (m_RebornWnd != null)
				m_RebornWnd.gameObject.SetActive(false);
			}
		}

		public void UpdateSelfMPWnd(int mp, int maxmp)
		{
			if (m_StatusObject.m_SelfStatus == null)
				return;

			m_StatusObject.m_SelfStatus.m_BarSP.Value = (float)mp / (float)maxmp;
			m_StatusObject.m_SelfStatus.m_TextSP.Text = mp + "/" + maxmp;
		}

		public void UpdateSelfOCPWnd(int ocp)
		{
			if (m_StatusObject.m_SelfStatus == null)
				return;
			// OCP uses a fixed scale of 1000: 250 gives 0.25 and the text "250/1000".
			m_StatusObject.m_SelfStatus.m_BarOCP.Value = ocp / 1000.0f;
			m_StatusObject.m_SelfStatus.m_TextOCP.Text = ocp + "/1000";
		}

		public void UpdateNpcHPBar(NPCCharacter npc, int hp)
		{
			if (npc.m_AttachWnd == null)
				return;

			UIProgressBar pUIProgressBar = npc.m_AttachWnd.GetComponentInChildren<UIProgressBar>();
			if (pUIProgressBar != null)
			{
				// The bar fraction is hp divided by int.MaxValue, so hp is read on that scale; a
				// value half of int.MaxValue gives 0.5.
				pUIProgressBar.Value = hp / 2147483647.0f;
			}
		}

		public void UpdateSelfExpBar(long exp)
		{
			if (m_StatusObject.m_SelfStatus == null)
				return;
			// Equal thresholds give a full bar and avoid dividing by zero.
			if (GData.PlayerParams.NextExp == GData.PlayerParams.LastExp)
			{
				m_StatusObject.m_SelfStatus.m_BarEXP.Value = 1;
			}
			else
			{
				// Example: LastExp 1000, NextExp 3000, exp 1500 gives 500/2000 = 0.25, shown as
				// "25.00".
				m_StatusObject.m_SelfStatus.m_BarEXP.Value = (exp - GData.PlayerParams.LastExp) / (float)(GData.PlayerParams.NextExp - GData.PlayerParams.LastExp);
			}
			m_StatusObject.m_SelfStatus.m_BarEXP.Text = (m_StatusObject.m_SelfStatus.m_BarEXP.Value * 100).ToString("F2");
		}

		public void UpdateSelfApBar(int ap, int viplevel)
		{
			if (m_StatusObject.m_SelfStatus == null)
				return;

			int maxap = GetMaxAP(viplevel);

			// The bar is the ratio of ap to the VIP cap; for example VIP 3 has cap 50, so ap 25
			// shows 0.5.
			if (ap == maxap)
			{
				m_StatusObject.m_SelfStatus.m_BarAP.Value = 1;
			}
			else
			{
				m_StatusObject.m_SelfStatus.m_BarAP.Value = ((float)ap / (float)maxap);
			}
			m_StatusObject.m_SelfStatus.m_BarAP.Text = ap.ToString();
			m_StatusObject.m_SelfStatus.m_TextVIP.Text = viplevel.ToString();
		}

		/// <summary>
		/// Unknown VIP levels fall back to the level-0 cap of 20.
		/// </summary>
		public int GetMaxAP(int viplevel)
		{
			switch (viplevel)
			{
				case 0:
					return 20;
				case 1:
					return 25;
				case 2:
					return 35;
				case 3:
					return 50;
				case 4: 
					return 65;
				case 5:
					return 70;
				case 6:
					return 85;
				case 7:
					return 100;
				case 8:
					return 125;
				case 9:
					return 180;
				case 10:
					return 250;
				default:
					return 20;
			}
		}

		public void UpdateSelfJobExpBar(long exp)
		{
			if (m_StatusObject.m_SelfStatus == null)
				return;

			// Same formula as the character experience bar, using the job thresholds set by the
			// job level and job handlers.
			if (GData.PlayerParams.m_qNextJobExp == GData.PlayerParams.m_qLastJobExp)
			{
				m_StatusObject.m_SelfStatus.m_BarCEXP.Value = 1;
			}
			else
			{
				m_StatusObject.m_SelfStatus.m_BarCEXP.Value = (exp - GData.PlayerParams.m_qLastJobExp) / (float)(GData.PlayerParams.m_qNextJobExp - GData.PlayerParams.m_qLastJobExp);

			}
			m_StatusObject.m_SelfStatus.m_BarCEXP.Text = (m_StatusObject.m_SelfStatus.m_BarCEXP.Value * 100).ToString("F2");
		}

		public void UpdateAvatarPreviewRoom()
		{
			if (m_StatusObject.m_EquipmentWnd == null || m_StatusObject.m_EquipmentWnd.m_AvatarPreviewRoom == null)
				return;
			// Running coroutines are stopped before the preview is flagged for a rebuild.
			m_StatusObject.m_EquipmentWnd.m_AvatarPreviewRoom.StopAllCoroutines();
			m_StatusObject.m_EquipmentWnd.m_AvatarPreviewRoom.m_bNeedUpdate = true;
		}

		/// <summary>
		/// The HP value updates the own character's window, the pet and group windows, or another
		/// NPC's head bar. Then, for any found character, HP at or below zero plays the death
		/// animation, and HP above zero while dead returns it to idle; only the own character
		/// triggers the camera's gray transition.
		/// </summary>
		public void HandleMessage_UpdateHP(PushUpdateHP param)
		{
			NPCCharacter updatenpc = (NPCCharacter)NPCObjectList.FindById(param.id);

			if (param.id == ContorolNPCID && m_StatusObject != null)
			{
				// The assignment stores the new HP in PlayerParams and passes the same value on.
				UpdateSelfHPWnd(GData.PlayerParams.m_nHP = param.hp, GData.PlayerParams.m_nMaxHP);
			}
			else if (GData.PetParams != null && GData.PetParams.id == param.id && m_StatusObject != null)
			{
				m_StatusObject.m_PetWnd.UpdateHPWnd(GData.PetParams.hp = param.hp, GData.PetParams.max_hp);
				m_StatusObject.m_GroupWnd.UpdatePetHP(GData.PetParams);
			}
			else if (param.id != ContorolNPCID && updatenpc != null)
			{
				UpdateNpcHPBar(updatenpc, param.hp);
			}

			if (updatenpc == null)
				return;

			if (param.hp <= 0)
			{
				updatenpc.SetCurrentTo(PLAY_ANIME.DEAD, PLAY_ANIME.NONE, WrapMode.ClampForever);

				if (param.id == ContorolNPCID) {
					// Starts the gray transition on the own character's death; revival below calls
					// it with a different second value.
					FieldCamera.StartCoroutine(FieldCamera.GrayCo(1.2f, -0.2f));
				}
			}
			else if (updatenpc.m_nAnim == (int)PLAY_ANIME.DEAD)
			{
				// Revival is detected by the character still being in the DEAD animation.
				updatenpc.SetCurrentTo(PLAY_ANIME.IDLE, PLAY_ANIME.NONE, WrapMode.Loop);
				
				if (param.id == ContorolNPCID){
					FieldCamera.StartCoroutine(FieldCamera.GrayCo(1.2f, 1f));
				}
			}
		}

		public void HandleMessage_UpdateMP(PushUpdateMP param)
		{
			if (param.id == ContorolNPCID && m_StatusObject != null)
			{
				// Stores the MP in PlayerParams and redraws in one expression, as the HP handler
				// does.
				UpdateSelfMPWnd(GData.PlayerParams.m_nMP = param.mp, GData.PlayerParams.m_nMaxMP);
			}
			else if (GData.PetParams != null && GData.PetParams.id == param.id && m_StatusObject != null)
			{
				m_StatusObject.m_PetWnd.UpdateMPWnd(GData.PetParams.mp = param.mp, GData.PetParams.max_mp);
			}
		}

		public void HandleMessage_UpdateOCP(PushUpdateOCP param)
		{
			if (param.id == ContorolNPCID && m_StatusObject != null)
			{
				// OCP is shown only, not stored in PlayerParams.
				UpdateSelfOCPWnd(param.ocp);
			}
		}

		public void HandleMessage_UpdateLoyalty(PushUpdateLoyalty param)
		{
			m_StatusObject.m_PetWnd.UpdateLoyalty(param.loyalty);
		}

		public void HandleMessage_UpdateBasicPoint(PushUpdateBasicPoint param)
		{
			GData.PlayerParams.m_uBasicPoint = param.basic_point;
			m_StatusObject.m_BtnPoint = param.basic_point.ToString();
			m_StatusObject.m_NewsWnd.BasicPoint(param.basic_point);
		}

		/// <summary>
		/// For the own character the level-up effect plays only on a real increase, the job window
		/// is closed, and the level and experience thresholds are stored. A pet gets the effect on
		/// increase but its level is not stored here. Other characters always get the effect and
		/// return before the quest recommendations refresh.
		/// </summary>
		public void HandleMessage_UpdateLevel(PushUpdateLevel param)
		{
			NPCCharacter pChar = (NPCCharacter)NPCObjectList.FindById(param.id);

			if (pChar == null)
				return;

			if (param.id == ContorolNPCID)
			{
				if (param.level > GData.PlayerParams.Level)
				{
					Script_Functions.CreateScript(pChar, SCRIPT_TYPE.EFFECT, "EffectLevelUp", pChar.GetPosition(), "LEVEL UP", null );
					m_StatusObject.m_JobMenu.m_JobWnd.gameObject.SetActive(false);
				}
				GData.PlayerParams.Level = param.level;
				// These thresholds are what UpdateSelfExpBar uses for its fraction.
				GData.PlayerParams.LastExp = _EXPDATA_.g_PlayerExp.GetExp(GData.PlayerParams.Level);
				GData.PlayerParams.NextExp = _EXPDATA_.g_PlayerExp.GetExp((byte)(GData.PlayerParams.Level + 1));
				m_StatusObject.m_SelfStatus.m_TextLV.Text = param.level.ToString();
				m_StatusObject.m_Level = param.level.ToString();
			}
			else if (GData.PetParams != null && GData.PetParams.id == param.id)
			{
				if (param.level > GData.PetParams.level)
				{
					Script_Functions.CreateScript(pChar, SCRIPT_TYPE.EFFECT, "EffectLevelUp", pChar.GetPosition(), "LEVEL UP", null);
				}
			}
			else
			{
				Script_Functions.CreateScript(pChar, SCRIPT_TYPE.EFFECT, "EffectLevelUp", pChar.GetPosition(), "LEVEL UP", null);
				return; 
			}

			// Reached only for the own character or the pet.
			m_StatusObject.m_QuestRecommendWnd.m_bLevelUP = true;
			m_StatusObject.m_QuestRecommendWnd.UpdateData();
		}

		public void HandleMessage_UpdateExp(PushUpdateExp param)
		{
			if (param.id == ContorolNPCID && m_StatusObject != null)
			{
				UpdateSelfExpBar(GData.PlayerParams.Exp = param.exp);
			}
			else if (GData.PetParams != null && GData.PetParams.id == param.id && m_StatusObject != null)
			{
				m_StatusObject.m_PetWnd.UpdateExpWnd(GData.PetParams.exp = param.exp);
			}
		}

		public void HandleMessage_UpdateAp(PushUpdateAp param)
		{
			if (param.id == ContorolNPCID && m_StatusObject != null)
			{
				UpdateSelfApBar(param.ap, param.viplevel);
			}
		}

		public void HandleMessage_UpdateJobPoint(PushUpdateJobPoint param)
		{
			// Rejects job ids unknown to game data before m_Jobs is indexed.
			if (_GAMEDATA_<uint, _JOBDATA_>.GetData((uint)param.job) == null)
				return;

			GData.PlayerParams.m_Jobs[(int)param.job].point = param.point;
			m_StatusObject.m_NewsWnd.JobPoint(param.job);
		}

		/// <summary>
		/// Other characters always get the effect. For the own character the effect plays only when
		/// the level rises, the level is written to the job record, and thresholds and bar are
		/// updated only when the job is the current job.
		/// </summary>
		public void HandleMessage_UpdateJobLevel(PushUpdateJobLevel param)
		{
			NPCCharacter pChar = (NPCCharacter)NPCObjectList.FindById(param.id);

			if (pChar == null)
				return;


			if (param.id != ContorolNPCID) {
				Script_Functions.CreateScript(pChar, SCRIPT_TYPE.EFFECT, "EffectJobLevelUp", pChar.GetPosition(), "JOB LEVEL UP", null);
				return;
			}

			_JOBDATA_ pJobData = _GAMEDATA_<uint, _JOBDATA_>.GetData((uint)param.job);
			if (pJobData == null)
				return;

			if (param.level > GData.PlayerParams.m_Jobs[(int)param.job].level)
			{
				Script_Functions.CreateScript(pChar, SCRIPT_TYPE.EFFECT, "EffectJobLevelUp", pChar.GetPosition(), "JOB LEVEL UP", null);
			}

			DB_JOB_DATA JobDb = GData.PlayerParams.m_Jobs[(int)param.job];
			JobDb.level = param.level;

			if (pJobData.id != pChar.JobData.id)
				return;

			GData.PlayerParams.m_qLastJobExp = pJobData.ExpData.GetExp(param.level);
			// At a positive level cap, next equals last, so the bar shows full; a cap of 0 means
			// no cap.
			if (JobDb.level >= JobDb.levellimit && JobDb.levellimit > 0)
				GData.PlayerParams.m_qNextJobExp = GData.PlayerParams.m_qLastJobExp;
			else
				GData.PlayerParams.m_qNextJobExp = pJobData.ExpData.GetExp((byte)(param.level + 1));
				// Runs after both branches of the cap check.
				UpdateSelfJobExpBar(JobDb.exp);
				m_StatusObject.m_SelfStatus.m_TextCLV.Text = param.level.ToString();
		}


		/// <summary>
		/// Replaces the whole job record, redraws the job menu, and recomputes thresholds and the
		/// bar only when this is the current job.
		/// </summary>
		public void HandleMessage_UpdateJob(PushUpdateJob param)
		{
			_JOBDATA_ pJobData = _GAMEDATA_<uint, _JOBDATA_>.GetData((uint)param.job);
			if (pJobData == null)
				return;

			GData.PlayerParams.m_Jobs[(int)param.job] = param.dbdata;
			NPCCharacter pChar = (NPCCharacter)NPCObjectList.FindById(ContorolNPCID);
			if (pChar == null)
				return;

			JobMenu pJobMenu = m_StatusObject.GetComponentInChildren<JobMenu>();
			pJobMenu.UpdateJobWnd(pChar.JobData);

			if (pJobData.id != pChar.JobData.id)
				return;

			GData.PlayerParams.m_qLastJobExp = pJobData.ExpData.GetExp(param.dbdata.level);
			// Same cap rule as the job level handler: next equals last at a positive cap.
			if (param.dbdata.level >= param.dbdata.levellimit && param.dbdata.levellimit > 0)
				GData.PlayerParams.m_qNextJobExp = GData.PlayerParams.m_qLastJobExp;
			else
				GData.PlayerParams.m_qNextJobExp = pJobData.ExpData.GetExp((byte)(param.dbdata.level + 1));

				UpdateSelfJobExpBar(param.dbdata.exp);
				m_StatusObject.m_SelfStatus.m_TextCLV.Text = param.dbdata.level.ToString();


		}
		public void HandleMessage_UpdateJobSlot(PushUpdateJobSlot param)
		{
			GData.PlayerParams.m_cJobSlot = param.job_slot;
			// The job icon below is refreshed only when the attribute window and the player's job
			// data exist.
			m_StatusObject.m_JobMenu.UpdateJobWnd();

			//UpdateJobIcon
			if (m_StatusObject.n_AttribWnd != null && GData.Self != null &&GData.Self.JobData != null )
				m_StatusObject.n_AttribWnd.UpdateJobIcon(GData.Self.JobData.id);
		}

		public void HandleMessage_UpdateJobExp(PushUpdateJobExp param)
		{
			NPCCharacter pChar = (NPCCharacter)NPCObjectList.FindById(ContorolNPCID);
			if (pChar == null)
				return;

			_JOBDATA_ pJobData = _GAMEDATA_<uint, _JOBDATA_>.GetData((uint)param.job);
			if(pJobData == null)
				return;

			DB_JOB_DATA JobDb = GData.PlayerParams.m_Jobs[(int)param.job];
			// Experience is stored for any valid job, but the bar is redrawn only for the current
			// job.
			JobDb.exp = param.exp;

			if (pJobData.id == pChar.JobData.id) {
				UpdateSelfJobExpBar(param.exp);
			}
		}

		public void HandleMessage_UpdateMagicLevel(UpdateMagicLevel param)
		{
			foreach (ushort code in param.group12_level4)
			{
				// Each code packs a skill group above the low 4 bits and a level in them; code 53
				// gives group 3, level 5.
				GData.PlayerParams.SetMagicLevel((uint)code / 16, code % 16);				
			}

			// The skill tree is redrawn only while its window is open.
			if(m_StatusObject.m_SkillWnd != null && m_StatusObject.m_SkillWnd.gameObject.activeInHierarchy)
				m_StatusObject.m_SkillWnd.UpdateSkillTree();

			//Update QuickWnd
			m_StatusObject.m_QuickWnd1.SetNeedUpdate();
			m_StatusObject.m_QuickWnd2.SetNeedUpdate();
			m_StatusObject.m_QuickWnd3.SetNeedUpdate();
		}
	}
}
