/*
 * Applies server push and response messages to the client's field state: player stats, equipment,
 * trade, shop, exchange, bank, guild and invite windows, camera setup and map changes. Most
 * handlers write into the shared GData.PlayerParams or into windows reached through m_StatusObject
 * and m_TalkWndObject, and many first check that the message concerns ContorolNPCID. Shop and
 * exchange windows are created under m_TalkWndObject by the open handlers so the later purchase
 * handlers can find them with GetComponentInChildren. A map change disconnects, starts a reconnect
 * and installs Relogin as lateUpdateHandler, which sends the relogin request once the network task
 * reports Connected.
 */
using System;
using System.Collections.Generic;
using Solleren.FieldTasks;

using UnityEngine;
using Guid = System.Guid;
using Effect.Function;
using Oblefen;
using Oblefen.Defines;
using Oblefen.GameData;

using Solleren.Characters;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.Structure;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using Solleren.DataTsvParsers;


namespace Solleren.FieldTasks
{
    public partial class FieldTask : Solleren.Tasks.Base.Task
    {
		public void HandleMessage_UpdateRebornMap(PushUpdateRebornMap param)
		{
			// The reborn map is kept as the full stage record looked up by the pushed id, not as
			// the raw id.
			GData.PlayerParams.m_RebornMap = _GAMEDATA_<uint, _STAGEDATA_>.GetData(param.reborn_map);
		}
		
		public void HandleMessage_UpdateMonsterLibrary(PushUpdateMonsterLibrary param)
		{
			// Groups at or past the end of the library array are ignored rather than growing it,
			// so an unknown group from the server leaves the library unchanged.
			if(param.group >= GData.m_MonsterLibrary.Length)
			{
				return;
			}
			GData.m_MonsterLibrary[param.group] = param.count;
		}
		
		public void HandleMessage_PushUpdateEquipment(PushUpdateEquipment param)
		{
			NPCCharacter pCharacter;
			if(param.id == ContorolNPCID)
			{
				pCharacter = (NPCCharacter)(NPCObjectList.FindById(ContorolNPCID));
			}
			else
			{
				pCharacter = (NPCCharacter)(NPCObjectList.FindById(param.id));
			}
			if(null == pCharacter)
			{
				return;
			}
			// Equipment is always stored on the character; the avatar is rebuilt only when the
			// server asks for an immediate update, but the preview room is refreshed either way.
			pCharacter.SetEquip(param.EquipmentData);
			if(param.bUpdateNow)
			{
                pCharacter.StartCreateAvatar(pCharacter.type);
			}
			
			UpdateAvatarPreviewRoom();
		}
		
		public void HandleMessage_SelfEx(PushSelfEx param)
		{
			// Without a status object the whole message is dropped, including the HP and MP parts
			// that do not use it.
			if(null == m_StatusObject)
			{
				return;
			}

			// Each bit of adjust_flag gates one field; values whose bit is clear keep what they
			// held before, so a message can update any subset of stats.
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.MAX_HP) > 0)
			{
					
				GData.PlayerParams.m_nMaxHP 			= param.max_hp;
				// Current HP is clamped to the new maximum, e.g. HP 620 with a pushed max_hp of
				// 500 becomes 500 before the HP window is redrawn.
				if( GData.PlayerParams.m_nHP 	> GData.PlayerParams.m_nMaxHP)
				{
		            GData.PlayerParams.m_nHP = GData.PlayerParams.m_nMaxHP;
				}
        		UpdateSelfHPWnd(GData.PlayerParams.m_nHP, GData.PlayerParams.m_nMaxHP);
			}
	        
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.MAX_MP) > 0)
			{
				GData.PlayerParams.m_nMaxMP				= param.max_mp;
				// Same clamp for MP, so a lowered maximum never leaves current MP above it.
				if(GData.PlayerParams.m_nMP	> GData.PlayerParams.m_nMaxMP)
				{
		            GData.PlayerParams.m_nMP = GData.PlayerParams.m_nMaxMP;
				}
				UpdateSelfMPWnd(GData.PlayerParams.m_nMP, GData.PlayerParams.m_nMaxMP);
				
			}
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.TOTAL_STR) > 0)
			{
				m_StatusObject.TotalSTR					= param.total_str.ToString();
			}
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.TOTAL_VIT) > 0)
            {
				m_StatusObject.TotalVIT					= param.total_vit.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.TOTAL_INT) > 0)
            {
				m_StatusObject.TotalINT					= param.total_int.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.TOTAL_FAI) > 0)
            {
				m_StatusObject.TotalFAI					= param.total_fai.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.TOTAL_DEX) > 0)
            {
				m_StatusObject.TotalDEX					= param.total_dex.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.TOTAL_AGI) > 0)
            {
				m_StatusObject.TotalAGI					= param.total_agi.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.ATTACK) > 0)
            {
				m_StatusObject.m_Attack					= param.attack.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.DEFEND) > 0)
            {
				m_StatusObject.m_Defend					= param.defend.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.MAGIC_ATTACK) > 0)
            {
				m_StatusObject.m_MagicAttack			= param.magic_attack.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.MAGIC_DEFEND) > 0)
            {
				m_StatusObject.m_MagicDefend			= param.magic_defend.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.HIT) > 0)
            {
				m_StatusObject.m_Hit					= param.hit.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.DODGE) > 0)
            {
				m_StatusObject.m_Dodge					= param.dodge.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.CRITICAL) > 0)
            {
				m_StatusObject.m_Critical				= param.critical.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.RESIST_1) > 0)
            {
				// RESIST_1 to RESIST_6 fill slots 0 to 5 of m_ElementResist; DAMAGE_1 to DAMAGE_6
				// below fill m_ElementDamage the same way.
				m_StatusObject.m_ElementResist[0]		= param.element_resist_1.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.RESIST_2) > 0)
            {
				m_StatusObject.m_ElementResist[1]		= param.element_resist_2.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.RESIST_3) > 0)
            {
				m_StatusObject.m_ElementResist[2]		= param.element_resist_3.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.RESIST_4) > 0)
            {
				m_StatusObject.m_ElementResist[3]		= param.element_resist_4.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.RESIST_5) > 0)
            {
				m_StatusObject.m_ElementResist[4]		= param.element_resist_5.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.RESIST_6) > 0)
            {
				m_StatusObject.m_ElementResist[5]		= param.element_resist_6.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.DAMAGE_1) > 0)
            {
				m_StatusObject.m_ElementDamage[0]		= param.element_damage_1.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.DAMAGE_2) > 0)
            {
				m_StatusObject.m_ElementDamage[1]		= param.element_damage_2.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.DAMAGE_3) > 0)
            {
				m_StatusObject.m_ElementDamage[2]		= param.element_damage_3.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.DAMAGE_4) > 0)
            {
				m_StatusObject.m_ElementDamage[3]		= param.element_damage_4.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.DAMAGE_5) > 0)
            {
				m_StatusObject.m_ElementDamage[4]		= param.element_damage_5.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.DAMAGE_6) > 0)
            {
				m_StatusObject.m_ElementDamage[5]		= param.element_damage_6.ToString();
            }
			
			if((param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.MAX_WEIGHT) > 0)
			{
				UpdateWeight(param.max_weight);
			}
			
			{
				// Unlike the other bits this one is evaluated on every message: when
				// CANT_BE_ATTACKED is absent, m_bUnuse is reset to false.
				if(0 != (param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.CANT_BE_ATTACKED))
				{
					GData.PlayerParams.m_bUnuse = true;
				}
				else
				{
					GData.PlayerParams.m_bUnuse = false;
				}
			}
			
			// The attribute window is redrawn once after all status strings above are set, so it
			// shows the combined update.
			if(null != m_StatusObject.n_AttribWnd)
			{
				m_StatusObject.n_AttribWnd. UpdateAttribWnd();
			}
			
			if( (param.adjust_flag & (uint)PushSelfEx.ADJUST_FLAG.EXPENSIVESELLRATE)>0 )
			{
				GData.PlayerParams.m_nExpensiveSellRate = param.expensivesellrate;
			}
			
		}
		
		public void HandleMessage_UpdateBasicPoints(UpdateBasicPoints param)
		{
            // Points are stored in GData even when no status object exists; the button text and
            // news window are updated only when it does.
            GData.PlayerParams.m_uBasicPoint = param.basic_point;
            GData.PlayerParams.m_cBasicPoint[0] = param.basic_point0;
            GData.PlayerParams.m_cBasicPoint[1] = param.basic_point1;
            GData.PlayerParams.m_cBasicPoint[2] = param.basic_point2;
            GData.PlayerParams.m_cBasicPoint[3] = param.basic_point3;
            GData.PlayerParams.m_cBasicPoint[4] = param.basic_point4;
            GData.PlayerParams.m_cBasicPoint[5] = param.basic_point5;
			
			if(null != m_StatusObject)
			{
				m_StatusObject.m_BtnPoint				= GData.PlayerParams.m_uBasicPoint.ToString();
				m_StatusObject.m_NewsWnd.BasicPoint(GData.PlayerParams.m_uBasicPoint);
			}
		}
		
		public void HandleMessage_PushEffect(PushEffect param)
		{
			// A non-zero bBeginnerEffect selects the beginner script, named by appending its
			// value, e.g. 2 gives "EventEffectBeginner2", with the event id passed as text; zero
			// falls back to "EventEffect" plus effect.
			if(param.bBeginnerEffect > 0)
			{
				if(null != m_TalkWndObject)
				{
					// Values of 2 or more also post a TalkEvent of type 0, but only while a talk
					// window is open.
					if(param.bBeginnerEffect >= 2)
					{
						Solleren.Network.Protocols.GameClient.GameServer.TalkEvent protocol = new Solleren.Network.Protocols.GameClient.GameServer.TalkEvent();
						protocol.type 					= 0;
						NetworkTask.PostPacket(protocol);
					}
					
				}
				
				Script_Functions.CreateScript( GData.Self, SCRIPT_TYPE.EFFECT, "EventEffectBeginner"+param.bBeginnerEffect, GData.Self.GetPosition() , param.uEventId.ToString(), null);
			}
			else
			{
				Script_Functions.CreateScript( GData.Self, SCRIPT_TYPE.EFFECT, "EventEffect"+param.effect, GData.Self.GetPosition(), string.Empty, null);
			}
		}
		
		public void HandleMessage_PRT_RequestPushTradeData(PRT_RequestPushTradeData param)
		{
			bool bMyItem = true;
			// An item counts as ours when its owner id equals the controlled NPC id; everything
			// else is shown on the target's side.
			if(param.DBItemData.uOwnerID != ContorolNPCID)
			{
				bMyItem = false;
			}
			bool bAccountItem = true;
			// bAccountItem is false exactly when the storage type is ITEM_ACCOUNTSTORAGE, and it
			// selects between filling and clearing slots below.
			if(param.DBItemData.cStorageType == (byte)DB_ITEM_DATA.STORAGETYPE.ITEM_ACCOUNTSTORAGE)
			{
				bAccountItem = false;
			}
			TradeButton[] buttons = null;
			DB_ITEM_DATA data = param.DBItemData;
			// Any change to trade contents resets both sides' confirmation flags and icons, so
			// each party has to confirm again.
			m_StatusObject.m_TradeWnd.m_bSelfConfirm = false;
			m_StatusObject.m_TradeWnd.m_SelfConfirm.SetIcon(2103);
			m_StatusObject.m_TradeWnd.m_bTargetConfirm = false;
			m_StatusObject.m_TradeWnd.m_TargetConfirm.SetIcon(2105);
			uint moneyNumByBag =  ItemWnd.GetItemTotalCount((uint)ITEM_TYPE.MONEY);
			_ITEMDATA_ data_item = _GAMEDATA_< uint , _ITEMDATA_>.GetData(param.DBItemData.uItemID);
			if(bMyItem)
			{
				if(param.DBItemData.uItemID == (uint)ITEM_TYPE.MONEY)
				{
					// Bag money shown is the total in the bag minus the amount offered, e.g. 1000
					// in the bag with 300 offered shows 700.
					m_StatusObject.m_TradeWnd.UpdatePackMoney(moneyNumByBag - param.DBItemData.uItemCount);
					m_StatusObject.m_TradeWnd.UpdateSelfTradeMoney(param.DBItemData.uItemCount);
				}
				else if(bAccountItem)
				{
					buttons = m_StatusObject.m_TradeWnd.m_SelfItems;
					// Offering a bag item subtracts its weight times count from the pack weight;
					// data stays set so the loop places it in the first empty self slot.
					m_StatusObject.m_TradeWnd.UpdatePackWeight
					(
						m_StatusObject.m_TradeWnd.m_uTotalWeight - data_item.uWeight*param.DBItemData.uItemCount,
						m_StatusObject.m_ItemWnd.m_uMaxWeight
					);
				}
				else
				{
					m_StatusObject.m_TradeWnd.AssignButtonUpdate(data);
					// For this storage type the item goes through AssignButtonUpdate and its
					// weight is added back; buttons stays null, so the method returns right after.
					m_StatusObject.m_TradeWnd.UpdatePackWeight
					(
						m_StatusObject.m_TradeWnd.m_uTotalWeight + data_item.uWeight*param.DBItemData.uItemCount,
						m_StatusObject.m_ItemWnd.m_uMaxWeight
					);
					data = null;
				}
			}
			else
			{
				if(param.DBItemData.uItemID == (uint)ITEM_TYPE.MONEY)
				{
					m_StatusObject.m_TradeWnd.UpdateTargetTradeMoney(param.DBItemData.uItemCount);
				}
				else
				{
					// For the target, an account-storage item clears data, which makes the loop
					// below empty the slot holding that unique id instead of filling one.
					if(!bAccountItem)
					{
						data = null;
					}
					buttons = m_StatusObject.m_TradeWnd.m_TargetItems;
				}
			}
			
			if(null == buttons)
			{
				return;
			}
			
			// With data set, the first slot without an item or DB record is filled; with data
			// null, the slot whose item has the same lUniqueID is cleared. Only one slot is
			// touched, and nothing happens when no slot matches.
			foreach(TradeButton b in buttons)
			{
				if(null != data)
				{
					if((null != b.m_Item) && (null != b.m_Item.GetItemDBData()))
					{
						continue;
					}
				}
				else
				{
					if((null == b.m_Item) || (null == b.m_Item.GetItemDBData()) ||
					   (b.m_Item.GetItemDBData().lUniqueID != param.DBItemData.lUniqueID))
					{
						continue;
					}
				}
				b.SelfUpdate(data);
				break;
			}
		}
		
		public void HandleMessage_PRT_ResponseTradeStart(PRT_ResponseTradeStart param)
		{
			m_StatusObject.m_TradeWnd.gameObject.SetActive(true);
			m_StatusObject.m_TradeWnd.Setup(param.name);
		}
		
		public void HandleMessage_PRT_RequestTradeConfirm(PRT_RequestTradeConfirm param)
		{
			// Confirm messages arriving while the trade window is hidden are ignored.
			if(!m_StatusObject.m_TradeWnd.gameObject.activeInHierarchy)
			{
				return;
			}
			if(param.bCancel)
			{
				m_StatusObject.m_TradeWnd.gameObject.SetActive(false);
			}
			else
			{
				// The commander's name is compared with our display name to decide whether the
				// confirm belongs to our side or the target's.
				if(param.pCommander.Equals(GData.Self.DisplayName))
				{
					m_StatusObject.m_TradeWnd.m_bSelfConfirm = param.bConfirm;
					if(param.bConfirm)
					{
						m_StatusObject.m_TradeWnd.m_SelfConfirm.SetIcon(2102);
					}
					else
					{
						m_StatusObject.m_TradeWnd.m_SelfConfirm.SetIcon(2103);
					}
				}
				else
				{
					m_StatusObject.m_TradeWnd.m_bTargetConfirm = param.bConfirm;
					if(param.bConfirm)
					{
						m_StatusObject.m_TradeWnd.m_TargetConfirm.SetIcon(2104);
					}
					else
					{
						m_StatusObject.m_TradeWnd.m_TargetConfirm.SetIcon(2105);
					}
				}
			}
		}
		
		public void HandleMessage_PushQuestEffect(PushQuestEffect param)
		{
			_QUESTDATA_ data = _GAMEDATA_<uint, _QUESTDATA_>.GetData(param.uQuestID);
			// The completion effect is shown unless the quest's flags contain NO_COMPLETE_EFFECT;
			// its text is built from string-table entries around the quest name.
			if( (data.uFlag & (uint)_QUESTDATA_.FLAG.NO_COMPLETE_EFFECT) <= 0)
			{
				Script_Functions.CreateScript( GData.Self, SCRIPT_TYPE.EFFECT, "SystemMessageEffect" , GData.Self.GetPosition(), _GAMEDATA_<uint, _STRINGDATA_>.GetData( 859 ).pString + _GAMEDATA_<uint, _STRINGDATA_>.GetData( 872 ).pString + data.pName + _GAMEDATA_<uint, _STRINGDATA_>.GetData( 873 ).pString + _GAMEDATA_<uint, _STRINGDATA_>.GetData( 871 ).pString + _GAMEDATA_<uint, _STRINGDATA_>.GetData( 861 ).pString, null);
			}
		}
		
		public void HandleMessage_SetContorol(uint id)
		{
			{
				// The new id is written to both ContorolNPCID and g_LoginID before the lookup, so
				// they change even if the character is not found.
				IntializeContorolID = 0;
				NPCCharacter npc = null;
				ContorolNPCID = id;
				g_LoginID = id;
				// An id of zero releases control: camera and ray-check targets are cleared and
				// nothing else is done.
				if (ContorolNPCID != 0)
				{
					npc = (NPCCharacter)(NPCObjectList.FindById(ContorolNPCID));
				}
				else
				{
					FieldCamera.SetSmoothLookAtTarget(null);
					CameraRayCheck.SetLookAtTarget(null);
					return;
				}
				
				if (npc == null)
				{
					return;
				}
				// IsControl is set even when loading has not finished; camera placement, collider
				// trigger and the Unity controller are only set up once IsLoadEnd returns true.
				npc.IsControl = true;
				if(npc.IsLoadEnd())//再次确认
				{
				    FieldCamera.DisableSmoothLookAt();
				    FieldCamera.JustSetCamera( npc.GetPosition() );
				    MainCamera.transform.eulerAngles = new Vector3( 40 , 0 , 0 );
				
				    npc.ColliderTrigger(true);
				    npc.UseUnityContoroller = true;
				}
			}

		}
		void HandleMessage_NpcDelete(uint id)
		{
			UnityEngine.Debug.Log("MessageObject_NpcDelete");
			NPCCharacter npc = (NPCCharacter)(NPCObjectList.FindById(id));
			if(null == npc)
			{
				return;
			}
			// The character is flagged for deletion before it is removed from the list, so code
			// still holding it can see the flag.
			npc.Deletion = true;
			NPCObjectList.Remove(npc);
		}
		
		void HandleMessage_ResponseShopOpen(ResponseShopOpen param)
		{
			// Open messages for any sender other than the controlled character are ignored.
			if(param.uSenderID != ContorolNPCID)
			{
				return;
			}

			_SHOPDATA_ data = _GAMEDATA_<uint, _SHOPDATA_>.GetData((uint)param.wShopID);
			if(null != m_TalkWndObject)
			{
				// The store window is a loaded copy parented under the talk window;
				// HandleMessage_ResponseBuyShopItem relies on this to find it with
				// GetComponentInChildren.
				GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("StoreWnd","Data/GUI/ItemWnd/");
				wnd.transform.parent = m_TalkWndObject.transform;
				wnd.GetComponent<StoreWnd>().Init(data , param.nBuyingRate , this);
				
			}
		}
		
		void HandleMessage_ResponseBuyShopItem()
		{
			if(null != m_TalkWndObject)
			{
				// Finds the store window created by HandleMessage_ResponseShopOpen under the talk
				// window and tells it the purchase finished.
				StoreWnd wnd = m_TalkWndObject.GetComponentInChildren<StoreWnd>();
				wnd.ItemBuyFinish();
			}
		}
		
		void HandleMessage_ResponseExchangeOpen(ResponseExchangeOpen ExchangeData)
		{
			if(ExchangeData.uSenderID != ContorolNPCID)
			{
				return;
			}
			
			// A group id with no exchange data cancels the open before any window is created.
			_EXCHANGEDATA_[] data = _EXCHANGEDATA_.GetGroupDatas(ExchangeData.wExchangeGroupID);
			if(null == data)
			{
				return;
			}
			
			if(null != m_TalkWndObject)
			{
				GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("ExchangeWnd","Data/GUI/ItemWnd/");
				wnd.transform.parent = m_TalkWndObject.transform;
				wnd.GetComponent<ExchangeWnd>().Init(data , ExchangeData.wExchangeGroupID , this);
			}
		}
		
		void HandleMessage_ResponseExchange()
		{
			if(null != m_TalkWndObject)
			{
				// Finds the exchange window created by HandleMessage_ResponseExchangeOpen under
				// the talk window and completes the exchange.
				ExchangeWnd wnd = m_TalkWndObject.GetComponentInChildren<ExchangeWnd>();
				wnd.ItemBuyFinish();
			}
		}
		
		void HandleMessage_ResponseBankOpen(ResponseBankOpen BankOpenData)
		{
			if(BankOpenData.uSenderID != ContorolNPCID)
			{
				return;
			}
			if(null != m_TalkWndObject)
			{
				GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("BankWnd","Data/GUI/BankWnd/");
				wnd.transform.parent 		= m_TalkWndObject.transform;
				// The bank window receives the account items, the opened storage type and its
				// current total slot count.
				wnd.GetComponent<BankWnd>().Init(BankOpenData.AccountItemDatas, BankOpenData.cOpenStorageType , this , BankOpenData.uCurrentStorageTotalSlot);
			}
		}
		
		public void HandleMessage_ResponseBeginnerStepFin(ResponseBeginnerStepFin param)
		{
			m_StatusObject.m_Beginner.Tutorial( param.cNextStep );
		}
		
		void HandleMessage_PRT_OpenCreateGuild(PRT_OpenCreateGuild protocol)
		{
			if(protocol.uLoginID != ContorolNPCID)
			{
				return;
			}

			// The talk window only has to exist here; the guild creation window itself is parented
			// under the GUI camera with type 5.
			if(null != m_TalkWndObject)
			{
				GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("CreateGuild","Data/GUI/Guild/");
				wnd.transform.parent 			= GData.gameMainObject.guiController.guiCamera.transform;
				wnd.GetComponent<CommonWnd>().m_cType 	= 5;
			}
		}
		
		void HandleMessage_PRT_ChangeMap(PRT_ChangeMap param)
		{
			// Relogin is installed before the disconnect and reconnect are sent, and g_LoginID is
			// stored first because Relogin reads it when building the request.
			lateUpdateHandler = Relogin;
			g_LoginID = param.uLoginID;
			
			Solleren.Network.Protocols.GameClient.GameServer.CMD_Disconnect pt1 = new Solleren.Network.Protocols.GameClient.GameServer.CMD_Disconnect();
			NetworkTask.PostPacket(pt1);
			
			g_pIP = param.pIP;
			g_wPort = param.wPort;
			// The reconnect is handed to the network task with the new address and a 10.0 second
			// value; g_pIP and g_wPort keep the target address.
			GData.PostMessage(Solleren.Tasks.Base.TaskType.NetworkTask, NetworkTask.MessageHandle_Reconnect, new MessageObject_ConnectServer(param.pIP, param.wPort, 10.0f));
		}
		
		/// <summary>
		/// Called through lateUpdateHandler; while the status is anything but Connected it does
		/// nothing and stays installed, so it is tried again on the next call.
		/// </summary>
		void Relogin()
		{
			Solleren.NetworkTasks.ConnectStatus status = nettask.ConnectStatus;
			switch(status)
			{
			case ConnectStatus.Connected:
				{
					Solleren.Network.Protocols.GameClient.GameServer.RequestRelogin protocol = new Solleren.Network.Protocols.GameClient.GameServer.RequestRelogin();
					protocol.login_id = FieldTask.g_LoginID;
					NetworkTask.PostPacket(protocol);
					// Clearing the handler after posting means RequestRelogin is sent once per map
					// change.
					lateUpdateHandler = null;
				}
				break;
			}
		}
		
		void HandleMessage_LoadTsvCameraEvent(string filename)
		{
			DataTsvParser DataTsv = new DataTsvParser();
			
			TextAsset TextData = DataTsv.LoadDataTsv(filename);
			
			// A missing file applies fixed defaults: angle 14, height 16, distance 30 and
			// direction -30, which is -10 scaled by the same factor of 3 used for file values.
			if(null == TextData)
			{
				FieldCamera.SetCameraDefaultViewAngle(14.0f);
				FieldCamera.SetCameraDefaultPosition( 	new Vector3(0.0f, 16.0f, 0.0f));
				FieldCamera.SetCameraDefaultDistance(30.0f);
				FieldCamera.SetCameraDefaultDirection( -10.0f*3);
			
				return;
			}
			
			int Line = 0;
			string sdata = null;
			
			// The first line is only checked for existence and then skipped; the second line holds
			// the default height, distance, direction and view angle.
			sdata = DataTsv.GetTsvLine(TextData , Line++);
			if(sdata == null)
			{
				FieldCamera.SetCameraDefaultViewAngle(14.0f);
				FieldCamera.SetCameraDefaultPosition( 	new Vector3(0.0f, 16.0f, 0.0f));
				FieldCamera.SetCameraDefaultDistance(30.0f);
				FieldCamera.SetCameraDefaultDirection( -10.0f*3);
			
				return;
			}
			sdata = DataTsv.GetTsvLine(TextData , Line++);
			
			float CameraPositionY 				= float.Parse( DataTsv.GetTsvCount(sdata , 0) );
			FieldCamera.SetCameraDefaultPosition( 	new Vector3(0.0f, CameraPositionY, 0.0f));
			float CameraPositionDistance 		= float.Parse( DataTsv.GetTsvCount(sdata , 1) );
			FieldCamera.SetCameraDefaultDistance(CameraPositionDistance);
			sbyte CameraPositionDirection 		= sbyte.Parse( DataTsv.GetTsvCount(sdata , 2) );
			// Direction values are multiplied by 3, e.g. a file value of -10 becomes -30.
			FieldCamera.SetCameraDefaultDirection( CameraPositionDirection*3);
			byte CameraViewAngle				= byte.Parse( DataTsv.GetTsvCount(sdata , 3) );
			FieldCamera.SetCameraDefaultViewAngle(CameraViewAngle);
			
			do
			{
				sdata = DataTsv.GetTsvLine(TextData , Line++);
				
				if(sdata == null)
				{
					break;
				}
			
				{
				
				// Reading stops at the first line with fewer than 3 columns; each later line
				// becomes one FieldCameraEvent pushed to CameraEvent in file order.
				if(DataTsv.GetTsvCountMax(sdata) < 3)
				{
					break;
				}
				
				float StartDistancePosition 	= float.Parse( DataTsv.GetTsvCount(sdata, 0) );
				float EndDistancePosition 		= float.Parse( DataTsv.GetTsvCount(sdata, 1) );
				float PositionChgFrame			= float.Parse( DataTsv.GetTsvCount(sdata, 2) );
				float DistanceChgFrame			= float.Parse( DataTsv.GetTsvCount(sdata, 3) );
				float UpChgFrame				= float.Parse( DataTsv.GetTsvCount(sdata, 4) );
				float DistanceChg				= float.Parse( DataTsv.GetTsvCount(sdata, 5) );
				sbyte DirectionRad				= sbyte.Parse( DataTsv.GetTsvCount(sdata, 6) );
				float DirectionChgFrame			= float.Parse( DataTsv.GetTsvCount(sdata, 7) );
				float ViewAngleChgFrame			= float.Parse( DataTsv.GetTsvCount(sdata, 8) );
				
				FieldCameraEvent pevent = new FieldCameraEvent();
				// Start and end distance go into x and z of the first vector, position and
				// distance change frames into x and z of the second, and the up change frame into
				// y of the third.
				pevent.SetAllChenge( 
					new Vector3(StartDistancePosition, 0,EndDistancePosition) ,
					new Vector3(PositionChgFrame,0, DistanceChgFrame),
					new Vector3(0.0f,UpChgFrame,0),
					DirectionRad * 3,
					DistanceChg,
					DirectionChgFrame,
					ViewAngleChgFrame);
				
				CameraEvent.PushDirect(pevent);
				}
				
			}while(sdata != null);
			
			TextData = null;
			DataTsv = null;
		}
		
		void HandleMessage_PRT_RequestTargetAction(PRT_RequestTargetAction param)
		{
			string text;
			// Request types not handled below are dropped without any response being sent.
			switch((ALL_DEFINE.REQUEST_TYPE)param.cType)
			{
				case ALL_DEFINE.REQUEST_TYPE.TEAM:
					// When the feature is disabled, a CANCEL response is posted at once and no
					// window is shown; the same pattern is used for guild, friend and trade.
					if(!SystemWnd.IsGroupFuncEnable())
					{
						CMD_ResponseTargetAction pProtocol = new CMD_ResponseTargetAction();
						pProtocol.cResponse 		= (int)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL;
						NetworkTask.PostPacket(pProtocol);
					}
					else if(null != GData.gameMainObject.guiController.guiCamera)
					{
						GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("GroupInvite","Data/GUI/RequestWnd/");
						wnd.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
						
						
						CommonWnd commonWnd = wnd.GetComponent<CommonWnd>();
						if(null != commonWnd)
						{
							// Team invites keep the request type as the window type, while guild,
							// friend and trade invites use their fromGG values.
							commonWnd.m_cType = param.cType;
							text = string.Format(_GAMEDATA_<uint , _STRINGDATA_>.GetData(897).pString ,(param.pRequestName));						
							commonWnd.m_Text.Text = text;		
							commonWnd.m_CommonTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2704).pString;		
							commonWnd.m_CommonTitleEng.Text = "Group";						
						}
					
					}
				break;
				case ALL_DEFINE.REQUEST_TYPE.MENTORING://师徒关系邀请
                        // Mentoring invites have no enable check, so the window is always created
                        // when the GUI camera exists.
                        if (null != GData.gameMainObject.guiController.guiCamera)
                        {
                            GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("GroupInvite", "Data/GUI/RequestWnd/");
                            wnd.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
                            
                            CommonWnd commonWnd = wnd.GetComponent<CommonWnd>();
                            if (null != commonWnd)
                            {
                                commonWnd.m_cType = param.cType;
                                
                                text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(900).pString, (param.pRequestName));
                                commonWnd.m_Text.Text = text;
                                commonWnd.m_CommonTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2739).pString;
                                commonWnd.m_CommonTitleEng.Text = "Master Invite";
                            }
                        }
						break;
                        case ALL_DEFINE.REQUEST_TYPE.GUILD:
					if(!SystemWnd.IsGuildFuncEnable())
					{
						CMD_ResponseTargetAction pProtocol = new CMD_ResponseTargetAction();
						pProtocol.cResponse = (int)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL;
						NetworkTask.PostPacket(pProtocol);
					}
					else if(null != GData.gameMainObject.guiController.guiCamera)
					{
						GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("GroupInvite","Data/GUI/RequestWnd/");
						wnd.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
						CommonWnd commonWnd = wnd.GetComponent<CommonWnd>();
						if(null != commonWnd)
						{
							commonWnd.m_cType = (int)ALL_DEFINE.fromGG.GUILD_INVITE;
							// The guild invite text takes both the requester's name and the team
							// name.
							text = string.Format(_GAMEDATA_<uint , _STRINGDATA_>.GetData(898).pString ,(param.pRequestName) ,(param.pTeamName));
							commonWnd.m_Text.Text = text;		
							commonWnd.m_CommonTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2005).pString;		
							commonWnd.m_CommonTitleEng.Text = "Guild Invite";
						}
					}
				break;
				case ALL_DEFINE.REQUEST_TYPE.FRIEND:
					if(!SystemWnd.IsFriendFuncEnable())
					{
						CMD_ResponseTargetAction pProtocol = new CMD_ResponseTargetAction();
						pProtocol.cResponse = (int)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL;
						NetworkTask.PostPacket(pProtocol);
					}
					else if(null != GData.gameMainObject.guiController.guiCamera)
					{
						GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("GroupInvite","Data/GUI/RequestWnd/");
						wnd.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
						CommonWnd commonWnd = wnd.GetComponent<CommonWnd>();
						_STRINGDATA_ data = _GAMEDATA_<uint , _STRINGDATA_>.GetData(930);
						if((null != data) && (null != commonWnd))
						{
							commonWnd.name = param.pRequestName;//用于双方等级信息显示
							commonWnd.m_cType = (int)ALL_DEFINE.fromGG.FRIEND_INVITE;
							text = string.Format(data.pString ,(param.pRequestName));
							commonWnd.m_Text.Text = text;
							// Friend and trade windows get a fresh CMD_ResponseTargetAction to
							// send back, and their object name is set to the requester's name.
							commonWnd.m_protocol = new CMD_ResponseTargetAction();						
							commonWnd.m_CommonTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2677).pString;		
							commonWnd.m_CommonTitleEng.Text = "Friend Invite";
						}
					}
				break;
				case ALL_DEFINE.REQUEST_TYPE.TRADE:
					if(!SystemWnd.IsTradeFuncEnable())
					{
						CMD_ResponseTargetAction pProtocol = new CMD_ResponseTargetAction();
						pProtocol.cResponse = (int)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL;
						NetworkTask.PostPacket(pProtocol);
					}
					else if(null != GData.gameMainObject.guiController.guiCamera)
					{
						GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("GroupInvite","Data/GUI/RequestWnd/");
						wnd.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
						CommonWnd commonWnd = wnd.GetComponent<CommonWnd>();
						_STRINGDATA_ data = _GAMEDATA_<uint , _STRINGDATA_>.GetData(912);
						if((null != data) && (null != commonWnd))
						{
							commonWnd.name = param.pRequestName;//用于双方等级信息显示
							commonWnd.m_cType = (int)ALL_DEFINE.fromGG.TRADE_INVITE;
							text = string.Format(data.pString ,(param.pRequestName));
							commonWnd.m_Text.Text = text;
							commonWnd.m_protocol = new CMD_ResponseTargetAction();						
							commonWnd.m_CommonTitle.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2515).pString;//交易		
							commonWnd.m_CommonTitleEng.Text = "Trade Invite";
						}
					}
				break;
			}
		}
	}
}
