/*
 * Server push handlers for casting, charging, hits, talkable NPCs, talk and film windows, buffs,
 * cooldowns, job changes, emotes, UI switches and quest updates. Each handler looks up its target
 * through NPCObjectList or a _GAMEDATA_ table and returns early when the lookup fails. It then
 * starts visual effects through Script_Functions.CreateScript and writes new values into GData and
 * the windows held by m_StatusObject. Quest icons over talkable NPCs come from
 * GetNPCQuestStateByNPCID. They are rebuilt when a talkable is created and again when a quest push
 * arrives. m_TalkWndObject, m_TalkableList and m_FocusNPC are shared across these handlers.
 */
using UnityEngine;
using System.Collections;
using Solleren.Network.Protocols.GameClient.GameServer;
using SharpUnit;
using System;
using System.Linq;
using Solleren.Characters;
using Effect.Function;
using Oblefen.GameData;
using System.Collections.Generic;
using Oblefen.Defines;
using Solleren.Tasks.Base;
using Solleren.NetworkTasks;
using Oblefen.AppDriver;
using static PatchManager;

namespace Solleren.FieldTasks
{
	public partial class FieldTask : Task
	{
		public void HandMessage_CastTarget(PushCastTarget param)
		{
			// The caster must exist, be fully loaded and not be marked for deletion, or the
			// message is dropped without any effect.
			NPCCharacter sourceNPC = NPCObjectList.FindById(param.id) as NPCCharacter;
			if (sourceNPC == null || sourceNPC.IsLoadEnd() == false || sourceNPC.Deletion == true)
			{
				return;
			}
			
			NPCCharacter targetNPC = NPCObjectList.FindById(param.target) as NPCCharacter;
			if (targetNPC == null || targetNPC.IsLoadEnd() == false || targetNPC.Deletion == true)
			{
				return;
			}
			
			_MAGICDATA_ magicData = _GAMEDATA_<uint,_MAGICDATA_>.GetData(param.magic);
			if (magicData == null)
				return;
				
			// Charge skills scale the value down from 300, so time 150 gives (300-150)/300 = 0.5;
			// every other skill divides by 1000, so time 1500 gives 1.5.
			float magicNum = 1f;
			if((magicData.uFlag & (uint)MAGIC_FLAG.CHARGE_SKILL) != 0u)
				magicNum = (300f - param.time)/300f;
			else
				magicNum = param.time/1000f;
			
			Script_Functions.CreateScript(sourceNPC,SCRIPT_TYPE.CAST,sourceNPC,targetNPC,targetNPC.GetPosition(),magicNum,magicData);
			
			// The caster turns toward its target unless the magic has a positive CAST_MOVE
			// attribute; a null attribute table also counts as no CAST_MOVE.
			if(magicData.Attr == null || magicData.Attr.Get((byte)PROPERTY.CAST_MOVE) <= 0)
				sourceNPC.SetDirectionToPos(targetNPC.GetPosition());
		}
		
		
		public void HandMessage_CastPos(PushCastPos param)
		{
			NPCCharacter sourceNPC = NPCObjectList.FindById(param.id) as NPCCharacter;
			if (sourceNPC == null || sourceNPC.IsLoadEnd() == false || sourceNPC.Deletion == true)
			{
				return;
			}
			
			_MAGICDATA_ magicData = _GAMEDATA_<uint,_MAGICDATA_>.GetData(param.magic);
			if (magicData == null)
				return;
				
			// The packet's 2D position maps x to world x and y to world z, with the height fixed
			// at 0.
			Vector3 targetPos = new Vector3(param.pos.x,0,param.pos.y);
				
			float magicNum = 1f;
			
			magicNum = param.time / 1000f;
			
			// There is no target character, so null goes in the target slot and the script gets
			// only the ground position.
			Script_Functions.CreateScript(sourceNPC, SCRIPT_TYPE.CAST, sourceNPC, null, targetPos, magicNum, magicData); 
						
			if(magicData.Attr == null || magicData.Attr.Get((byte)PROPERTY.CAST_MOVE) <= 0)
				sourceNPC.SetDirectionToPos(targetPos);
		}
		
		
		
		public void HandMessage_ChargeTarget(PushChargeTarget param)
		{
			NPCCharacter sourceNPC = NPCObjectList.FindById(param.id) as NPCCharacter;
			if (sourceNPC == null || sourceNPC.IsLoadEnd() == false || sourceNPC.Deletion == true)
			{
				return;
			}
			
			NPCCharacter targetNPC = NPCObjectList.FindById(param.target) as NPCCharacter;
			if (targetNPC == null || targetNPC.IsLoadEnd() == false || targetNPC.Deletion == true)
			{
				return;
			}
			
			_MAGICDATA_ magicData = _GAMEDATA_<uint,_MAGICDATA_>.GetData(param.magic);
			if (magicData == null)
				return;
				
			float magicNum = param.time / 1000f;
			
			// Same flow as the targeted cast, except that the script type is CHARGE and the time
			// is always divided by 1000, whatever the magic flags say.
			Script_Functions.CreateScript(sourceNPC,SCRIPT_TYPE.CHARGE,sourceNPC,targetNPC,targetNPC.GetPosition(),magicNum,magicData);
			
			if(magicData.Attr == null || magicData.Attr.Get((byte)PROPERTY.CAST_MOVE) <= 0)
				sourceNPC.SetDirectionToPos(targetNPC.GetPosition());
		}
		
		
		
		public void HandMessage_ChargePos(PushChargePos param)
		{
			NPCCharacter sourceNPC = NPCObjectList.FindById(param.id) as NPCCharacter;
			if (sourceNPC == null || sourceNPC.IsLoadEnd() == false || sourceNPC.Deletion == true)
			{
				return;
			}
			
			_MAGICDATA_ magicData = _GAMEDATA_<uint,_MAGICDATA_>.GetData(param.magic);
			if (magicData == null)
				return;
				
			Vector3 targetPos = new Vector3(param.pos.x,0,param.pos.y);
			
			float magicNum = param.time / 1000f;
			
			Script_Functions.CreateScript(sourceNPC,SCRIPT_TYPE.CHARGE,sourceNPC,null,targetPos,magicNum,magicData);
			
			
			if(magicData.Attr == null || magicData.Attr.Get((byte)PROPERTY.CAST_MOVE) <= 0)
				sourceNPC.SetDirectionToPos(targetPos);
		}
		
		
		
		public void HandMessage_HitTarget(PushHitTarget param)
		{
			// Only the defender needs a live view object; the attacker and the magic lookups below
			// may both come back null.
			NPCCharacter targetNPC = NPCObjectList.FindById(param.defender) as NPCCharacter;
			if (targetNPC == null || targetNPC.NPCObjectView == null || targetNPC.NPCObjectView.gameObject == null)
			{
				return;
			}
			
			// Bit 128 of type suppresses the hurt effect, and the low seven bits give the hit
			// kind. For example, 129 gives bEffect false and nType 1.
			bool bEffect = ((param.type & 128) == 0);
			byte nType = (byte)(param.type & ~128);			

			NPCCharacter sourceNPC = NPCObjectList.FindById(param.attacker) as NPCCharacter;
			
			_MAGICDATA_ magicData = _GAMEDATA_<uint,_MAGICDATA_>.GetData(param.magic);
			
			// Kinds 2, 3 and 4 never kill. For any other kind, a currentValue of zero or less
			// plays the death animation, and the hurt effect is skipped because of the else below.
			if (nType != 2 && nType != 3 && nType != 4 && param.currentValue <= 0)
			{
				targetNPC.SetCurrentTo(PLAY_ANIME.DEAD, PLAY_ANIME.NONE, UnityEngine.WrapMode.ClampForever, false);
				// Death of the controlled character starts a camera gray-out coroutine, and a dead
				// focus target is cleared.
				if(param.defender == this.ContorolNPCID)
				{
					FieldCamera.StartCoroutine(this.FieldCamera.GrayCo(1.2f, -0.2f));
				}
				if (m_FocusNPC == targetNPC)
				{
					m_FocusNPC = null;
				}
			}
			else if (bEffect == true)
			{
				if (targetNPC.IsLoadEnd())
					Script_Functions.CreateScript(targetNPC, SCRIPT_TYPE.EFFECT, "EffectHurt", targetNPC.GetPosition(), string.Empty, magicData);
				
				if (sourceNPC != null)
					targetNPC.SetDirectionToPos(sourceNPC.GetPosition());
			}
			
			
			bool isRun = true;
			
			
			// A hitIndex of 255 skips the per-hit magic script. When that script is created, its
			// return value decides whether the number popups below are shown.
			if (magicData != null && magicData.uEffect != 0 && param.hitIndex != 255)
			{
				isRun = Script_Functions.CreateScript(targetNPC, SCRIPT_TYPE.HIT, sourceNPC, targetNPC, targetNPC.GetPosition(), (float)param.hitIndex, magicData);
			}
			
			if (isRun == true)
			{
				if (param.hitValue < 0 && nType == 1)
				{
					Script_Functions.CreateScript(targetNPC,SCRIPT_TYPE.EFFECT,"EffectCriticalJumper", targetNPC.GetPosition(), param.hitValue.ToString(), null);
				}
				else if (param.hitValue < 0 && nType == 0)
				{
					Script_Functions.CreateScript(targetNPC,SCRIPT_TYPE.EFFECT,"EffectDamageJumper",targetNPC.GetPosition(), param.hitValue.ToString(), null);
				}
				else if (param.hitValue == 0 && nType != 4)
				{ 
					// A miss returns here, so no HP, MP or OCP window or enemy bar is updated for
					// it.
					Script_Functions.CreateScript(targetNPC,SCRIPT_TYPE.EFFECT,"EffectDamageJumper", targetNPC.GetPosition(), "MISS!", null);
					return;
				}
				else if (param.hitValue > 0 && nType == 0)
				{
					Script_Functions.CreateScript(targetNPC,SCRIPT_TYPE.EFFECT,"EffectHealHPJumper", targetNPC.GetPosition(), param.hitValue.ToString(), null);
				}
				else if (nType == 2)
				{
					Script_Functions.CreateScript(targetNPC,SCRIPT_TYPE.EFFECT,"EffectHealMPJumper", targetNPC.GetPosition(), param.hitValue.ToString(), null);		
				}
				else if (nType == 3)
				{
					Script_Functions.CreateScript(targetNPC,SCRIPT_TYPE.EFFECT,"EffectHealOCPJumper", targetNPC.GetPosition(), param.hitValue.ToString(), null);
				}
			}
			
			// Kind 4 never reaches the window updates.
			if (nType == 4)
			{
				return;
			}
			
			
			// For the controlled character, the assignment inside each argument stores
			// currentValue into GData.PlayerParams before the window is redrawn. Kind 3 goes to
			// the OCP window without storing anything.
			if(param.defender == this.ContorolNPCID && m_StatusObject != null)
			{
				if (nType == 2)
				{
					UpdateSelfMPWnd(GData.PlayerParams.m_nMP = param.currentValue, GData.PlayerParams.m_nMaxMP);
				}
				else if(nType == 3)
				{
					UpdateSelfOCPWnd(param.currentValue);
				}
				else
				{
					UpdateSelfHPWnd(GData.PlayerParams.m_nHP = param.currentValue, GData.PlayerParams.m_nMaxHP);
				}
			}
			else if(GData.PetParams != null && GData.PetParams.id == param.defender && m_StatusObject != null)
			{
				if (nType == 2)
				{
					m_StatusObject.m_PetWnd.UpdateMPWnd( GData.PetParams.mp = param.currentValue, GData.PetParams.max_mp);
				}
				else
				{
					m_StatusObject.m_PetWnd.UpdateHPWnd(GData.PetParams.hp = param.currentValue, GData.PetParams.max_hp);
				}
				// Only kind 0 refreshes the pet's entry in the group window.
				if(nType == 0)
					m_StatusObject.m_GroupWnd.UpdatePetHP(GData.PetParams);
			}
			else if(nType != 2 && nType != 3 && GData.PetParams != null 
					&& GData.PetParams.id == param.attacker 
					&& param.hitValue < 0 
					&& param.currentValue > 0)
			{
				// An enemy HP bar is created from the EnemyInfo prefab the first time the pet or
				// the controlled character damages a target that survives the hit.
				if(targetNPC.m_AttachWnd == null)
				{
					targetNPC.m_AttachWnd = UnityEngine.Object.Instantiate(GData.dataLoadManager.Load("Data/GUI/EnemyInfo")) as GameObject;
					targetNPC.m_AttachWnd.SetActive(true);
				}
				UpdateNpcHPBar(targetNPC, param.currentValue);
			}
			else if(nType != 2 && nType != 3 &&
					param.attacker == this.ContorolNPCID 
					&& param.hitValue < 0 
					&& param.currentValue > 0)
			{
				if(targetNPC.m_AttachWnd == null)
				{
					targetNPC.m_AttachWnd = UnityEngine.Object.Instantiate(GData.dataLoadManager.Load("Data/GUI/EnemyInfo")) as GameObject;
					targetNPC.m_AttachWnd.SetActive(true);
				}
				UpdateNpcHPBar(targetNPC, param.currentValue);
			}
			else if(nType != 2 && nType != 3 && targetNPC.m_AttachWnd != null)
			{
				UpdateNpcHPBar(targetNPC, param.currentValue);
			}
		}
		
		
		public void HandleMessage_CreateTalkable(PushCreateTalkable param)
		{
			// A prefeb of 0 means the talkable is removed; any other value adds or updates it.
			if(param.prefeb == 0)
			{
				m_TalkableList.RemoveByID(param.id);
			}
			else
			{
				m_TalkableList.Push(param, SimlifyCamera);
			}
			
            // The NPC tag is the id shifted right by 20 and cast to byte, so id 0x00300005 gives
            // tag 3. The tag is used both for the lookup and for the quest-state queries.
            TalkableObject targetNPC = m_TalkableList.GetByTag((byte)(param.id >> 20));
            if (targetNPC != null)
            {
                // Two state objects are created, one for quests in progress and one for quests
                // ready to hand in. The talkable can have been removed just above, in which case
                // the lookup returns null and nothing is drawn.
                byte state = GetNPCQuestStateByNPCID((byte)(param.id >> 20), false);
                targetNPC.m_Controller.CreateStateObj(state);
				
                byte state2 = GetNPCQuestStateByNPCID((byte)(param.id >> 20), true);
                targetNPC.m_Controller.CreateStateObj(state2);
            }
		}
		
        /// <summary>
        /// Returns 0 when the stage has no quest set for this NPC or no talkable matches the
        /// byte-truncated tag. Otherwise it returns the largest collected state.
        /// </summary>
        public byte GetNPCQuestStateByNPCID(uint npcID, bool bFinish)
		{
			ArrayList states = new ArrayList();
        	HashSet<uint> questIdSet;
			
			// Quest ids come from m_Tag2QuestCatch when bFinish is false and from
			// m_Tag2QuestFinish when it is true, keyed by the full npcID.
			if(!bFinish)
				m_StageData.m_Tag2QuestCatch.TryGetValue(npcID, out questIdSet);
			else
				m_StageData.m_Tag2QuestFinish.TryGetValue(npcID, out questIdSet);
				
			TalkableObject targetNPC = m_TalkableList.GetByTag((byte)npcID);
			
			if (targetNPC == null)
                return 0;
            if (questIdSet == null)
                return 0;

            byte iCount = 0;
            
        	foreach (uint questId in questIdSet)
            {
                byte iState = QuestButton.GetQuestStateByQuestID(questId);
               
				// Only RUN states are collected for the catch list, and only SUCCESS states for
				// the finish list. The result is therefore either 0 or that single state value.
				if(bFinish == false)
				{
            		if (iState == (byte)DB_QUEST_DATA.QUEST_STATE.RUN)
                	{
                		// Each state is added as a boxed placeholder and then overwritten at
                		// iCount, so the list holds boxed bytes.
                		states.Add(0);
						states[iCount] = iState;
						iCount++;
                   }
				}
				else
				{
					if (iState == (byte)DB_QUEST_DATA.QUEST_STATE.SUCCESS)
                	{
                		states.Add(0);
						states[iCount] = iState;
						iCount++;
                   }
				}

            }
			int i;
			byte state_max = 0;
			// Each boxed byte is turned back into a byte through its string form before it is
			// compared.
			for (i=0; i<states.Count; i++)
			{
				if (byte.Parse(states[i].ToString()) > state_max)
				{
					state_max = byte.Parse(states[i].ToString());
				}
			}

            return state_max;
		}
		
		public void HandleMessage_PushTalk(PushTalk param)
		{
			if(m_TalkWndObject == null)
			{
				// The talk window is created the first time it is needed and attached to the GUI
				// camera, so it renders in UI space.
				m_TalkWndObject = uiCreator.CreateRootUI("Data/GUI/TalkWnd");
				m_TalkWndObject.name = "TalkWnd";
				m_TalkWndObject.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
			}
			
			TalkWnd talkObj = m_TalkWndObject.GetComponent<TalkWnd>();
			talkObj.m_ExitBtn.SetActive(false);
			// The exit button is hidden and the window is reset even when the message is about to
			// close it.
			talkObj.SetInit(false);
			
			// Message id 0 closes the dialogue. It destroys the window, clears the field so the
			// next push creates a new one, and shows the status UI again.
			if (param.nMsgID == 0)
			{
				GameObject.Destroy(m_TalkWndObject);
				m_TalkWndObject = null;
				
				m_StatusObject.ObjShow(true);
				return;
			}
			
			talkObj.m_pEvent = _GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)param.nMsgID);
		}
		
		public void HandleMessage_PushBuff(PushBuff param)
		{
			NPCCharacter targetNPC = NPCObjectList.FindById(param.target) as NPCCharacter;
			if (targetNPC == null)
			{
				return;
			}
			
			_MAGICDATA_ magicData = _GAMEDATA_<uint, _MAGICDATA_>.GetData(param.magic);
			
			// A time of long.MaxValue becomes float.MaxValue, and any other time is divided by
			// 1000, so 5000 gives 5.
			NPCCharacter.Buff buffData = targetNPC.AddBuffData(magicData, param.time == long.MaxValue ? float.MaxValue : param.time / 1000f);
			
			if (buffData != null)
			{
				targetNPC.CreateBuffEffect(buffData);
			}
			    
			// The player's own buff window receives every active buff. Avatars update their party
			// entry instead, and other NPCs update no buff window.
			if(targetNPC == GData.Self)
			{
				m_StatusObject.m_BuffWnd.UpdateBuffWnd(targetNPC.m_BuffDict.Values.ToArray());
			}
			else if(targetNPC.type == NPC_TYPE.AVATAR)
			{
				m_StatusObject.m_GroupWnd.UpdatePartnerBuff(targetNPC);
			}
			
			// All three quick bars are flagged to refresh on every buff push, whoever the target
			// is.
			m_StatusObject.m_QuickWnd1.SetNeedUpdate();
			m_StatusObject.m_QuickWnd2.SetNeedUpdate();
			m_StatusObject.m_QuickWnd3.SetNeedUpdate();
		}
		
		public void HandleMessage_PushCooldown(PushCooldown param)
		{
			GData.SetCooldown(param.group, param.time);
		}
		
		
		public void HandleMessage_ChangeJob(PushChangeJob param)
		{
			NPCCharacter targetNPC = NPCObjectList.FindById(param.id) as NPCCharacter;
			if (targetNPC == null)
			{
				return;
			}
			
			// The animation index is reset to STAND before the job-change effect, which receives
			// the job number as its text.
			targetNPC.m_nAnim = (int)PLAY_ANIME.STAND;
			Script_Functions.CreateScript(targetNPC, SCRIPT_TYPE.EFFECT, "EffectChangeJob", targetNPC.GetPosition(), param.job.ToString(), null);
		}
		
		public void HandleMessage_PushEmot(PushEmot param)
		{
			NPCCharacter targetNPC = NPCObjectList.FindById(param.id) as NPCCharacter;
			
            // Emote ids outside the DEFAULT to END range are ignored.
            if (targetNPC == null || param.emotID < (byte)VExpression.DEFAULT || param.emotID > (byte)VExpression.END)
            {
                return;
            }
			
			// The animation slot is CASUAL offset by the emote id, so the emote order has to match
			// the order of the PLAY_ANIME entries after CASUAL.
			targetNPC.m_nAnim = (int)PLAY_ANIME.CASUAL + param.emotID;
			// DEAD loops the CASUAL clip and not its own slot. SLEEP, COUNTER and PEEP loop their
			// own clip. All other emotes play once, restarting from time 0 and holding the last
			// frame.
			if(param.emotID == (byte)VExpression.DEAD)
			{
				Script_Functions.objSetAnimation(targetNPC, targetNPC.playAnimeList[(int)PLAY_ANIME.CASUAL], WrapMode.Loop);
			}
			else if(param.emotID == (byte)VExpression.SLEEP || param.emotID == (byte)VExpression.COUNTER
				|| param.emotID == (byte)VExpression.PEEP)
			{
				Script_Functions.objSetAnimation(targetNPC, targetNPC.playAnimeList[targetNPC.m_nAnim], WrapMode.Loop);
			}
			else
			{
				Script_Functions.objSetAnimation(targetNPC, targetNPC.playAnimeList[targetNPC.m_nAnim], WrapMode.ClampForever);
				Script_Functions.objSetAnimationNormalizedTime(targetNPC, targetNPC.playAnimeList[targetNPC.m_nAnim], 0f);
			}

			// A parameter of 8 or more stops here, so no chat bubble is shown for it.
			int i = param.nParam;
			if(i / 8 > 0)   return;
			
			// Each character loads its emote chat bubble once and reuses it afterwards.
			if(targetNPC.m_EmotChat == null)
				targetNPC.m_EmotChat = GData.dataLoadManager.LoadObjectWithCopy("EmotChat", "Data/GUI/ChatAnother/");
			
			targetNPC.m_EmotChat.GetComponent<EmotChat>().follow = targetNPC;
			// The bubble text is taken from the string table, using the id found at index nParam
			// in the bubble's m_uEmotString array.
			targetNPC.m_EmotChat.GetComponent<EmotChat>().SpeakContext.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(targetNPC.m_EmotChat.GetComponent<EmotChat>().m_uEmotString[i]).pString;
            targetNPC.m_EmotChat.GetComponent<EmotChat>().Reset();
			
			return;
		}
		
		public void HandleMessage_PushPlayPhoto(PushPlayPhoto param)
		{
			NPCCharacter targetNPC = NPCObjectList.FindById(param.id) as NPCCharacter;
			if (targetNPC == null)
			{
				return;
			}
			
			int[] _nParam = new int[10];
			
			_EVENTDATA_ _Data = _GAMEDATA_<uint, _EVENTDATA_>.GetData(param.uEventId);
			
			if (_Data == null)
			{
				return;
			}
			
			// Only the first ten event parameters are copied for the film window.
			for (int i=0; i<10; i++)
			{
				_nParam[i] = _Data.nParam[i];
			}

			// If a talk window is open, a TalkEvent of type 0 is posted to the server before the
			// film starts.
			if(m_TalkWndObject != null)
			{
				TalkEvent op = new TalkEvent();
				op.type = 0;
				
				NetworkTask.PostPacket(op);
			}
			
			GameObject _Wnd = GData.dataLoadManager.LoadObjectWithCopy("FilmWnd", "Data/GUI/FilmWnd/");
			_Wnd.GetComponent<FilmWnd>().m_EventData = _Data;
			_Wnd.GetComponent<FilmWnd>().Play(_nParam);
		}
		
		public void HandleMessage_PushUISwitch(PushUISwitch param)
		{
			NPCCharacter targetNPC = NPCObjectList.FindById(param.id) as NPCCharacter;
			if (targetNPC == null)
			{
				return;
			}
			
			byte mainUIState = 0;

			// Each set flag ORs its MainUI bit into one mask. The same mask is then passed to the
			// main status UI and to the instant message window.
			if(param.OpenStatusMenu == true)
				mainUIState |= (byte)MainStatus.MainUI.Status;
			
			if(param.OpenMapWnd == true)
				mainUIState |= (byte)MainStatus.MainUI.Map;

			if(param.OpenQuestWnd == true)
				mainUIState |= (byte)MainStatus.MainUI.Map;
			
			if(param.OpenQuestRecommendWnd == true)
				mainUIState |= (byte)MainStatus.MainUI.Recommend;
			
			if(param.OpenChangeChannel == true)
				mainUIState |= (byte)MainStatus.MainUI.Map;
			
			if(param.OpenAttribQuickBtn == true)
				mainUIState |= (byte)MainStatus.MainUI.Map;
			
			if(param.OpenSkillQuickBtn == true)
				mainUIState |= (byte)MainStatus.MainUI.Map;
			
			m_StatusObject.SwitchUI(mainUIState);
			m_StatusObject.m_InstantMsgWnd.SwitchUI(mainUIState);
		}
		
		public void HandleMessage_PushQuest(PushQuest param)
		{
			DB_QUEST_DATA _QData = null;
			// A quest that is already known has its stored data replaced. A new quest shows a
			// system message, is added to the table and refreshes the progress window.
			if (QuestWnd.g_DbQuestData.TryGetValue(param.QuestData.uQuestID, out _QData))
			{
				QuestWnd.g_DbQuestData[param.QuestData.uQuestID] = param.QuestData;
			}
			else
			{
				///任务"XXXX"接受成功
				string msg = _GAMEDATA_<uint, _STRINGDATA_>.GetData(859).pString + _GAMEDATA_<uint, _STRINGDATA_>.GetData(872).pString
				+ _GAMEDATA_<uint, _QUESTDATA_>.GetData(param.QuestData.uQuestID).pName 
				+ _GAMEDATA_<uint, _STRINGDATA_>.GetData(873).pString+ _GAMEDATA_<uint, _STRINGDATA_>.GetData(876).pString 
				+_GAMEDATA_<uint, _STRINGDATA_>.GetData(861).pString;
		        				
				Script_Functions.CreateScript(
					GData.Self, 
					SCRIPT_TYPE.EFFECT, 
					"SystemMessageEffect", 
					GData.Self.GetPosition(), 
					msg, 
					null);
					
				QuestWnd.g_DbQuestData.Add(param.QuestData.uQuestID, param.QuestData);
				if (m_StatusObject.m_QuestProgress.gameObject.activeInHierarchy)
					m_StatusObject.m_QuestProgress.UpdateQuestProgressWnd((uint)(GData.PlayerParams.ulMapID % (1<<16)));
			}
			
			m_StatusObject.m_QuestWnd.Refresh(param.QuestData.uQuestID);
			m_StatusObject.m_QuestRecommendWnd.Refresh(param.QuestData.uQuestID);
			m_StatusObject.m_QuestProgress.Refresh(param.QuestData.uQuestID);
			
			// A positive finish time triggers the completion path. This path refreshes follow-up
			// quests, may report a tutorial target, shows the second system message and plays the
			// finish animation.
			if (param.QuestData.lFinishTime > 0)//根据任务时间判断任务进行程度 
			{
				HashSet<uint> _QuestIDSet = null;
				// m_PreQuestList maps this quest to other quest ids, and each of those is redrawn
				// in the quest window.
				if(_QUESTDATA_.m_PreQuestList.TryGetValue(param.QuestData.uQuestID, out _QuestIDSet))
				{
					foreach(uint qid in _QuestIDSet)
					{
						m_StatusObject.m_QuestWnd.Refresh(qid);	
					}
				}

		        if (GData.gameMainObject.UseStatisticas == STATISTICSPLUGIN.APPDIRVER || GData.gameMainObject.UseStatisticas == STATISTICSPLUGIN.NONE)
		        {
					// Quests 13 and 18 report the TutorialUser target, but only when the
					// statistics plugin setting is APPDIRVER or NONE.
					if (param.QuestData.uQuestID == 13 || param.QuestData.uQuestID == 18)
					{
						OblefenAppDriver.targetComplete("TutorialUser");
					}
		        }
				string msg = _GAMEDATA_<uint,_STRINGDATA_>.GetData(859).pString 
				+ _GAMEDATA_<uint,_STRINGDATA_>.GetData(872).pString
				+ _GAMEDATA_<uint,_QUESTDATA_>.GetData(param.QuestData.uQuestID).pName 
				+ _GAMEDATA_<uint,_STRINGDATA_>.GetData(873).pString
				+ _GAMEDATA_<uint,_STRINGDATA_>.GetData(860).pString
				+ _GAMEDATA_<uint,_STRINGDATA_>.GetData(861).pString;
		        				
				Script_Functions.CreateScript(
					GData.Self, 
					SCRIPT_TYPE.EFFECT, 
					"SystemMessageEffect2", 
					GData.Self.GetPosition(), 
					msg, 
					null);
				// The finish animation runs as a coroutine on the main game object because the
				// player's view may not exist yet.
				GData.gameMainObject.StartCoroutine(PlayQuestFinishedEffect());
			}
			
			///通知Talk NPC标志
			_QUESTDATA_ _QuestData = _GAMEDATA_<uint, _QUESTDATA_>.GetData(param.QuestData.uQuestID);
			if (_QuestData == null)
				return;
			
			// The quest's source and destination NPC ids are cast to byte to find their talkables
			// by tag.
			TalkableObject SrcTalkObj = m_TalkableList.GetByTag((byte)_QuestData.uSrcNpc);
			TalkableObject DestTalkObj = m_TalkableList.GetByTag((byte)_QuestData.uDestNpc);
			
			if (SrcTalkObj != null)
			{
				SrcTalkObj.m_Controller.DestoryQuestStateIcon();
				byte state = GetNPCQuestStateByNPCID((byte)(SrcTalkObj.m_uID >> 20), false);
				SrcTalkObj.m_Controller.CreateStateObj(state);
			}
			if (DestTalkObj != null)
			{
				// If both NPCs are the same, the icon just created for the source is kept, and the
				// finish-state icon is added on top of it.
				if (_QuestData.uSrcNpc != _QuestData.uDestNpc)
				{
					DestTalkObj.m_Controller.DestoryQuestStateIcon();
				}
				byte state = GetNPCQuestStateByNPCID((byte)(DestTalkObj.m_uID >> 20), true);
				DestTalkObj.m_Controller.CreateStateObj(state);
			}
		}
		
		IEnumerator PlayQuestFinishedEffect()
		 {
			// Waits one frame at a time until the player's view object exists, and only then
			// starts the animation calls.
			while (GData.Self.NPCObjectView == null)
			{
				yield return new WaitForEndOfFrame();
			}
			
			// The DMG clip plays ping-pong at speed 15 with the weapon hidden, alongside
			// EventEffect8.
			Script_Functions.objSetAnimation(GData.Self, GData.Self.playAnimeList[(int)(PLAY_ANIME.DMG)], WrapMode.PingPong);
			Script_Functions.objSetAnimaSpeed(GData.Self.NPCObjectView.gameObject, 15);
			Script_Functions.objSetWeaponDisplay(GData.Self, false);
			Script_Functions.CreateScript(GData.Self, SCRIPT_TYPE.EFFECT, "EventEffect8", GData.Self.GetPosition(), string.Empty, null);
			
			yield break;
		}
		
		public void HandleMessage_PushPushQuestListEx(PushQuestListEx param)
		{
			// The extended quest list is created only while a talk window is open and has no list
			// yet. Because it is parented to the talk window, destroying that window destroys the
			// list too.
			if(m_TalkWndObject != null && m_TalkWndObject.GetComponent<TalkWnd>().m_QuestListExWnd == null)
			{
				GameObject questListObj = uiCreator.CreateRootUI("Data/GUI/QuestWnd/QuestListEx");
            	questListObj.name = "QuestListEx";
				questListObj.transform.parent = m_TalkWndObject.transform;
				
				m_TalkWndObject.GetComponent<TalkWnd>().m_QuestListExWnd = questListObj;
				
				QuestListEx questWnd = questListObj.GetComponent<QuestListEx>();
				questWnd.m_QuestWnd = m_StatusObject.m_QuestWnd;
				questWnd.Init(param.uStageID, param.cTagID);
			}
		}
		
		public int CheckQuestIsFinish(_QUESTDATA_ pQData)
		{
			// The single-argument overload forwards to the two-argument overload with false.
			return CheckQuestIsFinish(pQData, false);
		}
	}
}
