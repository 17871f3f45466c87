/*
 * Dispatches field-scene messages for the FieldTask: a switch on the message ID casts msg.Param to
 * the expected packet or value type, then either acts inline or forwards to a HandleMessage_*
 * helper. A map change runs as a chain. Message_CreateFieldMap posts a cleanup, resolves the stage
 * data and asks the background task to build the field, while Message_SelfAvatarCreate builds the
 * local avatar and copies the server status into GData.PlayerParams. Characters sent by the server
 * live in NPCObjectList, keyed by ID; creating one whose ID is already present flags the old
 * object for deletion before adding a new one. NPCLoadEnd is the load callback given to every
 * character created here, and for the controlled character it attaches the field camera.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Oblefen.GameData;
using Oblefen.Defines;
using Solleren.Network;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Solleren.BackgroundTasks;
using Solleren.Characters;
using Solleren.FadeTasks;
using Effect.Function;

namespace Solleren.FieldTasks
{
    using Solleren.Tasks.Base;
    using Oblefen;
    using Oblefen.GameData;
    using Solleren.Network.Protocols.Structure;
    using SharpUnit;

	public partial class FieldTask : Task
	{
        /// <summary>
        /// Load-finished callback handed to every NPCCharacter constructed in this file. It acts
        /// only for the character whose ID equals ContorolNPCID. The camera smoothly follows that
        /// character's controller transform, ray checks aim at its view, and the character switches
        /// to the Unity controller. It then takes the first CameraEvent whose rect contains the
        /// character's position and animates distance, view angle, position and direction over that
        /// event's time. When no rect matches, the camera keeps its current settings.
        /// </summary>
        private void NPCLoadEnd(NPCCharacter npc)
        {
            if (npc.Id == ContorolNPCID)
            {
                FieldCamera.SetSmoothLookAtTarget(npc.CharacterController.transform);
                CameraRayCheck.SetLookAtTarget(npc.NPCObjectView.transform);
                FieldCamera.EnableSmoothLookAt();
                npc.UseUnityContoroller = true;
                FieldCameraEvent _temp = null;
                // The first match ends the search, so where rects overlap, list order decides
                // which event applies.
                foreach (FieldCameraEvent _var in CameraEvent)
                {
                    if(_var.IsRectIn(npc.GetPosition()) == true)
                    {
                        _temp = _var;
                        break;
                    }
                }
                if(_temp != null)
                {
                    FieldCamera.SetDistanceAnimetion(_temp.Distance, _temp.time, true);
                    FieldCamera.SetViewAngleAnimetion(_temp.ViewingAngle, _temp.time, true);
                    FieldCamera.SetPositionAnimetion(_temp.Position, _temp.time, true);
                    FieldCamera.SetDirectionAnimetion(_temp.Direction, _temp.time, true);
                }
            }
        }
        /// <summary>
        /// Entry point for messages sent to the field task. Every path returns null, including the
        /// early return when stage data is missing, so callers never get a result object. Each case
        /// casts msg.Param to a single type. A Param of any other type throws InvalidCastException.
        /// For value types such as uint and float, the boxed value must be exactly that type.
        /// </summary>
        public override object HandleMessage(Message msg)
		{
			// Logs every incoming message ID while the patch manager's debug flag is on.
			if (GData.PatchManager.m_bDebugLog)
			{
				UnityEngine.Debug.Log("FieldTask.HandleMessage:" + msg.ID);
			}

			switch (msg.ID)
			{
				case Message_CreateFieldMap:
					{
						ResponseCurrentGameStatus param = (ResponseCurrentGameStatus)msg.Param;
						//// 맵 정리
						GData.PostMessage(TaskType.FieldTask, Message_FieldCleanUp, null);
						MainCamera.camera.backgroundColor = Color.black;

						// Only the lower 16 bits of zone_id select the stage. For example, zone_id
						// 66638 gives 66638 % 65536 = 1102.
						m_StageData = _GAMEDATA_<uint, _STAGEDATA_>.GetData((uint)param.zone_id % 65536u);

                        // Zones 1102 and 1103, after the same modulo, hide the instant-message
                        // empty-channel set; every other zone shows it.
                        if ((((uint)param.zone_id % 65536u) == 1102) || ((uint)param.zone_id % 65536u) == 1103)//기란 시장
                        {
                            m_StatusObject.m_InstantMsgWnd.m_EmptyChannelSet.SetActive(false);
                        }
                        else
                        {
                            m_StatusObject.m_InstantMsgWnd.m_EmptyChannelSet.SetActive(true);
                        }

                        // When the quest progress window is open, it is shown and refilled for the
                        // new zone. It is hidden again if the refill left m_iContainer at 0. The
                        // news window is hidden only if quest progress is still visible after
                        // that.
                        if (m_StatusObject.m_bOpenQP)
                        {
                            m_StatusObject.m_QuestProgress.gameObject.SetActive(true);
                            m_StatusObject.m_QuestProgress.UpdateQuestProgressWnd((uint)param.zone_id % 65536u);
                            if (m_StatusObject.m_QuestProgress.m_iContainer == 0)
                                m_StatusObject.m_QuestProgress.gameObject.SetActive(false);

                            if (m_StatusObject.m_QuestProgress.gameObject.activeInHierarchy)
                                m_StatusObject.m_NewsWnd.gameObject.SetActive(false);
                        }


						// A zone with no stage data stops here, after the UI changes above have
						// already been applied, and no field is created.
						if (m_StageData == null)
							return null;

						// The stage's prefab ID is handed to the background task, which builds the
						// field.
						GData.SendMessage(TaskType.BackgroundTask, BackgroundTask.Message_FieldCreate, (m_StageData.uPrefeb));

						break;
					}
				case Message_FieldCleanUp:
					{
                        // Tears down the current map. It deletes all characters, clears focus and
                        // the static and talkable lists, turns off the camera follow set in
                        // NPCLoadEnd, and destroys running scripts. It then has the background
                        // task delete the field and skydome, and dismisses the current GUI panel.
                        NPCObjectList.DeleteAllObject();
                        m_FocusNPC = null;
                        m_StaticList.CleanUp();
                        m_TalkableList.CleanUp();
						FieldCamera.DisableSmoothLookAt();
						GData.g_ScriptCollections.DestroyAll();
                        // The invite window is told the map changed, and the quest recommend
                        // button's scale is reset to 1 before the next map.
                        m_StatusObject.m_ExInviteWnd.PassMapUpdate();
                        this.m_StatusObject.m_SelfStatus.m_QuestRecommendBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
						GData.SendMessage(TaskType.BackgroundTask, BackgroundTask.Message_FiledDelete, null);
                        GData.SendMessage(TaskType.BackgroundTask, BackgroundTask.Message_SkydomeDelete, null);
                        GData.gameMainObject.guiController.DismissCurrentStateGUIPanel();
						// Cache unloading is throttled. It runs only once Time.time passes
						// m_fLastUnload. If DestroyAllCache reports anything destroyed, the next
						// chance is 300 seconds later and Unity unloads unused assets. Example: at
						// time 100 with 3 entries destroyed, the next unload can happen only after
						// 400. If nothing was destroyed, the timestamp is unchanged, so the next
						// cleanup tries again.
						if (Time.time > m_fLastUnload)
						{
							if (GData.dataLoadManager.DestroyAllCache(60.0f) > 0)
							{
								m_fLastUnload = Time.time + 300.0f; // 5분마다 한번.
								Resources.UnloadUnusedAssets();
							}
						}
						break;
					}
				/// <summary>
				/// NetworkMessage 79 ResponseCurrentGameStatus :방 이동시 혹은 첫 게임 시작시의 최초 상태패킷
				/// </summary>
				case Message_SelfAvatarCreate:
					{
						ResponseCurrentGameStatus param = (ResponseCurrentGameStatus)msg.Param;

						// Builds the local avatar from the status packet, replacing any character
						// with the same ID; its pose and screen tint then depend on hp.
						NPCCharacter avatar = HandleMessage_AvatarCreate(param.characterInfo, param.position, param.dir);
						// hp at or below 0 puts the avatar in EAS_STIFF and starts GrayCo with
						// -0.2. Otherwise it uses EAS_EVADE and GrayCo with 1. Both coroutines are
						// given float.MaxValue as their first argument.
						if (param.hp <= 0)
						{
							avatar.m_nAnim = (int)EAnimationState.EAS_STIFF;
							FieldCamera.StartCoroutine(FieldCamera.GrayCo(float.MaxValue, -0.2f));
						}
						else
						{
							avatar.m_nAnim = (int)EAnimationState.EAS_EVADE;
							FieldCamera.StartCoroutine(FieldCamera.GrayCo(float.MaxValue, 1f));
						}
						// GData.Self is set before PlayerParams is filled, and before the status,
						// job, quest and item updates below run.
						GData.Self = avatar;

						// ulMapID keeps the full zone_id, not the 16-bit stage key used for the
						// stage lookup.
						GData.PlayerParams.ulMapID = param.zone_id;
						GData.PlayerParams.DisplayName = param.characterInfo.name;
						GData.PlayerParams.Level = param.characterInfo.level;
						GData.PlayerParams.cGuardian = param.cGuardian;

						GData.PlayerParams.Exp = param.exp;
						// LastExp and NextExp are the exp table values for the current level and
						// the next one. The next level is cast to byte before the lookup.
						GData.PlayerParams.LastExp = _EXPDATA_.g_PlayerExp.GetExp(GData.PlayerParams.Level);
						GData.PlayerParams.NextExp = _EXPDATA_.g_PlayerExp.GetExp((byte)(GData.PlayerParams.Level + 1));

						GData.PlayerParams.m_nMaxWeight = param.max_weight;

						GData.PlayerParams.IsUpdata = true;

						GData.PlayerParams.m_uBasicPoint = param.basic_point;
						GData.PlayerParams.BasicSTR = param.basic_str;
						GData.PlayerParams.BasicVIT = param.basic_vit;
						GData.PlayerParams.BasicINT = param.basic_int;
						GData.PlayerParams.BasicFAI = param.basic_fai;
						GData.PlayerParams.BasicDEX = param.basic_dex;
						GData.PlayerParams.BasicAGI = param.basic_agi;
						GData.PlayerParams.TotalSTR = param.total_str;
						GData.PlayerParams.TotalVIT = param.total_vit;
						GData.PlayerParams.TotalINT = param.total_int;
						GData.PlayerParams.TotalFAI = param.total_fai;
						GData.PlayerParams.TotalDEX = param.total_dex;
						GData.PlayerParams.TotalAGI = param.total_agi;
						GData.PlayerParams.m_nMaxHP = param.max_hp;
						GData.PlayerParams.m_nHP = param.hp;
						GData.PlayerParams.m_nMaxMP = param.max_mp;
						GData.PlayerParams.m_nMP = param.mp;
						GData.PlayerParams.m_nAttack = param.attack;
						GData.PlayerParams.m_nDefend = param.defend;
						GData.PlayerParams.m_nMagicAttack = param.magic_attack;
						GData.PlayerParams.m_nMagicDefend = param.magic_defend;
						GData.PlayerParams.m_nHit = param.hit;
						GData.PlayerParams.m_nDodge = param.dodge;
						GData.PlayerParams.m_nCritical = param.critical;
						// Index EET_None is always set to 0. element_resist1 to element_resist6
						// map in order to Fire, Water, Earth, Wind, Lightning and Ice.
						GData.PlayerParams.m_nElementResist[(int)Oblefen.Unity.EElementType.EET_None] = 0; // 무속성 저항력? 가 무엇인가.
						GData.PlayerParams.m_nElementResist[(int)Oblefen.Unity.EElementType.EET_Fire] = param.element_resist1;
						GData.PlayerParams.m_nElementResist[(int)Oblefen.Unity.EElementType.EET_Water] = param.element_resist2;
						GData.PlayerParams.m_nElementResist[(int)Oblefen.Unity.EElementType.EET_Earth] = param.element_resist3;
						GData.PlayerParams.m_nElementResist[(int)Oblefen.Unity.EElementType.EET_Wind] = param.element_resist4;
						GData.PlayerParams.m_nElementResist[(int)Oblefen.Unity.EElementType.EET_Lightning] = param.element_resist5;
						GData.PlayerParams.m_nElementResist[(int)Oblefen.Unity.EElementType.EET_Ice] = param.element_resist6;
						
						GData.PlayerParams.LoadJobs(param.job_flag,param.JobData);
						GData.PlayerParams.m_cJobSlot = param.job_slot;
						GData.PlayerParams.LoadMagics(param.magic_level);
                        // The reborn map lookup uses reborn_map as the stage key directly, without
                        // the 16-bit modulo that zone_id gets.
                        GData.PlayerParams.m_RebornMap = _GAMEDATA_<uint, _STAGEDATA_>.GetData(param.reborn_map);//부활 지점.
						GData.PlayerParams.Gender = param.characterInfo.gender; // 현재 사용하고 있지 않음.

						SetValidSlot(param.TotalValidSlot);

						UpdateSelfStatusWnd(param);
						// The job change handler receives the avatar's own JobData, not the
						// PlayerParams job data loaded above.
						OnSelfChangeJob(avatar.JobData);
						AtQuests(param.QuestData);

						AtItem(param.ItemData);
						// Quick key data is replaced wholesale. The three quick windows are only
						// flagged to refresh, not redrawn here.
						GData.QuickKey = param.QuickKeyData; // 단축키 설정

                        m_StatusObject.m_QuickWnd1.SetNeedUpdate();
                        m_StatusObject.m_QuickWnd2.SetNeedUpdate();
                        m_StatusObject.m_QuickWnd3.SetNeedUpdate();

                        // The buff window receives an array copied from the avatar's current buff
                        // dictionary values.
                        m_StatusObject.m_BuffWnd.UpdateBuffWnd(avatar.m_BuffDict.Values.ToArray());

                        m_StatusObject.m_GroupWnd.UpdatePartnerMapStatus();

                        // Cooldowns and the monster library are loaded last, after all window
                        // updates in this case.
                        GData.LoadCooldown(param.CooldownData);
                        GData.LoadMonsterLibrary(param.MonLibData);
                        break;
					}

				/// <summary>
				/// NetworkMessage 7a PushCharacterDepop : Npc 퇴장
				/// </summary>
				case Message_NpcDelete:
					{
						// Param must be a boxed uint holding the character ID.
						HandleMessage_NpcDelete((uint)msg.Param);
						break;
					}
				/// <summary>
				/// 플레이어가 NPC를 몇명까지 움직일 수 있는 지 설정
				/// </summary>
				case Message_SetContorol:
					{
						// Param must be a boxed uint and is passed unchanged to
						// HandleMessage_SetContorol.
						HandleMessage_SetContorol((uint)msg.Param);
						break;
					}

				case Message_LoadTsvFile_Camera:
					{
						// Param is passed on as a string to the camera event loader; a null Param
						// casts to a null string without throwing.
						HandleMessage_LoadTsvCameraEvent((string)msg.Param);
						break;
					}

				/// <summary>
				/// FieldTask의 LateUpdate에서 로직을 수행하기 위해 핸들러 First 예약
				/// </summary>
				case Message_Enter:
					{
						// preEnter is stored as the late-update handler instead of being run now;
						// Message_FieldAdmission later sets the handler back to null.
						lateUpdateHandler = preEnter;
						break;
					}
				case Message_PlayBGM:
					{
						MessageObject_PlayBGM param = (MessageObject_PlayBGM)msg.Param;
						GData.PlayBGM(param.nextbgmid, 1f, param.fadetime);
						break;
					}

				case Message_StopBGM:
					{
						MessageObject_StopBGM param = (MessageObject_StopBGM)msg.Param;
						GData.StopBGM(param.fadetime);
						break;
					}
					
				/// <summary>
				/// 윈도우 에디터에서만 쓰이는 메시지
				/// </summary>
				case Message_preExit:
					{
						// Order: PreExit runs first, the BGM stops over 0.1, all tasks are
						// released, and then the game main object restarts.
						PreExit();
						GData.StopBGM(0.1f);
						GData.ReleaseAllTask();
						GData.gameMainObject.Restart();
						break;
					}

				/// <summary>
				/// NetworkMessage 97 ResponseRelogin: 방 이동시 캐릭터 연결 종료 콜백
				/// </summary>
				case Message_ResponseReLogin:
					{
						ResponseRelogin param = (ResponseRelogin)msg.Param;
						// A failed relogin throws. On success, an area list request is posted to
						// the server.
						if(param.is_succeeded == false)
						{
							throw new System.Exception("Login Failed");
						}

						RequestAreaList request = new RequestAreaList();
						NetworkTask.PostPacket(request);
						break;
					}
				/// <summary>
				/// NetworkMessage 72  PushMove : 이동
				/// </summary>
				case Message_Move:
					{
						// Movement for an ID not in NPCObjectList is dropped.
						PushMove pm = (PushMove)msg.Param;
						NPCCharacter avatar = (NPCCharacter)NPCObjectList.FindById(pm.id);
						if (avatar == null)
							break;

						// Server positions are 2D: x maps to world X, y maps to world Z, and
						// height is 0. The character snaps to begin before any move. Times are in
						// milliseconds, so timeBegin 500 and timeEnd 2000 give a 1.5 second move
						// starting at GData.gameMainTotalTime.
						Mobility m = pm.mobility;
						avatar.SetPosition(new Vector3(m.begin.x, 0.0f, m.begin.y));
						Vector3 destination = new Vector3(m.end.x, 0.0f, m.end.y);
						// 움직일 수 없는 상황인 경우..
						if (m.timeBegin == m.timeEnd)
						{
							// 이동하고 싶었다고 판단하고 움직인 방향을 바라보도록 함.
							if ((pm.flag & (int)EMoveFlag.EMF_TURN) != 0)
							{
								// The turn toward the destination happens only when EMF_TURN is
								// set in the flag and the begin and end x coordinates differ.
								if (m.begin.x != m.end.x)
								{
									avatar.SetDirectionToPos(destination);
								}
							}

							// An empty time window stops any auto move instead of scheduling a new
							// one.
							avatar.StopAutoMove();
						}
						else
							avatar.SetMovement(avatar.Position,
									destination,
									(float)(m.timeEnd - m.timeBegin) / 1000.0f,
									GData.gameMainTotalTime,
									pm.flag);
						break;
					}

				/// <summary>
				/// NetworkMessage 74 PushMoveAcc : 가속이동
				/// </summary>
				case Message_MoveAcc:
					{
						// Works like PushMove, except that a move is always scheduled, even when
						// the two times are equal. The flag passed is 0, and acceleration is
						// applied after the movement is set.
						PushMoveAcc pma = (PushMoveAcc)msg.Param;
						NPCCharacter avatar = (NPCCharacter)NPCObjectList.FindById(pma.id);
						if (avatar == null)
							break;

						Mobility m = pma.mobility;
						avatar.SetPosition(new Vector3(m.begin.x, 0.0f, m.begin.y));
						Vector3 destination = new Vector3(m.end.x, 0.0f, m.end.y);
						avatar.SetMovement(avatar.Position,
								destination,
								(float)(m.timeEnd - m.timeBegin) / 1000.0f,
								GData.gameMainTotalTime, 0);
						avatar.Acc = pma.a;
						break;
					}
				/// <summary>
				/// 맵 이동을 함
				/// </summary>
				case Message_FieldAdmission:
					{
                        // Clears the late-update handler, disables the virtual pad and asks every
                        // NPC to stop before a one-second black fade-out. msg.Param is forwarded
                        // unchanged to FieldExitFadeOutComplete.
                        lateUpdateHandler = null;
                        VirtualPadController.EnableVirtualPad(false);
						GData.PostMessage(TaskType.FieldTask, Message_AllNpcAnimationStop, null);
						LiteFade.FadeOut(1.0f, Color.black, FieldExitFadeOutComplete, msg.Param);
						break;
					}

				case Message_NpcAnimationStop: // 맵에서 릴리즈 되지 않았음.
					{
						break;
					}
				/// <summary>
				/// 부하 저감을 위해 필드 내 npc의 애니메이션을 강제로 스탑시키는 메시지
				/// 유니티 버그 있음. npc의 상태와 display 되어있는 view 상태가 다른 게 있음. 토방향 참고.
				/// </summary>
				case Message_AllNpcAnimationStop:
					{
						// Calls StopMove on each character in NPCObjectList.
						foreach (NPCCharacter npc in NPCObjectList)
						{
							npc.StopMove();
						}
						break;
					}
				/// <summary>
				/// 캐릭터 무빙을 허용함
				/// </summary>
				case Message_UIReset:
					{
						// Re-enables the pad and, when a chat controller exists, also re-enables
						// chat. ChatGUIController can be null, so every chat toggle here checks it
						// first.
						VirtualPadController.EnableVirtualPad(true);

						if( ChatGUIController != null )
							ChatGUIController.EnableChat(true);
						break;
					}
				case Message_VirtualPAD_ON:
					{
						VirtualPadController.EnableVirtualPad(true);
						break;
					}
				case Message_VirtualPAD_OFF:
					{
						VirtualPadController.EnableVirtualPad(false);
						break;
					}
				/// <summary>
				/// 채팅창을 사용함
				/// </summary>
				case Message_MainMenu_ON:
					{
						if (ChatGUIController != null)
							ChatGUIController.EnableChat(true);
						break;
					}
				/// <summary>
				/// 채팅창을 사용하지 않음
				/// </summary>
				case Message_MainMenu_OFF:
					{
						if (ChatGUIController != null)
							ChatGUIController.EnableChat(false);
						break;
					}

				/// <summary>
				/// 윈도우 에디터의 NPC 창에서 특정 NPC의 편집창을 폈을 때 해당 NPC를 강조 하게 하는 기능
				/// </summary>
				case Message_DBG_ShowToggleEditCamera:
					{
						// Each message flips the edit-camera flag, so two messages restore the
						// original state.
						FieldCamera.Dbg_ShowEditCamera = !FieldCamera.Dbg_ShowEditCamera;
						break;
					}
				/// <summary>
				/// 윈도우 에디터의 NPC 창에서 NPC 크기를 보정 할 수 있도록 함(모두 보정함)
				/// </summary>
				case Message_DBG_CharaRescale:
					{
						// Param must be a boxed float. Every character view gets the same uniform
						// scale; for example, 1.5 sets (1.5, 1.5, 1.5).
						float f = (float)msg.Param;
						foreach (CharacterModel _var in NPCObjectList)
						{
                            _var.View.transform.localScale = new Vector3(f, f, f);
						}
						break;
					}
				/// <summary>
				/// NetworkMessage 77 PushUpdateEquipment : 장비 교체
				/// </summary>
				case Message_PushUpdateEquipment:
					{
						HandleMessage_PushUpdateEquipment((PushUpdateEquipment)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 7d PushCharacterPop : Npc 등장
				/// </summary>
				case Message_PopNPC:
					{
						PushCharacterPop param = (PushCharacterPop)msg.Param;
						// The returned character is not used here. This overload also updates the
						// group window's partner buffs.
						NPCCharacter npcc = HandleMessage_AvatarCreate(param);
						break;
					}
                case Message_PopNPCMonster:
                    {
                        PushCharacterMonsterPop param = (PushCharacterMonsterPop)msg.Param;
                        // Returns null when the monster ID has no data, in which case the existing
                        // list is left unchanged.
                        NPCCharacter npc = HandleMessage_NpcCreate(param);
                        break;
                    }
				case Message_PopPet:
					{
						PushCharacterPetPop param = (PushCharacterPetPop)msg.Param;
                        NPCCharacter npc = HandleMessage_PetCreate(param);
						break;
					}

				case Message_PopSelfPet:
					{
						PushCharacterSelfPetPop param = (PushCharacterSelfPetPop)msg.Param;
						// Self-pet pop and depop only update GData.PetParams and the pet and group
						// windows.
						HandleMessage_SelfPetCreate(param);
						break;
					}

				case Message_DepopSelfPet:
					{
						PushCharacterSelfPetDepop param = (PushCharacterSelfPetDepop)msg.Param;
						HandleMessage_DepopSelfPet(param);
						break;
					}

				/// <summary>
				/// NetworkMessage 7a PushCharacterDepop : Npc 퇴장
				/// </summary>
				case Message_DepopNPC:
					{
						PushCharacterDepop param = (PushCharacterDepop)msg.Param;
						HandleMessage_NpcDepop(param);
						break;
					}

				/// <summary>
				/// NetworkMessage 78 PushCreateStatic : 스태틱 오브젝트 생성
				/// </summary>
				case Message_CreateStatic:
					{
						// prefeb 0 removes the static object with that ID; any other value pushes
						// the packet into the static list.
						HandleMessage_CreateStatic((PushCreateStatic)msg.Param);
						break;
					}
				/// <summary>
				/// STC 스킬 공격 시작(타겟)
				/// </summary>
				case Message_ChargeTarget:
					{
						// Charge and cast each come in a target form and a position form, and each
						// form goes to its own handler.
						HandMessage_ChargeTarget((PushChargeTarget)msg.Param);
						break;
					}
				/// <summary>
				/// STC 스킬 공격 시작(자기 주변 스킬)
				/// </summary>
				case Message_ChargePos:
					{
						HandMessage_ChargePos((PushChargePos)msg.Param);
						break;
					}
				/// <summary>
				/// STC 스킬 공격(타겟)
				/// </summary>
				case Message_CastTarget:
					{
						HandMessage_CastTarget((PushCastTarget)msg.Param);
						break;
					}
				/// <summary>
				/// STC 스킬 공격(자기 주변 스킬)
				/// </summary>
				case Message_CastPos:
					{
						HandMessage_CastPos((PushCastPos)msg.Param);
						break;
					}
				/// <summary>
				/// STC 스킬 히트
				/// </summary>
				case Message_HitTarget:
					{
						HandMessage_HitTarget((PushHitTarget)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 7c PushCreateTalkable : Talkable 오브젝트 생성
				/// </summary>
				case Message_CreateTalkable:
					{
						HandleMessage_CreateTalkable((PushCreateTalkable)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 7e PushTalk : Npc 대화창
				/// </summary>
				case Message_PushTalk:
					{
						HandleMessage_PushTalk((PushTalk)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 7f PushBuff : Buff 정보
				/// </summary>
				case Message_PushBuff:
					{
						HandleMessage_PushBuff((PushBuff)msg.Param);
						break;
					}
				case Message_PushCooldown:
					{
						HandleMessage_PushCooldown((PushCooldown)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 82 PushChangeJob : Job 변경
				/// </summary>
				case Message_PushChangeJob:
					{
						HandleMessage_ChangeJob((PushChangeJob)msg.Param);
						break;
					}
				case Message_PushEmot:
					{
						HandleMessage_PushEmot((PushEmot)msg.Param);
						break;
					}
				case Message_PushPlayPhoto:
					{
						HandleMessage_PushPlayPhoto((PushPlayPhoto)msg.Param);
						break;
					}
                case Message_PushUISwitch:
                    {
                        HandleMessage_PushUISwitch((PushUISwitch)msg.Param);
                        break;
                    }
				/// <summary>
				/// NetworkMessage 85 PushQuest : Quest 정보
				/// </summary>
				case Message_PushQuest:
					{
						HandleMessage_PushQuest(((PushQuest)msg.Param));
						break;
					}
                case Message_PushQuestListEx:
                    {
                        HandleMessage_PushPushQuestListEx(((PushQuestListEx)msg.Param));
                        break;
                    }
				/// <summary>
				/// NetworkMessage 8a PushItem : 아이템 정보
				/// </summary>
				case Message_M2Cc_PushItems:
					{
						HandleMessage_PushItem((M2Cc_PushItems)msg.Param);
						break;
					}
                /// <summary>
                /// S2c 아이템 사용 및 업뎃 ACC
                /// </summary>
                case Message_UpdateItemStatus:
                    {
                        HandleMessage_UpdateItemStatus((UpdateItemStatus)msg.Param);
                        break;
                    }
				/// <summary>
				/// NetworkMessage 8e PushUpdateHP : HP 정보
				/// </summary>
				case Message_UpdateHP:
					{
						// HP, MP, OCP, loyalty, point, level, exp and job updates each go to their
						// own handler, with Param cast to the matching packet type.
						HandleMessage_UpdateHP((PushUpdateHP)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 90 PushUpdateMP : MP 정보
				/// </summary>
				case Message_UpdateMP:
					{
						HandleMessage_UpdateMP((PushUpdateMP)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 79 PushUpdateOCP : OCP 정보
				/// </summary>
				case Message_UpdateOCP:
					{
						HandleMessage_UpdateOCP((PushUpdateOCP)msg.Param);
						break;
					}
				case Message_UpdateLoyalty:
					{
						HandleMessage_UpdateLoyalty((PushUpdateLoyalty)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 8c PushUpdateBasicPoint : 회수 정보
				/// </summary>
				case Message_UpdateBasicPoint:
					{
						HandleMessage_UpdateBasicPoint((PushUpdateBasicPoint)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 8d PushUpdateLevel : 레벨 정보
				/// </summary>
				case Message_UpdateLevel:
					{
						HandleMessage_UpdateLevel((PushUpdateLevel)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 8f PushUpdateExp : Exp 정보
				/// </summary>
				case Message_UpdateExp:
					{
						HandleMessage_UpdateExp((PushUpdateExp)msg.Param);
						break;
					}
                case Message_UpdateAp:
                    {
                        HandleMessage_UpdateAp((PushUpdateAp)msg.Param);
                        break;
                    }
				/// <summary>
				/// NetworkMessage 8b PushUpdateJobPoint : 직업포인트 정보
				/// </summary>
				case Message_UpdateJobPoint:
					{
						HandleMessage_UpdateJobPoint((PushUpdateJobPoint)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage b4 PushUpdateJobLevel : 직업레벨 정보
				/// </summary>
				case Message_UpdateJobLevel:
					{
						HandleMessage_UpdateJobLevel((PushUpdateJobLevel)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage b5 PushUpdateJobExp : 직업경험치 정보
				/// </summary>
				case Message_UpdateJobExp:
					{
						HandleMessage_UpdateJobExp((PushUpdateJobExp)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 83 PushUpdateJob : 직업 정보, skill 정보
				/// </summary>
				case Message_UpdateJob:
					{
						HandleMessage_UpdateJob((PushUpdateJob)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 95 PushUpdateJobSlot : 잡슬롯 정보
				/// </summary>
				case Message_UpdateJobSlot:
					{
						HandleMessage_UpdateJobSlot((PushUpdateJobSlot)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage c2 UpdateMagicLevel : 마법 레벨 정보
				/// </summary>
				case Message_UpdateMagicLevel:
					{
						HandleMessage_UpdateMagicLevel((UpdateMagicLevel)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage b8 PushUpdateRebornMap : 부활지점 정보
				/// </summary>
				case Message_UpdateRebornMap:
					{
						HandleMessage_UpdateRebornMap((PushUpdateRebornMap)msg.Param);
						break;
					}
				case Message_UpdateMonsterLibrary:
					{
						HandleMessage_UpdateMonsterLibrary((PushUpdateMonsterLibrary)msg.Param);
						break;
					}
				case Message_ResponseBeginnerStepFin:
					{
						HandleMessage_ResponseBeginnerStepFin((ResponseBeginnerStepFin)msg.Param);
						break;
					}
				case Message_PushSelfEx:
					{
						HandleMessage_SelfEx((PushSelfEx)msg.Param);
						break;
					}
				case Message_UpdateBasicPoints:
					{
						HandleMessage_UpdateBasicPoints((UpdateBasicPoints)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 96 PushEffect : 이팩트 정보
				/// </summary>
				case Message_PushEffect:
					{
						HandleMessage_PushEffect((PushEffect)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 9C ResponseTradeStart : 트레이드
				/// </summary>
				case Message_PRT_ResponseTradeStart:
					{
						HandleMessage_PRT_ResponseTradeStart((PRT_ResponseTradeStart)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 9E RequestPushTradeData : 트레이드
				/// </summary>
				case Message_PRT_RequestPushTradeData:
					{
						HandleMessage_PRT_RequestPushTradeData((PRT_RequestPushTradeData)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage a4 RequestTradeConfirm : 트레이드
				/// </summary>
				case Message_PRT_RequestTradeConfirm:
					{
						HandleMessage_PRT_RequestTradeConfirm((PRT_RequestTradeConfirm)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 95 PushQuestEffect : 이팩트 정보
				/// </summary>
				case Message_PushQuestEffect:
					{
						HandleMessage_PushQuestEffect((PushQuestEffect)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage c6 ResponseShopOpen : 상점 정보
				/// </summary>
				case Message_ResponseShopOpen:
					{
						HandleMessage_ResponseShopOpen((ResponseShopOpen)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage c8 ResponseShopDealBuy : 상점 구매 결과 정보
				/// </summary>
				case Message_ResponseBuyShopItem:
					{
						// Buy and exchange results call their handlers with no argument, so
						// msg.Param is not read in these two cases.
						HandleMessage_ResponseBuyShopItem();
						break;
					}
				/// <summary>
				/// NetworkMessage cc ResponseExchangeOpen : 교환 정보
				/// </summary>
				case Message_ResponseExchangeOpen:
					{
						HandleMessage_ResponseExchangeOpen((ResponseExchangeOpen)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage ce ResponseExchange : 교환 결과 정보
				/// </summary>
				case Message_ResponseExchange:
					{
						HandleMessage_ResponseExchange();
						break;
					}
				/// <summary>
				/// NetworkMessage ca ResponseBankOpen : 뱅크 정보
				/// </summary>
				case Message_ResponseBankOpen:
					{
						HandleMessage_ResponseBankOpen((ResponseBankOpen)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 길드운영Window CParty::OnDscOpenCreateGuild 
				/// </summary>
				case Message_PRT_OpenCreateGuild:
					{
						HandleMessage_PRT_OpenCreateGuild((PRT_OpenCreateGuild)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage A8 PRT_ResponseChangeMap
				/// </summary>
				case Message_PRT_ChangeMap:
					{
						HandleMessage_PRT_ChangeMap((PRT_ChangeMap)msg.Param);
						break;
                    }
				/// <summary>
				/// NetworkMessage cd PRT_RequestTargetAction
				/// </summary>
				case Message_PRT_RequestTargetAction:
					{
						HandleMessage_PRT_RequestTargetAction((PRT_RequestTargetAction)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage cd PRT_ResponseTargetAction
				/// </summary>
				case Message_PRT_ResponseTargetAction:
					{
						HandleMessage_PRT_ResponseTargetAction((PRT_ResponseTargetAction)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage cd PARTNER_DATA
				/// </summary>
				case Message_PARTNER_DATA:
					{
						HandleMessage_PARTNER_DATA((PARTNER_DATA)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage cd PRT_GroupCommand
				/// </summary>
				case Message_PRT_GroupCommand:
					{
						HandleMessage_PRT_GroupCommand((PRT_GroupCommand)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage cd PRT_MasterCommand
				/// </summary>
				case Message_PRT_MasterCommand:
					{
						HandleMessage_PRT_MasterCommand((PRT_MasterCommand)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage cd PRT_ServantCommand
				/// </summary>
				case Message_PRT_ServantCommand:
					{
						HandleMessage_PRT_ServantCommand((PRT_ServantCommand)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 93 ResponseChat
				/// </summary>
				case Message_PRT_ResponseChat:
					{
						HandleMessage_PRT_ResponseChat((ResponseChat)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 9F ResponseNote
				/// </summary>
				case Message_PRT_ResponseNote:
					{
						HandleMessage_PRT_ResponseNote((ResponseNote)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 9F PRT_FRIENDLISTDATA
				/// </summary>
				case Message_PRT_FriendListData:
					{
						HandleMessage_PRT_FriendListData((PRT_FRIENDLISTDATA)msg.Param);
						break;
					}
				case Message_PRT_FRIENDLISTDATAEXTEND:
					{
						HandleMessage_PRT_FRIENDLISTDATAEXTEND((PRT_FRIENDLISTDATAEXTEND)msg.Param);
						break;
					}
				/// <summary>
				/// NetworkMessage 길드운영Window
				/// </summary>
				case Message_PRT_GuildInfo:
					{
						HandleMessage_PRT_GuildInfo((PRT_GuildInfo)msg.Param);
						break;
					}
				case Message_PRT_AskForMallStoreStatus:
					{
						HandleMessage_PRT_AskForMallStoreStatus((PRT_AskForMallStoreStatus)msg.Param);
						break;
					}
				case Message_PRT_ResponseVirtualMoney:
					{
						HandleMessage_PRT_ResponseVirtualMoney((PRT_ResponseVirtualMoney)msg.Param);
						break;
					}
				case Message_PRT_RequestPushExInvite:
					{
						HandleMessage_PRT_RequestPushExInvite((PRT_RequestPushExInvite)msg.Param);
						break;
					}
				case Message_M2C_InviteNum:
					{
						HandleMessage_M2C_InviteNum((M2C_InviteNum)msg.Param);
						break;
					}
				case Message_M2C_ResponseInviteGift:
					{
						HandleMessage_M2C_ResponseInviteGift((M2C_ResponseInviteGift)msg.Param);
						break;
					}
					
			}
			// Unlisted message IDs fall through the switch and also return null.
			return null;
		}

		/// <summary>
		/// Replaces any character with the same ID. The old one is flagged Deletion rather than
		/// removed here. A new NPCCharacter, with NPCLoadEnd as its load callback, starts its
		/// avatar build from the base info, position and direction, and is added to the list.
		/// </summary>
		public NPCCharacter HandleMessage_AvatarCreate(CharacterBaseInformation param, Vector2D pos, byte dir)
		{
			NPCCharacter avatar = NPCObjectList.FindById(param.id) as NPCCharacter;
			if (avatar != null)
			{
				avatar.Deletion = true;
			}

			avatar = new NPCCharacter(param.id, NPCLoadEnd);
            avatar.StartCreateAvatar(param, pos, dir);
			NPCObjectList.Add(avatar);

			return avatar;
		}

		/// <summary>
		/// Overload for characters popped by the server. It sets the display name from the packet
		/// before the build starts, then refreshes partner buffs in the group window for the new
		/// character.
		/// </summary>
		public NPCCharacter HandleMessage_AvatarCreate(PushCharacterPop param)
		{
			NPCCharacter avatar = NPCObjectList.FindById(param.avatar_info.id) as NPCCharacter;
			if (avatar != null)
			{
				avatar.Deletion = true;
			}

			avatar = new NPCCharacter(param.avatar_info.id, NPCLoadEnd);
			avatar.DisplayName = param.avatar_info.name;
			avatar.StartCreateAvatar(param);
			NPCObjectList.Add(avatar);

			m_StatusObject.m_GroupWnd.UpdatePartnerBuff(avatar);
			return avatar;
		}

		/// <summary>
		/// Monster data is looked up first. A missing entry returns null before any existing
		/// character with the ID is flagged, so the old one stays. The display name comes from the
		/// table, not the packet.
		/// </summary>
		public NPCCharacter HandleMessage_NpcCreate(PushCharacterMonsterPop param)
		{
            _MONSTERDATA_ data = _GAMEDATA_<uint, _MONSTERDATA_>.GetData(param.monster);
			if (data == null)
				return null;

			NPCCharacter npc = NPCObjectList.FindById(param.id) as NPCCharacter;
            if (npc != null)
            {
                npc.Deletion = true;
            }

			npc = new NPCCharacter(param.id, NPCLoadEnd);
			npc.DisplayName = data.pName;
			npc.StartCreateNPC(param, data);
			NPCObjectList.Add(npc);

			return npc;
		}

		/// <summary>
		/// NetworkMessage 7d  PushCharacterPetPop : Pet 등장
		/// </summary>
		public NPCCharacter HandleMessage_PetCreate(PushCharacterPetPop param)
		{
            // Same flow as the monster path, but keyed by the pet ID cast to uint against the pet
            // table.
            _PETDATA_ data = _GAMEDATA_<uint, _PETDATA_>.GetData((uint)param.pet);
			if (data == null)
				return null;

            NPCCharacter npc = NPCObjectList.FindById(param.id) as NPCCharacter;
            if (npc != null)
            {
                npc.Deletion = true;
            }
            
            npc = new NPCCharacter(param.id, NPCLoadEnd);
			npc.DisplayName = data.pName;
			npc.StartCreateNPC(param, data);
			NPCObjectList.Add(npc);
            
			return npc;
		}

		/// <summary>
		/// Stores the packet as the self-pet parameters and refreshes the pet and group windows.
		/// The pet buff update runs only if the pet's character is already in NPCObjectList;
		/// otherwise it is skipped.
		/// </summary>
		public void HandleMessage_SelfPetCreate(PushCharacterSelfPetPop param)
		{
			GData.PetParams = param;
			m_StatusObject.m_PetWnd.UpdatePetWnd();
			m_StatusObject.m_PetWnd.UpdateLoyalty(param.loyalty);
			m_StatusObject.m_GroupWnd.UpdatePet(param);

			NPCCharacter pet = (NPCCharacter)NPCObjectList.FindById(param.id);
			if (pet != null)
				m_StatusObject.m_GroupWnd.UpdatePetBuff(pet);
		}
		
		/// <summary>
		/// Clears the self-pet parameters, hides the pet window and removes the pet from the group
		/// window. The pet's character object is not touched here.
		/// </summary>
		public void HandleMessage_DepopSelfPet(PushCharacterSelfPetDepop param)
		{
			GData.PetParams = null;
			m_StatusObject.m_PetWnd.gameObject.SetActive(false);
			m_StatusObject.m_GroupWnd.RemovePet();
		}

		/// <summary>
		/// NetworkMessage 7a PushCharacterDepop : Npc 퇴장
		/// </summary>
		public void HandleMessage_NpcDepop(PushCharacterDepop pcd)
		{
			// Unknown IDs are ignored. Focus is cleared if it pointed at this character.
			NPCCharacter avatar = (NPCCharacter)NPCObjectList.FindById(pcd.id);
			if (avatar == null)
				return;
			if (m_FocusNPC != null && m_FocusNPC == avatar)
			{
				m_FocusNPC = null;
			}

			// With fadeout, a death effect script plays at the character's position, and effects
			// owned by the character are broken. Without fadeout, the character is flagged
			// Deletion. In both cases it then leaves NPCObjectList.
			if (pcd.fadeout)
				Script_Functions.CreateScript(avatar, SCRIPT_TYPE.EFFECT, "EffectCharacterDead", avatar.GetPosition(), string.Empty, null);
			else
				avatar.Deletion = true;
            if (pcd.fadeout)
            {
                GData.g_ScriptCollections.BreakEffectByOwner(avatar);
            }
            NPCObjectList.Remove(avatar);
		}

		/// <summary>
		/// NetworkMessage 78 PushCreateStatic : 스태틱 오브젝트 생성
		/// </summary>
		public void HandleMessage_CreateStatic(PushCreateStatic param)
		{
			// A prefab value of 0 means removal of the static with this ID.
			if (param.prefeb == 0)
			{
				m_StaticList.RemoveByID(param.id);
			}
			else
			{
				m_StaticList.Push(param);
			}
		}
	}
}
