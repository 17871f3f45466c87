/*
 * Drives one row of a quest recommendation list. The row shows the quest's icons, text and
 * progress, a 3D preview model of its target, and a button that either sends a quest packet or
 * moves the player toward the quest's map and tag. InitData reads the inventory count for
 * item-based goals and passes it to UpdateData. UpdateData fills the labels, records the status
 * and builds the preview model. Update then keeps the markers, the model's visibility and the
 * tutorial pulse in line with that status each frame, and the tap handlers use the same stored
 * status to choose their action. Start must have found MainStatus before any tap or window action
 * runs.
 */
using System;
using UnityEngine;
using System.Collections;

using Solleren.Tasks.Base;
using Solleren.NetworkTasks;
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.GameData;

public class QuestRecommendItem : MonoBehaviour {
	/// <summary>
	/// Static quest definition for this row; it must be assigned before InitData or UpdateData is
	/// called, because most of their branches read it without checking.
	/// </summary>
	public _QUESTDATA_ m_QuestData = null;
	public SimpleSprite m_Icon = null;
	public SimpleSprite m_TargetIcon = null;
	public SpriteText m_QuestName = null;
	public SpriteText m_QuestText = null;
	public SpriteText m_QuestStatus = null;
	public SpriteText m_QuestCount = null;
	public SpriteText m_GotoText = null;
	public GameObject m_QuestPicNew = null;
	public GameObject m_QuestPicRunning = null;
	public GameObject m_Priority = null;
	public GameObject m_BtnCharacterSparkle = null;
	public UIButton m_BtnGoto = null;

	/// <summary>
	/// Preview model instantiated by UpdateData and parented to this row. Each rebuild destroys and
	/// replaces it. Update and OnEnable/OnDisable switch it on and off.
	/// </summary>
	private GameObject m_NPCObject = null;

	/// <summary>
	/// Direction of the tutorial button pulse: true grows the scale, false shrinks it.
	/// </summary>
	private bool m_bPositive = true;
	/// <summary>
	/// Last status passed to UpdateData. It stays 0 until the first call, and the tap handlers
	/// ignore a tap while it is 0.
	/// </summary>
	private byte m_cStatus = 0;

	public bool m_bBeginnerTutorial = false;
	/// <summary>
	/// Set by UpdateData for an accepted beginner-tutorial quest. While it is set, Update switches
	/// off the sparkle object on every frame.
	/// </summary>
	private bool m_bCharacterSparkle = false;

	private MainStatus m_MainStatus = null;

	void Start() {
		// Reaches MainStatus exactly four levels up the parent chain, so this row must sit at that
		// depth under the MainStatus object.
		m_MainStatus = transform.parent.parent.parent.parent.GetComponent<MainStatus>();
	}

	void Update() {
		// Update hides the New marker whenever the status is not 4 and the Running marker whenever
		// it is not 1. UpdateData only turns them on for the ACCEPTABLE and ACCEPTED statuses.
		if(m_cStatus != 4) {
			if(m_QuestPicNew.activeInHierarchy == true) {
				m_QuestPicNew.SetActive(false);
			}
		}
		if(m_cStatus != 1) {
			if(m_QuestPicRunning.activeInHierarchy == true) {
				m_QuestPicRunning.SetActive(false);
			}
		}

		// The model and quest text are shown only while the row's world x lies strictly between
		// -30 and 370, so rows scrolled outside that band hide both.
		if(m_NPCObject != null) {
			if(-30f < gameObject.transform.position.x && gameObject.transform.position.x < 370f) {
				if(m_NPCObject.activeInHierarchy == false) {
					m_NPCObject.SetActive(true);
				}
				if(m_QuestText.gameObject.activeInHierarchy == false) {
					m_QuestText.gameObject.SetActive(true);
				}
			}
			else {
				if(m_NPCObject.activeInHierarchy == true) {
					m_NPCObject.SetActive(false);
				}
				if(m_QuestText.gameObject.activeInHierarchy == true) {
					m_QuestText.gameObject.SetActive(false);
				}
			}
		}

		// The priority marker is only ever hidden here, never shown again. It stays visible only
		// on rows whose quest has FLAG_PRIORITY set.
		if((m_QuestData.uFlag & _QUESTDATA_.FLAG_PRIORITY) == 0) {
			m_Priority.SetActive(false);
		}

		// Pulses the Goto button for tutorial quests by adding or subtracting 0.02 on x and y each
		// frame, with z untouched. Starting at 1.0 and growing, it reaches about 1.2 after ten
		// frames and reverses, then reverses again once x drops below 0.8.
		if(m_bBeginnerTutorial == true) {
			Vector3 vScale = new Vector3(0.02f, 0.02f, 0.0f);
			m_BtnGoto.transform.localScale += m_bPositive == true ? vScale : -vScale;
			if(m_BtnGoto.transform.localScale.x >= 1.2f || m_BtnGoto.transform.localScale.x < 0.8f) {
				m_bPositive = !m_bPositive;
			}
		}
		else {
			// Non-tutorial rows reset the button to full size, which also clears any pulse left
			// over from an earlier tutorial quest.
			m_BtnGoto.transform.localScale = new Vector3(1f, 1f, 1f);
		}

		if(m_bCharacterSparkle == true) {
			if(m_BtnCharacterSparkle.activeInHierarchy == true) {
				m_BtnCharacterSparkle.SetActive(false);
			}
		}
	}

	void OnEnable() {
		// Hides the model and sparkle on enable. Update shows the model again on its first frame
		// if the row is within the visible x band.
		if(m_NPCObject != null) {
			m_NPCObject.SetActive(false);
		}

		m_BtnCharacterSparkle.SetActive(false);
	}

	void OnDisable() {
		if(m_NPCObject != null) {
			m_NPCObject.SetActive(false);
		}
	}

	/// <summary>
	/// Works out the inventory count that UpdateData shows as progress, only for accepted quests.
	/// Other statuses pass 0.
	/// </summary>
	public void InitData(byte cStatus) {
		uint uItemCount = 0;

		if(cStatus == _QUESTSTATUS_.QUEST_STATUS_ACCEPTED) {
			// Only the first goal slot is considered. OWNER_ITEM leaves the count at 0, item goals
			// count the item id in parameter [0,0], and the hunting goals count the item id in
			// [0,2].
			switch((_QUESTDATA_.QuestGoalType)m_QuestData.cGoalType[0]) {
			case _QUESTDATA_.QuestGoalType.OWNER_ITEM:
				break;
			case _QUESTDATA_.QuestGoalType.TRANS_ITEM:
			case _QUESTDATA_.QuestGoalType.GET_ITEM:
			case _QUESTDATA_.QuestGoalType.FIND_ITEM:
				uItemCount = ItemWnd.GetItemTotalCount((uint)m_QuestData.nGoalParam[0, 0]);
				break;
			case _QUESTDATA_.QuestGoalType.HUNTING:
			case _QUESTDATA_.QuestGoalType.HUNTING_GROUP:
				uItemCount = ItemWnd.GetItemTotalCount((uint)m_QuestData.nGoalParam[0, 2]);
				break;
			}
		}

		UpdateData(cStatus, uItemCount);
	}

	/// <summary>
	/// Convenience overload with an item count of 0, so an accepted GET_ITEM or HUNTING row built
	/// through it shows 0 as the current progress.
	/// </summary>
	public void UpdateData(byte cStatus) {
		UpdateData(cStatus, 0);
	}

	public void UpdateData(byte cStatus, uint uItemCount) {
		_MONSTERDATA_ monsterData = null;
		_OBJECTDATA_ objectData = null;
		_ITEMDATA_ itemData = null;
		GameObject NPCObjectRes = null;

		m_cStatus = cStatus;

		// Resets the target icon to 16 on every call. Later branches replace it only for GET_ITEM
		// goals.
		m_TargetIcon.SetIcon(16);

		if(m_QuestData != null) {
			// Chooses the quest type icon from the first goal type: 11 for kill and zone-score
			// goals, 14 for item pickups, map triggers and goal type 0, and 12 for everything
			// else.
			switch(m_QuestData.cGoalType[0]) {
			case (byte)_QUESTDATA_.QuestGoalType.KILL_NPC:
			case (byte)_QUESTDATA_.QuestGoalType.ZONE_SCORE:
				m_Icon.SetIcon(11);
				break;
			case 0:
			case (byte)_QUESTDATA_.QuestGoalType.GET_ITEM:
			case (byte)_QUESTDATA_.QuestGoalType.MAP_TRIGGER_ACTION:
				m_Icon.SetIcon(14);
				break;
			default:
				m_Icon.SetIcon(12);
				break;
			}

			m_QuestName.Text = m_QuestData.pName;
			// Builds the description from string 3024, the level, optional job and job-level limit
			// lines, and the acceptance narration. Each section is separated by a newline.
			m_QuestText.Text = _STRINGDATA_.GetData(3024).pString + "LV" + m_QuestData.nLevel + "\n";
			if(m_QuestData.GetJobLimit() == (int)_CHARACTERJOB_.JOB_ADVENTURE) {
				m_QuestText.Text += "Job Limit: " + _JOBDATA_.GetData((uint)m_QuestData.GetJobLimit()).pName + "\n";
			}
			if(m_QuestData.GetJobLevelLimit() > 0) {
				m_QuestText.Text += "Job Level Limit: " + m_QuestData.GetJobLevelLimit().ToString();
			}
			m_QuestText.Text += "\n" + m_QuestData.pTakeNarrate;
		}

		// Picks the preview model resource. Direct quests always preview the goal target, whatever
		// their status. Other quests preview it only when accepted or failed, and otherwise show
		// the source NPC (success or acceptable) or the destination NPC (finished). Every branch
		// that loads a resource destroys the old model first, so the instantiation block below
		// builds a fresh one.
		if((m_QuestData.uFlag & _QUESTDATA_.FLAG_DIRECTLY) > 0) {
			switch(m_QuestData.cGoalType[0]) {
			case (byte)_QUESTDATA_.QuestGoalType.GET_ITEM:
				itemData = _ITEMDATA_.GetData((uint)m_QuestData.nGoalParam[0, 0]);
				m_TargetIcon.SetIcon(itemData.uIcons[0]);
				break;
			case (byte)_QUESTDATA_.QuestGoalType.KILL_NPC:
				monsterData = _MONSTERDATA_.GetDataByGroup((uint)m_QuestData.nGoalParam[0, 1]);
				NPCObjectRes = GData.dataLoadManager.LoadObject(monsterData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
				break;
			case (byte)_QUESTDATA_.QuestGoalType.HUNTING:
				monsterData = _MONSTERDATA_.GetDataByGroup((uint)m_QuestData.nGoalParam[0, 1]);
				NPCObjectRes = GData.dataLoadManager.LoadObject(monsterData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
				break;
			case (byte)_QUESTDATA_.QuestGoalType.ZONE_SCORE:
				if(m_QuestData.nGoalParam[0, 1] > 0) {
					monsterData = _MONSTERDATA_.GetDataByGroup((uint)m_QuestData.nGoalParam[0, 1]);

					// A failed group lookup retries the value as a plain monster id.
					if(monsterData == null) {
						monsterData = _MONSTERDATA_.GetData((uint)m_QuestData.nGoalParam[0, 1]);
					}

					NPCObjectRes = GData.dataLoadManager.LoadObject(monsterData.uPrefeb);

					if(m_NPCObject != null) {
						Destroy(m_NPCObject);
						m_NPCObject = null;
					}
				}
				else {
					if(itemData != null)
						m_TargetIcon.SetIcon(itemData.uIcons[11]);
				}
				break;
			case (byte)_QUESTDATA_.QuestGoalType.MAP_TRIGGER_ACTION:
				objectData = _OBJECTDATA_.GetData((uint)m_QuestData.nGoalParam[0, 0], (byte)m_QuestData.nGoalParam[0, 1]);
				NPCObjectRes = GData.dataLoadManager.LoadObject(objectData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
				break;
			case (byte)_QUESTDATA_.QuestGoalType.FIND_ITEM:
				objectData = _OBJECTDATA_.GetData((uint)m_QuestData.nGoalParam[0, 2], (byte)m_QuestData.nGoalParam[0, 3]);
				NPCObjectRes = GData.dataLoadManager.LoadObject(objectData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
				break;
			}
		}
		else {
			// Switches on the stored status, which was set at the top of this method.
			switch(m_cStatus) {
			case _QUESTSTATUS_.QUEST_STATUS_ACCEPTED:
			case _QUESTSTATUS_.QUEST_STATUS_FAILURE:
				switch(m_QuestData.cGoalType[0]) {
				case (byte)_QUESTDATA_.QuestGoalType.GET_ITEM:
					itemData = _ITEMDATA_.GetData((uint)m_QuestData.nGoalParam[0, 0]);
					m_TargetIcon.SetIcon(itemData.uIcons[0]);
					break;
				case (byte)_QUESTDATA_.QuestGoalType.KILL_NPC:
					monsterData = _MONSTERDATA_.GetDataByGroup((uint)m_QuestData.nGoalParam[0, 1]);
					NPCObjectRes = GData.dataLoadManager.LoadObject(monsterData.uPrefeb);

					if(m_NPCObject != null) {
						Destroy(m_NPCObject);
						m_NPCObject = null;
					}
					break;
				case (byte)_QUESTDATA_.QuestGoalType.HUNTING:
					monsterData = _MONSTERDATA_.GetDataByGroup((uint)m_QuestData.nGoalParam[0, 1]);
					NPCObjectRes = GData.dataLoadManager.LoadObject(monsterData.uPrefeb);

					if(m_NPCObject != null) {
						Destroy(m_NPCObject);
						m_NPCObject = null;
					}
					break;
				case (byte)_QUESTDATA_.QuestGoalType.ZONE_SCORE:
					if(m_QuestData.nGoalParam[0, 1] > 0) {
						monsterData = _MONSTERDATA_.GetDataByGroup((uint)m_QuestData.nGoalParam[0, 1]);

						// Some ZONE_SCORE goals store a monster id rather than a group id, so a
						// failed group lookup retries by id.
						if(monsterData == null) {
							monsterData = _MONSTERDATA_.GetData((uint)m_QuestData.nGoalParam[0, 1]);
						}

						NPCObjectRes = GData.dataLoadManager.LoadObject(monsterData.uPrefeb);

						if(m_NPCObject != null) {
							Destroy(m_NPCObject);
							m_NPCObject = null;
						}
					}
					else {
						if(itemData != null)
							m_TargetIcon.SetIcon(itemData.uIcons[11]);
					}
					break;
				case (byte)_QUESTDATA_.QuestGoalType.MAP_TRIGGER_ACTION:
					objectData = _OBJECTDATA_.GetData((uint)m_QuestData.nGoalParam[0, 0], (byte)m_QuestData.nGoalParam[0, 1]);
					NPCObjectRes = GData.dataLoadManager.LoadObject(objectData.uPrefeb);

					if(m_NPCObject != null) {
						Destroy(m_NPCObject);
						m_NPCObject = null;
					}
					break;
				case (byte)_QUESTDATA_.QuestGoalType.FIND_ITEM:
					objectData = _OBJECTDATA_.GetData((uint)m_QuestData.nGoalParam[0, 2], (byte)m_QuestData.nGoalParam[0, 3]);
					NPCObjectRes = GData.dataLoadManager.LoadObject(objectData.uPrefeb);

					if(m_NPCObject != null) {
						Destroy(m_NPCObject);
						m_NPCObject = null;
					}
                	break;
            	}
            	break;
        	case _QUESTSTATUS_.QUEST_STATUS_SUCCESS:
        	case _QUESTSTATUS_.QUEST_STATUS_ACCEPTABLE:
				objectData = _OBJECTDATA_.GetData(m_QuestData.uSrcMap, (byte)m_QuestData.uSrcNpc);
				NPCObjectRes = GData.dataLoadManager.LoadObject(objectData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
        	    break;
			case _QUESTSTATUS_.QUEST_STATUS_FINISHED:
				objectData = _OBJECTDATA_.GetData(m_QuestData.uDestMap, (byte)m_QuestData.uDestNpc);
				NPCObjectRes = GData.dataLoadManager.LoadObject(objectData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
				break;
			}
		}

		// Recomputed on every call, so reusing a row for another quest clears both the tutorial
		// pulse and the sparkle.
		if(_QUESTDATA_.IsBeginnerTutorialID(m_QuestData.id) == true) {
			m_bBeginnerTutorial = true;
		}
		else {
			m_bBeginnerTutorial = false;
		}

		m_bCharacterSparkle = false;

		// Sets the button caption, status label and progress count for each status. Unknown
		// statuses leave the labels as they were.
		switch(m_cStatus) {
		case _QUESTSTATUS_.QUEST_STATUS_ACCEPTED:
			// Markers are only switched on while the row is active in the hierarchy. An inactive
			// row does not get them.
			if(gameObject.activeInHierarchy == true) {
				m_QuestPicRunning.SetActive(true);
			}
			m_GotoText.Text = _STRINGDATA_.GetData(1013).pString;
			m_QuestStatus.Text = "";
			m_QuestStatus.transform.localPosition = new Vector3(0f, 0f, 0f);

			int nCount = 0;
			// Progress for KILL_NPC, ZONE_SCORE, MAP_TRIGGER_ACTION and FIND_ITEM comes from the
			// server's quest record. It stays 0 when the quest is not in the list. GET_ITEM and
			// HUNTING use the inventory count passed in instead.
			DB_QUEST_DATA quest_data = QuestWnd.GetQuest(m_QuestData.id);
			if(quest_data != null) {
				nCount = quest_data.nGoalParam[0];
			}

			if(m_bBeginnerTutorial == true) {
				m_bCharacterSparkle = true;

				if(gameObject.activeInHierarchy == true) {
					m_BtnCharacterSparkle.SetActive(true);
				}
			}

			// Progress text per goal type. For example, GET_ITEM with target [0,1]=5 and 3 items
			// held shows "3/5". KILL_NPC uses the server count against [0,2], and HUNTING uses the
			// inventory count against [0,4]. The zone and map-trigger goals only show "OK" once
			// the server count is positive.
			switch(m_QuestData.cGoalType[0]) {
			case (byte)_QUESTDATA_.QuestGoalType.GET_ITEM:
				itemData = _ITEMDATA_.GetData((uint)m_QuestData.nGoalParam[0, 0]);
				m_TargetIcon.SetIcon(itemData.uIcons[0]);
				m_QuestCount.Text = uItemCount.ToString() + "/" + m_QuestData.nGoalParam[0, 1];
				break;
			case (byte)_QUESTDATA_.QuestGoalType.KILL_NPC:
				m_QuestCount.Text = nCount.ToString() + "/" + m_QuestData.nGoalParam[0, 2];
				monsterData = _MONSTERDATA_.GetDataByGroup((uint)m_QuestData.nGoalParam[0, 1]);
				NPCObjectRes = GData.dataLoadManager.LoadObject(monsterData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
				break;
			case (byte)_QUESTDATA_.QuestGoalType.HUNTING:
				m_QuestCount.Text = uItemCount.ToString() + "/" + m_QuestData.nGoalParam[0, 4];
				monsterData = _MONSTERDATA_.GetDataByGroup((uint)m_QuestData.nGoalParam[0, 1]);
				NPCObjectRes = GData.dataLoadManager.LoadObject(monsterData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
				break;
			case (byte)_QUESTDATA_.QuestGoalType.ZONE_SCORE:
				if(m_QuestData.nGoalParam[0, 1] > 0) {
					monsterData = _MONSTERDATA_.GetDataByGroup((uint)m_QuestData.nGoalParam[0, 1]);

					if(monsterData == null) {
						monsterData = _MONSTERDATA_.GetData((uint)m_QuestData.nGoalParam[0, 1]);
					}

					NPCObjectRes = GData.dataLoadManager.LoadObject(monsterData.uPrefeb);

					if(m_NPCObject != null) {
						Destroy(m_NPCObject);
						m_NPCObject = null;
					}
				}
				else {
					if(itemData != null)
						m_TargetIcon.SetIcon(itemData.uIcons[11]);
				}
				m_QuestCount.Text = nCount > 0 ? "OK" : "";
				break;
			case (byte)_QUESTDATA_.QuestGoalType.MAP_TRIGGER_ACTION:
				m_QuestCount.Text = nCount > 0 ? "OK" : "";
				objectData = _OBJECTDATA_.GetData((uint)m_QuestData.nGoalParam[0, 0], (byte)m_QuestData.nGoalParam[0, 1]);
				NPCObjectRes = GData.dataLoadManager.LoadObject(objectData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
				break;
			case (byte)_QUESTDATA_.QuestGoalType.FIND_ITEM:
				m_QuestCount.Text = nCount.ToString() + "/" + m_QuestData.nGoalParam[0, 1];
				objectData = _OBJECTDATA_.GetData((uint)m_QuestData.nGoalParam[0, 2], (byte)m_QuestData.nGoalParam[0, 3]);
				NPCObjectRes = GData.dataLoadManager.LoadObject(objectData.uPrefeb);

				if(m_NPCObject != null) {
					Destroy(m_NPCObject);
					m_NPCObject = null;
				}
				break;
			}
			break;
		// The success, failure and finished states use fixed label colours and sizes. Only the
		// finished state moves the status label, offsetting it by (16, 20).
		case _QUESTSTATUS_.QUEST_STATUS_SUCCESS:
			m_GotoText.Text = _STRINGDATA_.GetData(860).pString;
			m_QuestStatus.Text = "Clear!";
			m_QuestStatus.SetColor(Color.yellow);
			m_QuestStatus.SetCharacterSize(16f);
			m_QuestStatus.transform.localPosition = new Vector3(0f, 0f, 0f);
			m_QuestCount.Text = "";
			break;
		case _QUESTSTATUS_.QUEST_STATUS_FAILURE:
			m_GotoText.Text = _STRINGDATA_.GetData(1013).pString;
			m_QuestStatus.Text = "Failed";
			m_QuestStatus.SetColor(Color.red);
			m_QuestStatus.SetCharacterSize(16f);
			m_QuestStatus.transform.localPosition = new Vector3(0f, 0f, 0f);
			m_QuestCount.Text = "";
			break;
		case _QUESTSTATUS_.QUEST_STATUS_ACCEPTABLE:
			if(gameObject.activeInHierarchy == true) {
				m_QuestPicNew.SetActive(true);
			}
			m_GotoText.Text = _STRINGDATA_.GetData(1012).pString;
			m_QuestStatus.Text = "";
			m_QuestStatus.transform.localPosition = new Vector3(0f, 0f, 0f);
			m_QuestCount.Text = "";
			break;
		case _QUESTSTATUS_.QUEST_STATUS_FINISHED:
			m_GotoText.Text = _STRINGDATA_.GetData(1005).pString;
			m_QuestStatus.Text = "OK";
			m_QuestStatus.SetColor(Color.yellow);
			m_QuestStatus.SetCharacterSize(20f);
			m_QuestStatus.transform.localPosition = new Vector3(16f, 20f, 0f);

			// A finished quest shows its goal as fully met, for example "10/10" for KILL_NPC with
			// [0,2]=10. The zone and trigger goals show "OK".
			switch(m_QuestData.cGoalType[0]) {
			case (byte)_QUESTDATA_.QuestGoalType.GET_ITEM:
				m_QuestCount.Text = m_QuestData.nGoalParam[0, 1] + "/" + m_QuestData.nGoalParam[0, 1];
				break;
			case (byte)_QUESTDATA_.QuestGoalType.KILL_NPC:
				m_QuestCount.Text = m_QuestData.nGoalParam[0, 2] + "/" + m_QuestData.nGoalParam[0, 2];
				break;
			case (byte)_QUESTDATA_.QuestGoalType.HUNTING:
				m_QuestCount.Text = m_QuestData.nGoalParam[0, 4] + "/" + m_QuestData.nGoalParam[0, 4];
				break;
			case (byte)_QUESTDATA_.QuestGoalType.ZONE_SCORE:
				m_QuestCount.Text = "OK";
				break;
			case (byte)_QUESTDATA_.QuestGoalType.MAP_TRIGGER_ACTION:
				m_QuestCount.Text = "OK";
				break;
			case (byte)_QUESTDATA_.QuestGoalType.FIND_ITEM:
				m_QuestCount.Text = m_QuestData.nGoalParam[0, 1] + "/" + m_QuestData.nGoalParam[0, 1];
				break;
			}
			break;
		default:
			break;
		}

		// The model is instantiated only when a resource was loaded and the previous model was
		// cleared. If no branch loaded a resource, the existing model is kept.
		if(NPCObjectRes != null && m_NPCObject == null) {
			Animation ani = null;
			// Animation is configured on the loaded resource before it is cloned, and only on the
			// object-data paths (NPC and map object previews). Monster-only paths skip this block.
			if(objectData != null) {
				ani = NPCObjectRes.GetComponent<Animation>();

				if(ani != null) {
					if(ani.GetClip("npcfp") != null) { // NPC일 경우
						ani.Play("npcfp");
						ani["npcfp"].wrapMode = WrapMode.PingPong;
					}
					else if(ani.GetClip("fp") != null) { // 몬스터일 경우
						ani.Play("fp");
						ani["fp"].wrapMode = WrapMode.PingPong;
					}
				}
			}

			m_NPCObject = (GameObject)Instantiate(NPCObjectRes);
			m_NPCObject.SetActive(true);
			m_NPCObject.name = NPCObjectRes.name;
			m_NPCObject.transform.parent = transform;
			// Placed at a fixed world offset from the row and parented to it, so it scrolls with
			// the row.
			m_NPCObject.transform.position = transform.position + new Vector3(-168f, -84f, -40f);
			m_NPCObject.transform.localScale = Vector3.one;

			Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);

			// Every renderer, including inactive ones, is activated and moved to the GUI layer.
			// Their combined world bounds are collected into vMin and vMax.
			Renderer[] arrRenderer = m_NPCObject.GetComponentsInChildren<Renderer>(true);
			for(int i=0; i<arrRenderer.Length; i++) {
				arrRenderer[i].gameObject.SetActive(true);
				arrRenderer[i].gameObject.layer = LayerMask.NameToLayer("GUI");
				vMax.x = Mathf.Max(arrRenderer[i].bounds.max.x, vMax.x);
				vMax.y = Mathf.Max(arrRenderer[i].bounds.max.y, vMax.y);
				vMax.z = Mathf.Max(arrRenderer[i].bounds.max.z, vMax.z);
				vMin.x = Mathf.Min(arrRenderer[i].bounds.min.x, vMin.x);
				vMin.y = Mathf.Min(arrRenderer[i].bounds.min.y, vMin.y);
				vMin.z = Mathf.Min(arrRenderer[i].bounds.min.z, vMin.z);
			}

			float nScale = Mathf.Min(200f / (vMax.x - vMin.x), 140f / (vMax.y - vMin.y));
			if(nScale > 400) {
				nScale = 400;
			}
			else if(nScale < 400) {
				nScale = 400;
			}
			m_NPCObject.transform.localScale = new Vector3(nScale, nScale, nScale);

			// Turns the model 240 degrees around y so it faces the list at an angle.
			m_NPCObject.transform.Rotate(new Vector3(0f, 240f, 0f));

			// A model built while the row is hidden starts inactive. Update and OnEnable control
			// its visibility after that.
			if(gameObject.activeInHierarchy == false) {
				m_NPCObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Handles the Goto button. Depending on status and goal, it sends an accept or finish packet,
	/// or chooses a map and tag to travel to.
	/// </summary>
	private void OnButtonTap() {
		uint uMapID = 0;
		byte cTag = 0;

		uint uMonsterGroupID = 0;

		switch(m_cStatus) {
		case 0:
		case _QUESTSTATUS_.QUEST_STATUS_SUCCESS:
			return;
		case _QUESTSTATUS_.QUEST_STATUS_ACCEPTABLE:
			// Direct quests are accepted from the row itself. No move follows, and the window
			// stays open.
			if((m_QuestData.uFlag & _QUESTDATA_.FLAG_DIRECTLY) > 0) {
				CMD_RequestAddQuest packet = new CMD_RequestAddQuest();
				packet.uQuestID = m_QuestData.id;
				NetworkTask.PostPacket(packet);
				return;
			}

			uMapID = m_QuestData.uSrcMap;
			cTag = (byte)m_QuestData.uSrcNpc;
			break;
		case _QUESTSTATUS_.QUEST_STATUS_ACCEPTED:
		case _QUESTSTATUS_.QUEST_STATUS_FAILURE:
			switch(m_QuestData.cGoalType[0]) {
			case (byte)_QUESTDATA_.QuestGoalType.GET_ITEM:
				break;
			case (byte)_QUESTDATA_.QuestGoalType.KILL_NPC:
				uMonsterGroupID = (uint)m_QuestData.nGoalParam[0, 1];
				break;
			case (byte)_QUESTDATA_.QuestGoalType.HUNTING:
				uMonsterGroupID = (uint)m_QuestData.nGoalParam[0, 1];
				break;
			case (byte)_QUESTDATA_.QuestGoalType.ZONE_SCORE:
				break;
			case (byte)_QUESTDATA_.QuestGoalType.MAP_TRIGGER_ACTION:
				uMapID = (uint)m_QuestData.nGoalParam[0, 0];
				cTag = (byte)m_QuestData.nGoalParam[0, 1];
				break;
			case (byte)_QUESTDATA_.QuestGoalType.FIND_ITEM:
				uMapID = (uint)m_QuestData.nGoalParam[0, 2];
				cTag = (byte)m_QuestData.nGoalParam[0, 3];
				break;
			}
			break;
		case _QUESTSTATUS_.QUEST_STATUS_FINISHED:
			// Direct quests are completed from the row itself, and the window then closes.
			if((m_QuestData.uFlag & _QUESTDATA_.FLAG_DIRECTLY) > 0) {
				CMD_RequestFinishQuest packet = new CMD_RequestFinishQuest();
				packet.uQuestID = m_QuestData.id;
				NetworkTask.PostPacket(packet);
				StartCoroutine(CloseWnd());
				return;
			}

			uMapID = m_QuestData.uDestMap;
			cTag = (byte)m_QuestData.uDestNpc;
			break;
		}

		if(uMonsterGroupID > 0) {
			_MONSTERDATA_ monsterData = _MONSTERDATA_.GetDataByGroup(uMonsterGroupID);
			if(monsterData != null && monsterData.m_Location.Count > 0) {
				// Chooses one of the monster's spawn locations at random, in the range 0 to
				// Count-1. A location packs the map id in its upper 32 bits and the tag in bits 24
				// to 31. For example, 0x0000000A05000000 yields map 10 and tag 5.
				int nIndex = UnityEngine.Random.Range(0, monsterData.m_Location.Count);
				int nCount = 0;
				foreach(ulong uLocation in monsterData.m_Location) {
					if(nCount++ == nIndex) {
						uMapID = (uint)(uLocation >> 32);
						cTag = (byte)((uLocation >> 24) % 256);
						break;
					}
				}
			}

			FieldTask fieldTask = (FieldTask)GData.GetTask(TaskType.FieldTask);
			// While the current stage id is 1102 or 1103, the monster destination is cleared, so
			// the tap does not request a move.
			if(fieldTask.m_StageData.id == 1102 || fieldTask.m_StageData.id == 1103) {
				uMapID = 0;
				cTag = 0;
			}
		}

		if(m_cStatus == _QUESTSTATUS_.QUEST_STATUS_ACCEPTED) {
			// Compares the target with the low 16 bits of the player's map id. For example, 65546
			// % 65536 is 10, so a target of map 10 refreshes the progress window.
			if(uMapID == GData.PlayerParams.ulMapID % 65536) {
				m_MainStatus.m_QuestProgress.UpdateQuestProgressWnd(uMapID);
			}
		}

		// A move is only requested when both the map and the tag are non-zero. GET_ITEM and
		// ZONE_SCORE goals, and monster groups without locations, leave both at zero, so the tap does
		// nothing beyond the progress update.
		if(uMapID > 0 && cTag > 0) {
			CMD_ChangeMapByClient packet = new CMD_ChangeMapByClient();
			packet.uMapID = uMapID;
			packet.cTag = cTag;
			NetworkTask.PostPacket(packet);

			// Stores the destination in FieldTask's static fields, where field code can read it
			// after the map change.
			FieldTask.g_uTalkMapID = uMapID;
			FieldTask.g_cTalkTag = packet.cTag;

			StartCoroutine(CloseWnd());
		}
	}

	/// <summary>
	/// Handles a tap on the NPC preview. Direct quests route it to OnButtonTap only while accepted
	/// or failed, and ignore it for other statuses. All other quests always route it.
	/// </summary>
	private void OnNPCButtonTap() {
		if((m_QuestData.uFlag & _QUESTDATA_.FLAG_DIRECTLY) > 0) {
			switch(m_cStatus) {
			case 0:
			case _QUESTSTATUS_.QUEST_STATUS_SUCCESS:
			case _QUESTSTATUS_.QUEST_STATUS_ACCEPTABLE:
			case _QUESTSTATUS_.QUEST_STATUS_FINISHED:
                return;
			case _QUESTSTATUS_.QUEST_STATUS_ACCEPTED:
			case _QUESTSTATUS_.QUEST_STATUS_FAILURE:
				OnButtonTap();
				break;
			}
		}
		else {
			OnButtonTap();
		}
	}

	/// <summary>
	/// Opens the quest window on this quest. The menu is opened first if it is hidden. Direct
	/// quests have no detail view here and return at once.
	/// </summary>
	private void ShowQuestInfo() {
		if((m_QuestData.uFlag & _QUESTDATA_.FLAG_DIRECTLY) > 0) {
			return;
		}

		if(m_MainStatus.m_MenuWnd.gameObject.activeInHierarchy == false) {
			m_MainStatus.OpenMenuWnd();
		}
		m_MainStatus.OpenQuestWnd();
		m_MainStatus.m_QuestWnd.ShowQuestInfo(m_QuestData.id);
	}

	/// <summary>
	/// Closes the main window only after the current frame has finished rendering, so the close
	/// happens after the tap handler that started the coroutine has returned.
	/// </summary>
	private IEnumerator CloseWnd() {
		yield return new WaitForEndOfFrame();
		m_MainStatus.CloseWnd();
	}
}
