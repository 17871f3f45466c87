/*
 * A quest-list button that, when tapped, fills the shared quest window with one quest's rewards,
 * goals and target models, or sends the player to a map and tag and closes the window. Each
 * instance is configured by m_cType and up to three integer parameters. The window's target and
 * go-to buttons are themselves QuestButton instances, and this code rewrites their type and
 * parameters so that their later taps travel. UpdataData should run before a Quest-type tap,
 * because it computes the status that decides which panels OnButtonTap fills. The static helpers
 * turn a server quest record plus local player data into the numeric status codes used throughout.
 */
using UnityEngine;
using System.Collections;
using Oblefen.GameData;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.FieldTasks;

public class QuestButton : MonoBehaviour {
	/// <summary>
	/// List entry whose text, colour, size, position and icon UpdataData rewrites to show the
	/// quest's status.
	/// </summary>
	public UIListItem m_QuestItem;
	/// <summary>
	/// Shared quest window. OnButtonTap reads and writes its reward, goal and target widgets, and
	/// CloseWnd closes it through its parent.
	/// </summary>
	[HideInInspector] public QuestWnd m_QuestWnd;
	/// <summary>
	/// Holds a QuestButtonType stored as a byte. Init and UpdataData compare it with 1, which is
	/// QuestButtonType.Quest.
	/// </summary>
	[HideInInspector] public byte m_cType = (byte)QuestButtonType.None;
	/// <summary>
	/// For Quest it is the quest ID that Init looks up; for Monster it is the monster group ID
	/// picked on tap.
	/// </summary>
	[HideInInspector] public int m_nParam1;
	/// <summary>
	/// For SrcNpc, m_nParam2 is the map ID and m_nParam3 the tag, both sent in the map-change
	/// command.
	/// </summary>
	[HideInInspector] public int m_nParam2;
	[HideInInspector] public int m_nParam3;
	/// <summary>
	/// Set once Init has loaded m_QuestData, so later calls skip the lookup.
	/// </summary>
	[HideInInspector] public bool m_bInit;
	/// <summary>
	/// Status code cached by UpdataData: 0 not received, 1 progress, 2 finish, 3 failed, 4 can
	/// begin, 5 can finish. OnButtonTap reads it to choose the title, goal and go-to panels.
	/// </summary>
	byte m_cQuestStatus;

	/// <summary>
	/// Decides what a tap does. Quest fills the window, SrcNpc travels to a map and tag, Monster
	/// travels to a random spawn of a monster group, and None ignores taps.
	/// </summary>
	public enum QuestButtonType : byte
	{
		None,
		Quest,
		SrcNpc,
		Monster,
		Map,
	};

	/// <summary>
	/// Static quest definition for m_nParam1. Target buttons of type Monster are also given it.
	/// </summary>
	[HideInInspector]
	public _QUESTDATA_ m_QuestData;

	/// <summary>
	/// Loads the quest definition once, and only for Quest buttons with a positive ID. If it
	/// returns early, m_bInit stays false and m_QuestData is left unchanged.
	/// </summary>
	public void Init ()
	{
		if (m_bInit) {
			return;
		}

		if (m_cType != 1) //Quest
			return;

		if (m_nParam1 <= 0)
			return;

		m_QuestData = _GAMEDATA_<uint, _QUESTDATA_>.GetData((uint)m_nParam1);

		m_bInit = true;
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Dispatches on m_cType. The Quest branch rebuilds the whole detail view, and both travel
	/// branches post a map change and then close the window.
	/// </summary>
	public void OnButtonTap ()
	{
		switch ((QuestButtonType)m_cType) {
		case QuestButtonType.Quest:
		{
				// Records which list entry is shown so the window can refer back to it.
				m_QuestWnd.m_SelectedButton = gameObject;

				// Clears what the previous tap left in all four target slots. Slots 0 to 2 show
				// goals, and slot 3 shows the source or destination NPC. Models left over from the
				// last selection are destroyed here, so none pile up under the buttons.
				for(int i = 0;i < 4;i++) {
					m_QuestWnd.m_ButtonTarget[i].gameObject.SetActive(true);
						
					if (m_QuestWnd.m_NPCObject[i] != null) {
						Destroy(m_QuestWnd.m_NPCObject[i]);
					}
					// Slot 3 is not cleared here, because each status later either sets up slot 3
					// again or hides it.
					if (i < 3) {
						m_QuestWnd.m_TargetIcon[i].gameObject.SetActive(false);
						m_QuestWnd.m_ButtonTarget[i].m_cType = (byte)QuestButtonType.None;
						m_QuestWnd.m_ButtonTarget[i].m_nParam1 = 0;
						m_QuestWnd.m_ButtonTarget[i].m_nParam2 = 0;
						m_QuestWnd.m_ButtonTarget[i].m_nParam3 = 0;
					}
				}

				// Loads the definition lazily in case UpdataData never ran for this button.
				if(!m_bInit) {
					Init();
				}

				_QUESTDATA_ pQuestData = m_QuestData;
				// Server-side record for this quest, used for kill counts and cleared flags. It is
				// null when the quest has no record or no definition.
				Solleren.Network.Protocols.GameClient.GameServer.DB_QUEST_DATA dbQuestData = (m_QuestData != null) ? QuestWnd.GetQuest(m_QuestData.id) : null;
				if(pQuestData != null) {
					string strRewardTitle = string.Empty;
					string strRewardValue = string.Empty;
					// Counts reward lines already added, so a newline goes only between entries.
					// For example, EXP 100 and gold 50 give "EXP\nMONEY" and "100\n50", and
					// rewards of zero are skipped.
					int index = 0;
					if(pQuestData.uPrizeExp > 0) {
						strRewardTitle += "EXP";
						strRewardValue += pQuestData.uPrizeExp.ToString();
						index++;
					}

					if(pQuestData.uPrizeCExp > 0) {
						if(index > 0) {
							strRewardTitle += "\n";
							strRewardValue += "\n";
						}
						strRewardTitle += "C.EXP";
						strRewardValue += pQuestData.uPrizeCExp.ToString();
						index++;
					}

					if(pQuestData.uPrizeGold > 0) {
						if(index > 0) {
							strRewardTitle += "\n";
							strRewardValue += "\n";
						}
						strRewardTitle += "MONEY";
						strRewardValue += pQuestData.uPrizeGold.ToString();
						index++;
					}

					if(pQuestData.uPrizeGExp > 0) {
						if(index > 0) {
							strRewardTitle += "\n";
							strRewardValue += "\n";
						}
						strRewardTitle += "G.EXP";
						strRewardValue += pQuestData.uPrizeGExp.ToString();
						index++;
					}

					m_QuestWnd.m_RewardTitle.Text = strRewardTitle;
					m_QuestWnd.m_RewardValue.Text = strRewardValue;
					// Four reward item slots. A slot is shown only when its item ID is positive
					// and found; otherwise execution falls through to the hide at the end of the
					// loop.
					for (int i = 0; i < 4; ++i) {
						if(pQuestData.uPrizeItem[i] > 0) {
							_ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(pQuestData.uPrizeItem[i]);
							if(pItemData != null) {
								m_QuestWnd.m_RewardItemID[i] = pItemData.id;
								m_QuestWnd.m_RewardItem[i].SetIcon(pItemData.uIcons[0]);
								m_QuestWnd.m_RewardItemCount[i].Text = pQuestData.uPrizeItemNum[i].ToString();
								m_QuestWnd.m_RewardItemName[i].Text = pItemData.pName;
								m_QuestWnd.m_RewardItem[i].gameObject.SetActive(true);
								// A count of one shows the item name instead of a count label; any
								// other count shows the number and hides the name.
								if(pQuestData.uPrizeItemNum[i] == 1) {
									m_QuestWnd.m_RewardItemCount[i].gameObject.SetActive(false);
									m_QuestWnd.m_RewardItemName[i].gameObject.SetActive(true);
								} else {
									m_QuestWnd.m_RewardItemCount[i].gameObject.SetActive(true);
									m_QuestWnd.m_RewardItemName[i].gameObject.SetActive(false);
								}

								// Skips the hide below, which is reached only for empty or unknown
								// items.
								continue;
							}
						}

						m_QuestWnd.m_RewardItem[i].gameObject.SetActive(false);
					}
					// Picks the quest icon from the first goal type with the same mapping
					// UpdataData uses for the list entry.
					switch (pQuestData.cGoalType[0]) {
					case 3:
					case 6:
						m_QuestWnd.m_QuestIcon.SetIcon(11);
						break;
					case 0:
					case 2:
					case 9:
						m_QuestWnd.m_QuestIcon.SetIcon(14);
						break;
					default:
						m_QuestWnd.m_QuestIcon.SetIcon(12);
						break;
					}

					// The go-to button becomes a travel button to this entry's own map and tag.
					// Statuses 0 and 2 disable it again at the end.
					m_QuestWnd.m_ButtonGoTo.gameObject.SetActive(true);
					m_QuestWnd.m_ButtonGoTo.m_cType = (byte)QuestButtonType.SrcNpc;
					m_QuestWnd.m_ButtonGoTo.m_nParam2 = m_nParam2;
					m_QuestWnd.m_ButtonGoTo.m_nParam3 = m_nParam3;
					m_QuestWnd.m_ButtonGoTo.m_QuestWnd = m_QuestWnd;

					//Quest Info Title
					switch(m_cQuestStatus) {
					// Title, level and text depend on the status cached by UpdataData. Statuses 0
					// and 2 append a string-table entry to the name and show different narrative
					// text.
					case 0:	// Not received
						m_QuestWnd.m_QuestInfoItem.Text = pQuestData.pName + _GAMEDATA_<uint, _STRINGDATA_>.GetData(1001).pString;

						//LV text
						m_QuestWnd.m_QuestLV.Text = "LV " + m_QuestData.nLevel.ToString();
						//Infomation text
						m_QuestWnd.m_InfoText.Text = pQuestData.pTakeTipNarrate;
						break;

					case 2:	// Finish
						m_QuestWnd.m_QuestInfoItem.Text = pQuestData.pName + _GAMEDATA_<uint, _STRINGDATA_>.GetData(1002).pString;

						//LV text
						m_QuestWnd.m_QuestLV.Text = "LV " + m_QuestData.nLevel.ToString();
						//Infomation text
						m_QuestWnd.m_InfoText.Text = pQuestData.pTakeNarrate;
						break;

					case 1:	// Progress
					case 3:	// Failed
					case 4:	// EnableBegin
					case 5:	// EnableFinish
						m_QuestWnd.m_QuestInfoItem.Text = pQuestData.pName;

						//LV text
						m_QuestWnd.m_QuestLV.Text = "LV " + m_QuestData.nLevel.ToString();
						//Infomation text
						m_QuestWnd.m_InfoText.Text = pQuestData.pTakeNarrate;
						break;
					}

					//Destination
					switch(m_cQuestStatus) {
					// For quests not yet taken, or ready to begin, only slot 3 is used and points
					// to the NPC who gives the quest.
					case 0:	// Not received
					case 4:	// EnableBegin
					{
						// Destination caption from the string table; the goal caption is hidden
						// because no goals are listed.
						m_QuestWnd.m_DestText.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1004).pString;
						//Target
						m_QuestWnd.m_TargetText.gameObject.SetActive(false);
						for(int i = 0;i < 3;i++) {
							m_QuestWnd.m_ButtonTarget[i].gameObject.SetActive(false);
						}
						_OBJECTDATA_ pObjectData;
						// Looks up the source NPC by map and tag. The NPC number is narrowed to a
						// byte for the lookup.
						pObjectData = _OBJECTDATA_.GetData(pQuestData.uSrcMap, (byte)pQuestData.uSrcNpc);
						if(pObjectData != null) {
							_STAGEDATA_ pStageData = _GAMEDATA_<uint, _STAGEDATA_>.GetData(pQuestData.uSrcMap);
							if(pStageData != null) {
								m_QuestWnd.m_TextGoal[3].Text = pStageData.pName;
							}

							// Makes slot 3 a travel button to the source NPC's map and tag.
							m_QuestWnd.m_ButtonTarget[3].m_cType = (byte)QuestButtonType.SrcNpc;
							m_QuestWnd.m_ButtonTarget[3].m_nParam2 = (int)pQuestData.uSrcMap;
							m_QuestWnd.m_ButtonTarget[3].m_nParam3 = (int)pQuestData.uSrcNpc;
							m_QuestWnd.m_ButtonTarget[3].gameObject.GetComponent<UIButton>().Text = pObjectData.pName;
							m_QuestWnd.m_ButtonTarget[3].gameObject.SetActive(true);
							m_QuestWnd.m_ButtonTarget[3].m_QuestWnd = m_QuestWnd;
							// Loads the NPC prefab and sets its looping "npcfp" animation on the
							// loaded object before cloning it.
							GameObject sourceObject = GData.dataLoadManager.LoadObject(pObjectData.uPrefeb);
							if(sourceObject != null) {
								var ani = sourceObject.GetComponent<Animation>();
								if(ani != null) {
									ani.Play("npcfp");
									AnimationState state = ani["npcfp"];
									if(state != null) {
										state.wrapMode = WrapMode.Loop;
									}
								}
								// The clone is stored in the window so the next tap can destroy
								// it.
								m_QuestWnd.m_NPCObject[3] = (GameObject) Instantiate(sourceObject);
								m_QuestWnd.m_NPCObject[3].SetActive(true);
								m_QuestWnd.m_NPCObject[3].name = sourceObject.name;
								m_QuestWnd.m_NPCObject[3].transform.parent = m_QuestWnd.m_ButtonTarget[3].gameObject.transform;
								// Places the model below and in front of the button by a fixed
								// offset, after parenting it to the button.
								m_QuestWnd.m_NPCObject[3].transform.position = m_QuestWnd.m_ButtonTarget[3].gameObject.transform.position + new Vector3(0, -55, -40);
								// Resets local scale to one before measuring, so the bounds below
								// are for the unscaled model under the button.
								m_QuestWnd.m_NPCObject[3].transform.localScale = Vector3.one;
								
								//Find Min-Max
								Vector3 ptMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
								// Starts with extreme values so that the first renderer's bounds
								// replace them.
								Vector3 ptMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
								
								Renderer[] renders = m_QuestWnd.m_NPCObject[3].GetComponentsInChildren<Renderer>(true);
								foreach(Renderer render in renders) {
									// Moves every renderer, inactive ones included, to the "GUI"
									// layer while collecting the combined world bounds.
									render.gameObject.layer = LayerMask.NameToLayer("GUI");
									
									ptMax.x = Mathf.Max(render.bounds.max.x, ptMax.x);
									ptMax.y = Mathf.Max(render.bounds.max.y, ptMax.y);
									ptMax.z = Mathf.Max(render.bounds.max.z, ptMax.z);
									
									ptMin.x = Mathf.Min(render.bounds.min.x, ptMin.x);
									ptMin.y = Mathf.Min(render.bounds.min.y, ptMin.y);
									ptMin.z = Mathf.Min(render.bounds.min.z, ptMin.z);
								}
								
								// Fits the model into a box 200 wide and 140 high. For example,
								// bounds 0.5 wide and 1.4 high give min(400, 100) = 100.
								float scale = Mathf.Min(200.0f / (ptMax.x - ptMin.x), 140.0f / (ptMax.y - ptMin.y));
								// Caps enlargement at 400 for very small models.
								if (scale > 400.0f) {
									scale = 400.0f;
								}
								m_QuestWnd.m_NPCObject[3].transform.localScale = new Vector3(scale, scale, scale);
								m_QuestWnd.m_NPCObject[3].transform.Rotate(new Vector3(0, 240, 0));
							}
						} else {
							// With no NPC data, slot 3 is hidden.
							m_QuestWnd.m_ButtonTarget[3].gameObject.SetActive(false);
						}
					}
						break;

					case 1:	// Progress
					case 3:	// Failed
					case 5:	// EnableFinish
					case 2:	// Finish
					{
						// For taken, failed or finished quests, each of up to three goals is shown
						// by goal type, and slot 3 points to the destination NPC.
						m_QuestWnd.m_DestText.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1005).pString;
						//Target
						m_QuestWnd.m_TargetText.gameObject.SetActive(true);
						_OBJECTDATA_ pObjectData;
						for(int i = 0;i < 3;i++) {
							// Goal parameters are read from nGoalParam[i, k]; what each column
							// holds differs by goal type, as used in the cases below.
							switch(pQuestData.cGoalType[i]) {
							case 2:
								{
									uint uCount = 0;
									// Goal type 2 compares the owned count of item [i,0] with the
									// required count [i,1]. A missing entry counts as 0. The
									// slot's type stays None from the reset, so tapping it does
									// nothing.
									ItemWnd.g_ItemTotalCount.TryGetValue((uint)pQuestData.nGoalParam[i, 0], out uCount);
									m_QuestWnd.m_TextGoal[i].Text = uCount + " / " + pQuestData.nGoalParam[i, 1];
									_ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)pQuestData.nGoalParam[i, 0]);
									if(pItemData != null) {
										m_QuestWnd.m_ButtonTarget[i].gameObject.GetComponent<UIButton>().Text = pItemData.pName;
										m_QuestWnd.m_TargetIcon[i].SetIcon(pItemData.uIcons[0]);
										m_QuestWnd.m_TargetIcon[i].gameObject.SetActive(true);
									} else {
										m_QuestWnd.m_ButtonTarget[i].gameObject.SetActive(false);
									}
								}
								break;
							case 3:
								// Goal type 3 compares the kill progress stored in the server
								// record with the target count [i,2], showing 0 when there is no
								// record.
								if(dbQuestData != null) {
									m_QuestWnd.m_TextGoal[i].Text = dbQuestData.nGoalParam[i] + " / " + pQuestData.nGoalParam[i, 2];
								} else {
									m_QuestWnd.m_TextGoal[i].Text = "0 / " + pQuestData.nGoalParam[i, 2];
								}
								_MONSTERDATA_ pMonsterData;
								// Goal type 3 uses monster group [i,1] and turns the slot into a
								// Monster button that travels to one of that group's locations.
								pMonsterData = _MONSTERDATA_.GetDataByGroup((uint)pQuestData.nGoalParam[i, 1]);
								if(pMonsterData != null) {
									m_QuestWnd.m_ButtonTarget[i].m_cType = (byte)QuestButtonType.Monster;
									m_QuestWnd.m_ButtonTarget[i].m_QuestData = pQuestData;
									m_QuestWnd.m_ButtonTarget[i].m_nParam1 = pQuestData.nGoalParam[i, 1];
									m_QuestWnd.m_ButtonTarget[i].gameObject.GetComponent<UIButton>().Text = pMonsterData.pName;
									m_QuestWnd.m_ButtonTarget[i].m_QuestWnd = m_QuestWnd;
									GameObject sourceObject = GData.dataLoadManager.LoadObject(pMonsterData.uPrefeb);
									if(sourceObject != null) {
										var ani = sourceObject.GetComponent<Animation>();
										if(ani != null) {
											ani.Play("fp");
											AnimationState state = ani["fp"];
											if(state != null) {
												state.wrapMode = WrapMode.Loop;
											}
										}
										m_QuestWnd.m_NPCObject[i] = (GameObject) Instantiate(sourceObject);
										m_QuestWnd.m_NPCObject[i].SetActive(true);
										m_QuestWnd.m_NPCObject[i].name = sourceObject.name;
										m_QuestWnd.m_NPCObject[i].transform.parent = m_QuestWnd.m_ButtonTarget[i].gameObject.transform;
										m_QuestWnd.m_NPCObject[i].transform.position = m_QuestWnd.m_ButtonTarget[i].gameObject.transform.position + new Vector3(0, -55, -40);
										m_QuestWnd.m_NPCObject[i].transform.localScale = Vector3.one;
										
										//Find Min-Max
										Vector3 ptMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
										Vector3 ptMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
										
										Renderer[] renders = m_QuestWnd.m_NPCObject[i].GetComponentsInChildren<Renderer>(true);
										foreach(Renderer render in renders) {
											render.gameObject.layer = LayerMask.NameToLayer("GUI");
											
											ptMax.x = Mathf.Max(render.bounds.max.x, ptMax.x);
											ptMax.y = Mathf.Max(render.bounds.max.y, ptMax.y);
											ptMax.z = Mathf.Max(render.bounds.max.z, ptMax.z);
											
											ptMin.x = Mathf.Min(render.bounds.min.x, ptMin.x);
											ptMin.y = Mathf.Min(render.bounds.min.y, ptMin.y);
											ptMin.z = Mathf.Min(render.bounds.min.z, ptMin.z);
										}
										
										// Monster models are fitted by height alone. For example,
										// a model 0.5 tall gets scale 220.
										float scale = 110.0f / (ptMax.y - ptMin.y);
										if (scale > 400.0f) {
											scale = 400.0f;
										}
										m_QuestWnd.m_NPCObject[i].transform.localScale = new Vector3(scale, scale, scale);
										m_QuestWnd.m_NPCObject[i].transform.Rotate(new Vector3(0, 240, 0));
									}
								} else {
									m_QuestWnd.m_ButtonTarget[i].gameObject.SetActive(false);
								}
								break;
							case 4:
								{
									uint uCount = 0;
									// Goal type 4 compares the owned count of item [i,2] with the
									// required count [i,4]. The slot is labelled with the item but
									// travels toward monster group [i,1].
									ItemWnd.g_ItemTotalCount.TryGetValue((uint)pQuestData.nGoalParam[i, 2], out uCount);
									m_QuestWnd.m_TextGoal[i].Text = uCount + " / " + pQuestData.nGoalParam[i, 4];
									pMonsterData = _MONSTERDATA_.GetDataByGroup((uint)pQuestData.nGoalParam[i, 1]);
									_ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)pQuestData.nGoalParam[i, 2]);
									// Both the monster group and the item must exist, or the slot
									// is hidden.
									if(pMonsterData != null && pItemData != null) {
										m_QuestWnd.m_ButtonTarget[i].m_cType = (byte)QuestButtonType.Monster;
										m_QuestWnd.m_ButtonTarget[i].m_nParam1 = pQuestData.nGoalParam[i, 1];
										m_QuestWnd.m_ButtonTarget[i].gameObject.GetComponent<UIButton>().Text = pItemData.pName;
										m_QuestWnd.m_ButtonTarget[i].m_QuestWnd = m_QuestWnd;
										GameObject sourceObject = GData.dataLoadManager.LoadObject(pMonsterData.uPrefeb);
										if(sourceObject != null) {
											var ani = sourceObject.GetComponent<Animation>();
											if(ani != null) {
												ani.Play("fp");
												AnimationState state = ani["fp"];
												if(state != null) {
													state.wrapMode = WrapMode.Loop;
												}
											}
											m_QuestWnd.m_NPCObject[i] = (GameObject) Instantiate(sourceObject);
											m_QuestWnd.m_NPCObject[i].SetActive(true);
											m_QuestWnd.m_NPCObject[i].name = sourceObject.name;
											m_QuestWnd.m_NPCObject[i].transform.parent = m_QuestWnd.m_ButtonTarget[i].gameObject.transform;
											m_QuestWnd.m_NPCObject[i].transform.position = m_QuestWnd.m_ButtonTarget[i].gameObject.transform.position + new Vector3(0, -55, -40);
											m_QuestWnd.m_NPCObject[i].transform.localScale = Vector3.one;
											
											//Find Min-Max
											Vector3 ptMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
											Vector3 ptMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
											
											Renderer[] renders = m_QuestWnd.m_NPCObject[i].GetComponentsInChildren<Renderer>(true);
											foreach(Renderer render in renders) {
												render.gameObject.layer = LayerMask.NameToLayer("GUI");
												
												ptMax.x = Mathf.Max(render.bounds.max.x, ptMax.x);
												ptMax.y = Mathf.Max(render.bounds.max.y, ptMax.y);
												ptMax.z = Mathf.Max(render.bounds.max.z, ptMax.z);
												
												ptMin.x = Mathf.Min(render.bounds.min.x, ptMin.x);
												ptMin.y = Mathf.Min(render.bounds.min.y, ptMin.y);
												ptMin.z = Mathf.Min(render.bounds.min.z, ptMin.z);
											}
											
											float scale = 110.0f / (ptMax.y - ptMin.y);
											if (scale > 400.0f) {
												scale = 400.0f;
											}
											m_QuestWnd.m_NPCObject[i].transform.localScale = new Vector3(scale, scale, scale);
											m_QuestWnd.m_NPCObject[i].transform.Rotate(new Vector3(0, 240, 0));
										}
									} else {
										m_QuestWnd.m_ButtonTarget[i].gameObject.SetActive(false);
									}
								}
								break;

							case 9:
								{
									// Goal type 9 is an NPC at map [i,0] and tag [i,1], handled
									// like the source NPC but in slot i.
									pObjectData = _OBJECTDATA_.GetData((uint)pQuestData.nGoalParam[i, 0], (byte)pQuestData.nGoalParam[i, 1]);
									if(pObjectData != null) {
										_STAGEDATA_ pStageData = _GAMEDATA_<uint, _STAGEDATA_>.GetData((uint)pQuestData.nGoalParam[i, 0]);
										if(pStageData != null) {
											m_QuestWnd.m_TextGoal[i].Text = pStageData.pName;
										}

										m_QuestWnd.m_ButtonTarget[i].m_cType = (byte)QuestButtonType.SrcNpc;
										m_QuestWnd.m_ButtonTarget[i].m_nParam2 = pQuestData.nGoalParam[i, 0];
										m_QuestWnd.m_ButtonTarget[i].m_nParam3 = pQuestData.nGoalParam[i, 1];
										m_QuestWnd.m_ButtonTarget[i].gameObject.GetComponent<UIButton>().Text = pObjectData.pName;
										m_QuestWnd.m_ButtonTarget[i].m_QuestWnd = m_QuestWnd;
										GameObject sourceObject = GData.dataLoadManager.LoadObject(pObjectData.uPrefeb);
										if(sourceObject != null) {
											var ani = sourceObject.GetComponent<Animation>();
											if(ani != null) {
												ani.Play("npcfp");
												AnimationState state = ani["npcfp"];
												if(state != null) {
													state.wrapMode = WrapMode.Loop;
												}
											}
											m_QuestWnd.m_NPCObject[i] = (GameObject) Instantiate(sourceObject);
											m_QuestWnd.m_NPCObject[i].SetActive(true);
											m_QuestWnd.m_NPCObject[i].name = sourceObject.name;
											m_QuestWnd.m_NPCObject[i].transform.parent = m_QuestWnd.m_ButtonTarget[i].gameObject.transform;
											m_QuestWnd.m_NPCObject[i].transform.position = m_QuestWnd.m_ButtonTarget[i].gameObject.transform.position + new Vector3(0, -55, -40);
											m_QuestWnd.m_NPCObject[i].transform.localScale = Vector3.one;
											
											//Find Min-Max
											Vector3 ptMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
											Vector3 ptMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
											
											Renderer[] renders = m_QuestWnd.m_NPCObject[i].GetComponentsInChildren<Renderer>(true);
											foreach(Renderer render in renders) {
												render.gameObject.layer = LayerMask.NameToLayer("GUI");
												
												ptMax.x = Mathf.Max(render.bounds.max.x, ptMax.x);
												ptMax.y = Mathf.Max(render.bounds.max.y, ptMax.y);
												ptMax.z = Mathf.Max(render.bounds.max.z, ptMax.z);
												
												ptMin.x = Mathf.Min(render.bounds.min.x, ptMin.x);
												ptMin.y = Mathf.Min(render.bounds.min.y, ptMin.y);
												ptMin.z = Mathf.Min(render.bounds.min.z, ptMin.z);
											}
											
											// NPC models use the same 200 by 140 fit as slot 3.
											float scale = Mathf.Min(200.0f / (ptMax.x - ptMin.x), 140.0f / (ptMax.y - ptMin.y));
											if (scale > 400.0f) {
												scale = 400.0f;
											}
											m_QuestWnd.m_NPCObject[i].transform.localScale = new Vector3(scale, scale, scale);
											m_QuestWnd.m_NPCObject[i].transform.Rotate(new Vector3(0, 240, 0));
										}
									} else {
										m_QuestWnd.m_ButtonTarget[i].gameObject.SetActive(false);
									}
								}
								break;
							case 10:
								{
									// Goal type 10 compares the owned count of item [i,0] with
									// [i,1], and travels to map [i,2] and tag [i,3].
									uint uCount = 0;
									ItemWnd.g_ItemTotalCount.TryGetValue((uint)pQuestData.nGoalParam[i, 0], out uCount);
									m_QuestWnd.m_TextGoal[i].Text = uCount + " / " + pQuestData.nGoalParam[i, 1];
									_ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData((uint)pQuestData.nGoalParam[i, 0]);
									if(pItemData != null) {
										m_QuestWnd.m_ButtonTarget[i].gameObject.GetComponent<UIButton>().Text = pItemData.pName;
										m_QuestWnd.m_ButtonTarget[i].m_cType = (byte)QuestButtonType.SrcNpc;
										m_QuestWnd.m_ButtonTarget[i].m_nParam2 = pQuestData.nGoalParam[i, 2];
										m_QuestWnd.m_ButtonTarget[i].m_nParam3 = pQuestData.nGoalParam[i, 3];
										m_QuestWnd.m_ButtonTarget[i].m_QuestWnd = m_QuestWnd;
										m_QuestWnd.m_TargetIcon[i].SetIcon(pItemData.uIcons[0]);
										m_QuestWnd.m_TargetIcon[i].gameObject.SetActive(true);
									} else {
										m_QuestWnd.m_ButtonTarget[i].gameObject.SetActive(false);
									}
								}
								break;
							case 6:
								{
									// Goal type 6 names stage [i,0]. Its slot stays non-travelling
									// because its type is set to None.
									_STAGEDATA_ pStageData = _GAMEDATA_<uint, _STAGEDATA_>.GetData((uint)pQuestData.nGoalParam[i, 0]);
									if(pStageData != null) {
										m_QuestWnd.m_TextGoal[i].Text = pStageData.pName;
										m_QuestWnd.m_ButtonTarget[i].m_cType = (byte)QuestButtonType.None;
										// A positive [i,1] is a monster ID looked up directly, not
										// by group, and its model is shown.
										if((uint)pQuestData.nGoalParam[i, 1] > 0) {
											pMonsterData = _GAMEDATA_<uint, _MONSTERDATA_>.GetData((uint)pQuestData.nGoalParam[i, 1]);
											if(pMonsterData != null) {
												m_QuestWnd.m_ButtonTarget[i].gameObject.GetComponent<UIButton>().Text = pMonsterData.pName;
												GameObject sourceObject = GData.dataLoadManager.LoadObject(pMonsterData.uPrefeb);
												if(sourceObject != null) {
													var ani = sourceObject.GetComponent<Animation>();
													if(ani != null) {
														ani.Play("fp");
														AnimationState state = ani["fp"];
														if(state != null) {
															state.wrapMode = WrapMode.Loop;
														}
													}
													m_QuestWnd.m_NPCObject[i] = (GameObject) Instantiate(sourceObject);
													m_QuestWnd.m_NPCObject[i].SetActive(true);
													m_QuestWnd.m_NPCObject[i].name = sourceObject.name;
													m_QuestWnd.m_NPCObject[i].transform.parent = m_QuestWnd.m_ButtonTarget[i].gameObject.transform;
													m_QuestWnd.m_NPCObject[i].transform.position = m_QuestWnd.m_ButtonTarget[i].gameObject.transform.position + new Vector3(0, -55, -40);
													m_QuestWnd.m_NPCObject[i].transform.localScale = Vector3.one;
													
													//Find Min-Max
													Vector3 ptMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
													Vector3 ptMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
													
													Renderer[] renders = m_QuestWnd.m_NPCObject[i].GetComponentsInChildren<Renderer>(true);
													foreach(Renderer render in renders) {
														render.gameObject.layer = LayerMask.NameToLayer("GUI");
														
														ptMax.x = Mathf.Max(render.bounds.max.x, ptMax.x);
														ptMax.y = Mathf.Max(render.bounds.max.y, ptMax.y);
														ptMax.z = Mathf.Max(render.bounds.max.z, ptMax.z);
														
														ptMin.x = Mathf.Min(render.bounds.min.x, ptMin.x);
														ptMin.y = Mathf.Min(render.bounds.min.y, ptMin.y);
														ptMin.z = Mathf.Min(render.bounds.min.z, ptMin.z);
													}
													
													// Fitted by height like other monsters, but the 400
													// cap is not applied on this path.
													float scale = 110.0f / (ptMax.y - ptMin.y);
													m_QuestWnd.m_NPCObject[i].transform.localScale = new Vector3(scale, scale, scale);
													m_QuestWnd.m_NPCObject[i].transform.Rotate(new Vector3(0, 240, 0));
												}
											}
										} else {
											// Without a monster, an icon is shown, and the label
											// reads "Clear!" once the server record's progress for
											// this goal is positive.
											m_QuestWnd.m_TargetIcon[i].SetIcon(11);
											m_QuestWnd.m_TargetIcon[i].gameObject.SetActive(true);
											if(dbQuestData != null && dbQuestData.nGoalParam[i] > 0) {
												m_QuestWnd.m_ButtonTarget[i].gameObject.GetComponent<UIButton>().Text = "Clear!";
											}else {
												m_QuestWnd.m_ButtonTarget[i].gameObject.GetComponent<UIButton>().Text = string.Empty;
											}
										}
										m_QuestWnd.m_ButtonTarget[i].m_QuestWnd = m_QuestWnd;
									} else {
										m_QuestWnd.m_ButtonTarget[i].gameObject.SetActive(false);
									}
								}
								break;
							default:
								m_QuestWnd.m_ButtonTarget[i].gameObject.SetActive(false);
								break;
							}
						}
						//Destination
						pObjectData = _OBJECTDATA_.GetData(pQuestData.uDestMap, (byte)pQuestData.uDestNpc);
						// Destination NPC at uDestMap and uDestNpc fills slot 3 in the same way as
						// the source NPC does for new quests.
						if(pObjectData != null) {
							_STAGEDATA_ pStageData = _GAMEDATA_<uint, _STAGEDATA_>.GetData(pQuestData.uDestMap);
							if(pStageData != null) {
								m_QuestWnd.m_TextGoal[3].Text = pStageData.pName;
							}

							m_QuestWnd.m_ButtonTarget[3].m_cType = (byte)QuestButtonType.SrcNpc;
							m_QuestWnd.m_ButtonTarget[3].m_nParam2 = (int)pQuestData.uDestMap;
							m_QuestWnd.m_ButtonTarget[3].m_nParam3 = (int)pQuestData.uDestNpc;
							m_QuestWnd.m_ButtonTarget[3].gameObject.GetComponent<UIButton>().Text = pObjectData.pName;
							m_QuestWnd.m_ButtonTarget[3].gameObject.SetActive(true);
							m_QuestWnd.m_ButtonTarget[3].m_QuestWnd = m_QuestWnd;
							GameObject sourceObject = GData.dataLoadManager.LoadObject(pObjectData.uPrefeb);
							if(sourceObject != null) {
								var ani = sourceObject.GetComponent<Animation>();
								if(ani != null) {
									ani.Play("npcfp");
									AnimationState state = ani["npcfp"];
									if(state != null) {
										state.wrapMode = WrapMode.Loop;
									}
								}
								m_QuestWnd.m_NPCObject[3] = (GameObject) Instantiate(sourceObject);
								m_QuestWnd.m_NPCObject[3].SetActive(true);
								m_QuestWnd.m_NPCObject[3].name = sourceObject.name;
								m_QuestWnd.m_NPCObject[3].transform.parent = m_QuestWnd.m_ButtonTarget[3].gameObject.transform;
								m_QuestWnd.m_NPCObject[3].transform.position = m_QuestWnd.m_ButtonTarget[3].gameObject.transform.position + new Vector3(0, -55, -40);
								m_QuestWnd.m_NPCObject[3].transform.localScale = Vector3.one;
								
								//Find Min-Max
								Vector3 ptMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
								Vector3 ptMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
								
								Renderer[] renders = m_QuestWnd.m_NPCObject[3].GetComponentsInChildren<Renderer>(true);
								foreach(Renderer render in renders) {
									render.gameObject.layer = LayerMask.NameToLayer("GUI");
									
									ptMax.x = Mathf.Max(render.bounds.max.x, ptMax.x);
									ptMax.y = Mathf.Max(render.bounds.max.y, ptMax.y);
									ptMax.z = Mathf.Max(render.bounds.max.z, ptMax.z);
									
									ptMin.x = Mathf.Min(render.bounds.min.x, ptMin.x);
									ptMin.y = Mathf.Min(render.bounds.min.y, ptMin.y);
									ptMin.z = Mathf.Min(render.bounds.min.z, ptMin.z);
								}
								
								float scale = Mathf.Min(200.0f / (ptMax.x - ptMin.x), 140.0f / (ptMax.y - ptMin.y));
								if (scale > 400.0f) {
									scale = 400.0f;
								}
								m_QuestWnd.m_NPCObject[3].transform.localScale = new Vector3(scale, scale, scale);
								m_QuestWnd.m_NPCObject[3].transform.Rotate(new Vector3(0, 240, 0));
							}
						} else {
							m_QuestWnd.m_ButtonTarget[3].gameObject.SetActive(false);
						}
					}
						break;
					}
					//GoTo Button
					switch(m_cQuestStatus) {
					// For quests not received or finished, every target and the go-to button are
					// made inert, although the target models stay visible.
					case 0:	// Not received
					case 2:	// Finish
						{
							for(int i = 0; i < 4; ++i) {
								m_QuestWnd.m_ButtonTarget[i].m_cType = (byte)QuestButtonType.None;
								m_QuestWnd.m_ButtonTarget[i].m_nParam1 = 0;
								m_QuestWnd.m_ButtonTarget[i].m_nParam2 = 0;
								m_QuestWnd.m_ButtonTarget[i].m_nParam3 = 0;
							}
							m_QuestWnd.m_ButtonGoTo.m_cType = (byte)QuestButtonType.None;
							m_QuestWnd.m_ButtonGoTo.m_nParam1 = 0;
							m_QuestWnd.m_ButtonGoTo.m_nParam2 = 0;
							m_QuestWnd.m_ButtonGoTo.m_nParam3 = 0;
							m_QuestWnd.m_ButtonGoTo.gameObject.SetActive(false);
						}
						break;
					}
				}
		}
			break;

		case QuestButtonType.SrcNpc:
				{
					// Travel tap: requests a map change to m_nParam2 and tag m_nParam3, records
					// them in FieldTask's talk globals, and closes the window.
					CMD_ChangeMapByClient cmd = new CMD_ChangeMapByClient();
					cmd.uMapID = (uint)m_nParam2;
					cmd.cTag = (byte)m_nParam3;
					NetworkTask.PostPacket(cmd);
					FieldTask.g_uTalkMapID = (uint)m_nParam2;
					FieldTask.g_cTalkTag = (byte)m_nParam3;
					// Closing runs as a coroutine so that it happens after the current frame has
					// finished.
					StartCoroutine(CloseWnd());
				}
				break;
			
		case QuestButtonType.Monster:
				{
					// Monster tap: chooses one stored location of the group in m_nParam1 at
					// random. Nothing happens if the group is unknown.
					_MONSTERDATA_ pMonsterData = _MONSTERDATA_.GetDataByGroup((uint)m_nParam1);
					if(pMonsterData != null) {
						uint uMapID = 0;
						byte cTag = 0;
						// With no locations, map 0 and tag 0 are still sent.
						if(pMonsterData.m_Location.Count > 0) {
							// Random.Range with integers excludes the upper bound, so the index is
							// a valid position from 0 to Count-1.
							int index = UnityEngine.Random.Range(0, pMonsterData.m_Location.Count);
							int count = 0;
							// Walks the collection with foreach up to the chosen position, since
							// it is accessed only by enumeration here.
							foreach(ulong item in pMonsterData.m_Location) {
								if(count++ == index) {
									// Each location packs the map ID in the upper 32 bits and the
									// tag in bits 24 to 31. For example, (7 << 32) | (3 << 24)
									// gives map 7 and tag 3.
									uMapID = (uint)(item >> 32);
									cTag = (byte)((item >> 24) % 256);

									break;
								}
							}
						}

						CMD_ChangeMapByClient cmd = new CMD_ChangeMapByClient();
						cmd.uMapID = uMapID;
						cmd.cTag = cTag;
						NetworkTask.PostPacket(cmd);
						FieldTask.g_uTalkMapID = uMapID;
						FieldTask.g_cTalkTag = cmd.cTag;
						StartCoroutine(CloseWnd());
					}
				}
				break;
		}
	}

	/// <summary>
	/// Refreshes the cached status and the list entry's label and icon. It acts only on Quest
	/// buttons and calls Init first, because it reads m_QuestData.id.
	/// </summary>
	public void UpdataData()
	{
		if (m_cType != 1) //Quest
			return;
		
		if (!m_bInit) {
			Init ();
		}
		
		// Caches the status that OnButtonTap later uses to choose which panels to fill.
		m_cQuestStatus = GetQuestStateByQuestID (m_QuestData.id);
		switch(m_cQuestStatus) {
		// Status 0, and any status not listed below, leaves the label as it was.
		default:
			break;
		case 1:	// Progress
			m_QuestItem.Text = string.Empty;
			m_QuestItem.TextObj.transform.localPosition = new Vector3(0, 0, 0);
			break;
		case 2:	// Finish
			m_QuestItem.Text = "Clear!";
			m_QuestItem.TextObj.SetColor(Color.yellow);
			m_QuestItem.TextObj.SetCharacterSize(16);
			m_QuestItem.TextObj.transform.localPosition = new Vector3(0, 0, 0);
			break;
		case 3:	// Failed
			m_QuestItem.Text = "Failed";
			m_QuestItem.TextObj.SetColor(Color.red);
			m_QuestItem.TextObj.SetCharacterSize(16);
			m_QuestItem.TextObj.transform.localPosition = new Vector3(0, 0, 0);
			break;

		case 4:	// EnableBegin
			m_QuestItem.Text = "!";
			m_QuestItem.TextObj.SetColor(Color.green);
			m_QuestItem.TextObj.SetCharacterSize(32);
			m_QuestItem.TextObj.transform.localPosition = new Vector3(24, 13, 0);
			break;
		case 5:	// EnableFinish
			m_QuestItem.Text = "OK";
			m_QuestItem.TextObj.SetColor(Color.yellow);
			m_QuestItem.TextObj.SetCharacterSize(20);
			m_QuestItem.TextObj.transform.localPosition = new Vector3(16, 20, 0);
			break;
		}

		// Quests with any status get an icon from the first goal type; not-received quests get
		// icon 10.
		if (m_cQuestStatus > 0) {
			switch (m_QuestData.cGoalType[0]) {
			case 3:
			case 6:
				m_QuestItem.SetIcon(11);
				break;
			case 0:
			case 2:
			case 9:
				m_QuestItem.SetIcon(14);
				break;
			default:
				m_QuestItem.SetIcon(12);
				break;
			}
		} else {
			m_QuestItem.SetIcon(10);
		}
	}

	//===========================================================================
	public static byte GetQuestStateByQuestID (uint uQuestID)
	{
		// Starts at 0, which is kept when the player has no record for the quest.
		byte cState = 0;

		// The record's state comes from GetQuestState, and the local definition can then raise it
		// to 4.
		DB_QUEST_DATA dbQuestData = QuestWnd.GetQuest(uQuestID);
		if (dbQuestData != null) {
			cState = GetQuestState(dbQuestData);
		}
		//cState == 0 미수주
		//cState == 2 완료퀘스트
		//cState == 3 실패퀘스트
		//cState == 1 진행중퀘스트

		_QUESTDATA_ pQuestData = _GAMEDATA_<uint, _QUESTDATA_>.GetData (uQuestID);
		// A quest not yet received becomes 4 only if the job, level and prerequisite checks below
		// all pass.
		if (cState == 0) {
			if (pQuestData != null) {
				bool bFlag = true;
				bool bEnable = true;

				// A job limit above 0 requires that job's level to reach the required level, or to
				// be nonzero when no level is set. Otherwise 0 is returned at once.
				int nJobType = pQuestData.GetJobLimit();
				int nJobLevel = pQuestData.GetJobLevelLimit();
				
				if (nJobType > 0) {
					if (nJobLevel != 0) {
						if (GData.PlayerParams.m_Jobs[nJobType].level < nJobLevel) {
							return 0;
						}
					}
					else if (GData.PlayerParams.m_Jobs [nJobType].level == 0) {
						return 0;
					}
				}
				
				
				// Level requirement: the quest level must not exceed the player's level.
				if (pQuestData.nLevel <= GData.PlayerParams.Level) {
					// Prerequisite IDs of 0 are skipped. Any positive ID that is not finished
					// blocks the quest. For example, {12, 0} yields 4 only if quest 12 is
					// finished.
					foreach (uint uPreQuestID in pQuestData.uPreQuest) {
						if (uPreQuestID > 0) {
							bEnable = false;

							if (!IsQuestFinish (QuestWnd.GetQuest (uPreQuestID))) {
								bFlag = false;
								break;
							}
						}
					}

					// bEnable stays true only when there are no positive prerequisites, and bFlag
					// stays true when every one found is finished.
					if (bFlag || bEnable) {
						return 4; //수주가능
					}
				}
			}
		}
		else if (cState == 2) {
			// A finished quest with nRepeat -3 is reported as 4 again when it passes the
			// alignment, level and prerequisite checks.
			if (pQuestData != null
			    && pQuestData.nRepeat == -3) {
				bool bFlag = true;
				bool bEnable = true;

				// Alignment 0 means no restriction; any other value must match the player's
				// alignment, or 0 is returned.
				if (pQuestData.cCondAlign != 0 &&
				    pQuestData.cCondAlign != GData.PlayerParams.cAlign) { 
					return 0;	
				}
				
				if (pQuestData.nLevel <= GData.PlayerParams.Level) {
					foreach (uint uPreQuestID in pQuestData.uPreQuest) {
						if (uPreQuestID > 0) {
							bEnable = false;

							if (!IsQuestFinish (QuestWnd.GetQuest (uPreQuestID))) {
								bFlag = false;
								break;
							}
						}
					}

					if (bFlag || bEnable) {
						return 4; //수주가능
					}
				}
			}
		}

		// Any quest that fails the checks keeps its record state, 0, 1, 2, 3 or 5.
		return cState;
	}

	/// <summary>
	/// Derives a status from a server record: null gives 0, a limit time of -1 gives 3, a positive
	/// finish time gives 2, a finish time of -1 gives 5, and anything else gives 1.
	/// </summary>
	public static byte GetQuestState (DB_QUEST_DATA dbQuestData)
	{
		//cState == 0 미수주
		//cState == 2 완료퀘스트
		//cState == 3 실패퀘스트
		//cState == 1 진행중퀘스트
		byte cState = 0;

		if (dbQuestData != null) {
			// Tested first, so a record with both a limit time of -1 and a positive finish time
			// counts as failed, not finished.
			if (dbQuestData.nLimitTime == -1) {
				cState = 3;
			}
			
			else if (dbQuestData.lFinishTime > 0) {
				cState = 2;
			}
			// 완료조건

			else if (dbQuestData.lFinishTime == -1) {
				// A finish time of -1 marks a quest whose conditions are met but which has not yet
				// been handed in.
				cState = 5;
			}
			
			else {
				cState = 1;
			}
		}

		return cState;
	}

	/// <summary>
	/// These predicates each compare GetQuestState with one code, so a null record is never
	/// finished, failed, running or clear.
	/// </summary>
	public static bool IsQuestFinish (DB_QUEST_DATA dbQuestData)
	{
		return (GetQuestState(dbQuestData) == 2) ? true : false;
	}
	public static bool IsQuestFailed (DB_QUEST_DATA dbQuestData)
	{
		return (GetQuestState(dbQuestData) == 3) ? true : false;
	}
	public static bool IsQuestRunning (DB_QUEST_DATA dbQuestData)
	{
		return (GetQuestState(dbQuestData) == 1) ? true : false;
	}
	public static bool IsQuestConditionsClear (DB_QUEST_DATA dbQuestData)
	{
		return (GetQuestState(dbQuestData) == 5) ? true : false;
	}

	/// <summary>
	/// Closes the quest window through the MainStatus component on its parent.
	/// </summary>
	IEnumerator CloseWnd()
	{
		// Waits until the end of the frame, so the tap handler and the packet post finish before
		// the window closes.
		yield return new WaitForEndOfFrame();
		m_QuestWnd.transform.parent.GetComponent<MainStatus>().CloseWnd();
	}

}
