/*
 * Handles the field scene for one task: the controlled character, nearby characters and talkable
 * objects, camera hooks, and touch input from the virtual pad. OnAddTask finds the scene cameras
 * and spawner and builds the status UI and virtual pad. The FocusMagic setter chooses which touch
 * handler the main pad calls: plain movement, a cast at a character, or a cast at a ground point.
 * The touch handlers pick characters with screen-space ray tests and post request packets through
 * NetworkTask. m_uHookID is shared between them so that one touch is consumed by only one action.
 */
using System.Collections.Generic;
using Solleren.Characters;
using Solleren.GUI;
using VirtualPadInput = Solleren.GUI.VirtualPadInput;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Oblefen.GameData;
using UnityEngine;
using Solleren.Tasks.Base;
using Solleren.Network.Protocols;

namespace Solleren.FieldTasks
{
	public partial class FieldTask : Solleren.Tasks.Base.Task
	{
		/// <summary>
		/// Integer command IDs that a Message carries in place of a type, grouped in numeric blocks
		/// (200xx lifecycle, 201xx avatar and NPC control, 202xx map setup, 204xx field updates,
		/// 205xx to 206xx battle and social, 210xx UI, 230xx sound, 300xx debug); keep each value
		/// distinct, since the integer alone selects the command.
		/// </summary>
		public const int Message_Release = 20001;
		public const int Message_Enter = 20002;
		public const int Mesfsage_Start = 20003;
		public const int Message_preExit = 20004;
		public const int Message_ResponseReLogin = 20005;

		public const int Message_SelfAvatarCreate = 20107;
		public const int Message_NpcDelete = 20102;
		public const int Message_SetContorol = 20103;
		public const int Message_PushUpdateEquipment = 20104;
		public const int Message_NpcAnimationStop = 20105;
		public const int Message_AllNpcAnimationStop = 20106;
		
		public const int Message_CreateFieldMap = 20200;
		public const int Message_FieldCleanUp = 20201;
		public const int Message_FieldAdmission = 20202;
		public const int Message_LoadTsvFile_Camera = 20204;
		
		public const int Message_Move = 20401;
		public const int Message_MoveAcc = 20402;
		public const int Message_PopNPC = 20403;
		public const int Message_DepopNPC = 20404;
		public const int Message_PopNPCMonster = 20405;
		public const int Message_PopPet = 20406;
		public const int Message_PopSelfPet = 20407;
		public const int Message_DepopSelfPet = 20408;
		public const int Message_UpdateOCP = 20409;
		public const int Message_CreateStatic = 20410;
		public const int Message_CastTarget = 20411;
		public const int Message_CastPos = 20412;
		public const int Message_HitTarget = 20413;
		public const int Message_CreateTalkable = 20414;
		public const int Message_PushTalk = 20415;
		public const int Message_PushBuff = 20416;
		public const int Message_PushChangeJob = 20417;
		public const int Message_PushQuest = 20418;
		public const int Message_UpdateHP = 20419;
		public const int Message_UpdateMP = 20420;
		public const int Message_PushSelfEx = 20421;
		public const int Message_UpdateBasicPoints = 20422;
		public const int Message_UpdateBasicPoint = 20423;
		public const int Message_UpdateLevel = 20424;
		public const int Message_UpdateExp = 20425;
		public const int Message_M2Cc_PushItems = 20426;
		public const int Message_UpdateItemStatus = 20427;
		public const int Message_UpdateJobPoint = 20428;
		public const int Message_UpdateJobLevel = 20429;
		public const int Message_UpdateJobExp = 20430;
		public const int Message_UpdateJob = 20431;
		public const int Message_UpdateRebornMap = 20432;
		public const int Message_PushQuestListEx = 20433;
		public const int Message_ResponseShopOpen = 20434;
		public const int Message_ResponseBuyShopItem = 20435;
		public const int Message_ResponseExchangeOpen = 20436;
		public const int Message_ResponseExchange = 20437;
		public const int Message_UpdateMagicLevel = 20438;
		public const int Message_ResponseBankOpen = 20439;
		public const int Message_UpdateLoyalty = 20440;
		public const int Message_PushCooldown = 20441;
		public const int Message_PushEffect = 20442;
		public const int Message_PRT_OpenCreateGuild = 20443;
		public const int Message_PRT_GuildInfo = 20444;
		public const int Message_PushEmot = 20445;
		public const int Message_UpdateMonsterLibrary = 20446;
		public const int Message_ResponseBeginnerStepFin = 20447;
		public const int Message_PushQuestEffect = 20448;
		public const int Message_ChargeTarget = 20449;
		public const int Message_ChargePos = 20450;
		public const int Message_UpdateJobSlot = 20451;
		public const int Message_PushPlayPhoto = 20452;
		public const int Message_PushUISwitch = 20453;
		public const int Message_PRT_ResponseTradeStart = 20454;
		public const int Message_PRT_RequestPushTradeData = 20455;
		public const int Message_PRT_RequestTradeConfirm = 20456;
		public const int Message_PRT_SollerenWelsazaBundle = 20457;
		public const int Message_UpdateAp = 20458;
		public const int Message_PushUpdatePetEx = 20459;

		public const int Message_Encount = 20500;
		public const int Message_BattleReturned = 20501;
		public const int Message_PRT_ChangeMap = 20601;
		public const int Message_PRT_RequestTargetAction = 20602;
		public const int Message_PRT_ResponseTargetAction = 20603;
		public const int Message_PARTNER_DATA = 20604;
		public const int Message_PRT_GroupCommand = 20605;
		public const int Message_PRT_MasterCommand = 20606;
		public const int Message_PRT_ServantCommand = 20607;
		public const int Message_PRT_ResponseChat = 20608;
		public const int Message_PRT_ResponseNote = 20609;
		public const int Message_PRT_FriendListData = 20610;
		public const int Message_PRT_FRIENDLISTDATAEXTEND = 20611;
		public const int Message_PRT_AskForMallStoreStatus = 20612;
		public const int Message_PRT_ResponseVirtualMoney = 20613;
		public const int Message_PRT_RequestPushExInvite = 20614;
		
		public const int Message_M2C_InviteNum = 20616;
		public const int Message_M2C_ResponseInviteGift = 20617;

		public const int Message_UIReset = 21000;
		public const int Message_MainMenu_ON = 21001;
		public const int Message_MainMenu_OFF = 21002;
		public const int Message_VirtualPAD_ON = 21010;
		public const int Message_VirtualPAD_OFF = 21011;
		
		public const int Message_PlayBGM = 23000;
		public const int Message_StopBGM = 23001;
		public const int Message_DBG_ShowToggleEditCamera = 30000;
		public const int Message_DBG_CharaRescale = 30001;
		public const int Message_UpDateNPCPosition = 30010;
		public const int Message_UpDatePlayerPosition = 30011;

		public SimplifyCamera SimlifyCamera = null;
		/// <summary>
		/// Bitmask holding only the "MapField" layer, built in OnAddTask and used by
		/// VirtualPadCastPos so ground picking ignores every other collider.
		/// </summary>
		private int m_nFieldMask;

		/// <summary>
		/// VirtualPAD Controller
		/// </summary>
		public VirtualPadController VirtualPadController;

		/// <summary>
		/// カメラ操作
		/// </summary>
		private delegateMethod lateUpdateHandler = null;

		private bool m_bBegan = false;
		private bool m_bEnded = false;

		/// <summary>
		/// フィールドステージデータ
		/// </summary>
		public _STAGEDATA_ m_StageData;

		/// <summary>
		/// Static, so it outlives this task; OnAddTask resets both to 0 each time the field task is
		/// added.
		/// </summary>
		public static uint g_uTalkMapID = 0;
		public static byte g_cTalkTag = 0;

		public static uint g_LoginID = 0;
		public static string g_pIP = string.Empty;
		public static ushort g_wPort = 0;

		public FieldTask (int priority, GameMainObject gameobject)
			: base(TaskType.FieldTask, priority)
		{
			Initializing ();
		}

		public GameObject MainCamera
		{
			get;
			set;
		}

		public FieldCamera FieldCamera
		{
			get;
			set;
		}

		public CameraRayCheck CameraRayCheck
		{
			get;
			set;
		}

		public ChatGUIController ChatGUIController
		{
			get;
			set;
		}

		public CharacterCreator CharacterCreator {
			get;
			private set;
		}

		public CharacterList NPCObjectList
		{
			get;
			private set;
		}

		/// <summary>
		/// Talkable objects read by MainCameraChenge for simplify and title updates and by
		/// RaycastTalkableObjects for touch picking.
		/// </summary>
		TalkableList m_TalkableList = new TalkableList();
		FieldCameraEventArray CameraEvent = new FieldCameraEventArray();
		StaticObjectList m_StaticList = new StaticObjectList();
		public uint IntializeContorolID;
		public uint ContorolNPCID;
		public uint FieldInstanceHandle = 0;
		private UICreator uiCreator;
		public GameObject m_TalkWndObject;
		public MainStatus m_StatusObject;
		private NetworkTask nettask;
		public RebornWnd m_RebornWnd = null;

		/// <summary>
		/// Called from the constructor, so an object tagged "UICreator" must already exist when the
		/// task is built, or the GetComponent call fails on null.
		/// </summary>
		private void Initializing()
		{
			lateUpdateHandler = null;
			uiCreator = GameObject.FindWithTag("UICreator").GetComponent<UICreator>();
		}

		/// <summary>
		/// コントロールNPCを返します
		/// </summary>
		/// <returns>The contorol NP.</returns>
		public NPCCharacter GetContorolNPC()
		{
			// Looks up ContorolNPCID in NPCObjectList; the result can be null, which
			// VirtualPadCastTarget and VirtualPadCastPos check before use.
			return (NPCCharacter)NPCObjectList.FindById(ContorolNPCID);
		}

		/// <summary>
		/// 身内NPCをカウントします
		/// </summary>
		/// <returns>The avatar num.</returns>
		public int GetAvatarNum()
		{
			// Counts entries whose type is AVATAR; an empty list gives 0, and every element is
			// cast to NPCCharacter by the foreach.
			int num = 0;

			foreach(NPCCharacter npc in NPCObjectList)
			{
				if(npc.type == NPC_TYPE.AVATAR)
					num += 1;
			}

			return num;
		}

		private void MainCameraChenge(Vector3 pos, Vector3 LoogAt)
		{
			// Builds one matrix from main-camera world space through main-camera clip space back
			// into GUI-camera world space, so a 3D point comes out at the matching spot on the GUI
			// layer; MultiplyPoint does the perspective divide.
			var m = GData.gameMainObject.guiController.guiCamera.worldToCameraMatrix.inverse
						* GData.gameMainObject.guiController.guiCamera.projectionMatrix.inverse
					    * MainCamera.camera.projectionMatrix
						* MainCamera.camera.worldToCameraMatrix;

			foreach(NPCCharacter npc in NPCObjectList)
			{
				if (npc.m_AttachWnd != null)
				{					
					var p = npc.GetPosition();
				
					// Anchors the window 0.3 units below the character's position before
					// projecting, then shifts it 10 GUI units down and pins z to 3 so it draws at
					// a fixed depth.
					p.y -= 0.3f;
			
					var re = m.MultiplyPoint(p);
					re.y -= 10;
					re.z = 3;
					if(npc.prefabobject != null)
						npc.m_AttachWnd.SetActive(npc.prefabobject.activeInHierarchy);
					npc.m_AttachWnd.transform.localPosition = re;
				}
				
				// A character in the WIN animation always keeps its full model; other avatars are
				// simplified when the squared XZ distance to GData.Self reaches the system
				// window's threshold. Non-avatar characters not in WIN keep their current setting.
				if(npc.CharacterController != null )
				{
					if(npc.m_nAnim == (int)FC_ANIMTYPE.WIN)
					{
						npc.CharacterController.Simplified = false;
					}
					else  if(npc.type == NPC_TYPE.AVATAR)
					{
						npc.CharacterController.Simplified = GetDistanceDoubleXZ(GData.Self.GetPosition(),npc.GetPosition()) >= this.m_StatusObject.m_SystemWnd.GetSimplifyDistanceDouble();
					}

					// Names are shown only for avatars other than Self that are strictly inside
					// the threshold. For example, with a threshold of 100, an avatar 6 units east
					// and 8 north (squared distance 100) is simplified and has no title.
					if(npc.type == NPC_TYPE.AVATAR && npc != GData.Self &&
					   GetDistanceDoubleXZ(GData.Self.GetPosition(),npc.GetPosition()) < this.m_StatusObject.m_SystemWnd.GetSimplifyDistanceDouble())
					{
						npc.CharacterController.m_Title = FilController.TitleType.Name;
					}
					else
					{
						npc.CharacterController.m_Title = FilController.TitleType.None;
					}
				}
			}
		
			// Talkables use ">=" for simplifying but "<=" for the name title, so one exactly at
			// the threshold is simplified yet still titled when the title setting is on.
			foreach(TalkableObject talkable in m_TalkableList)
			{
				talkable.m_Controller.Simplified = GetDistanceDoubleXZ(GData.Self.GetPosition(),talkable.GetPosition()) >= m_StatusObject.m_SystemWnd.GetSimplifyDistanceDouble();
				
				if(SystemWnd.IsTitleNameMsgEnable())
				talkable.m_Controller.m_Title = GetDistanceDoubleXZ(GData.Self.GetPosition(),talkable.GetPosition()) <= m_StatusObject.m_SystemWnd.GetSimplifyDistanceDouble() ? TalkableController.TitleType.Name : TalkableController.TitleType.None;
				else
				talkable.m_Controller.m_Title = TalkableController.TitleType.None;
			}
			
			// Applies the same WIN and distance rule to spawned prefabs through their
			// FilController; a prefab whose linked monster data has cRank 3, or that has no
			// controller or data, makes the method return at that point.
			foreach(var character in CharacterCreator.characterPrefab)
			{
				if(character != null)
				{
					var fil = character.GetComponent<FilController>();
					if(fil == null || fil.m_NPC == null || fil.m_NPC.MonsterData == null || fil.m_NPC.MonsterData.cRank == 3)
						return;
				
					if(fil.m_NPC.m_nAnim == (int)FC_ANIMTYPE.WIN)
					{
						fil.m_NPC.CharacterController.Simplified = false;
					}
					else
					{
						fil.m_NPC.CharacterController.Simplified = GetDistanceDoubleXZ(GData.Self.GetPosition(),fil.m_NPC.GetPosition()) >= this.m_StatusObject.m_SystemWnd.GetSimplifyDistanceDouble();
					}
				}
			}
		}
		
		/// <summary>
		/// Squared distance on the ground plane, with height ignored and no square root; (0,5,0)
		/// and (3,0,4) give 9 + 16 = 25, so thresholds compared against it must also be squared.
		/// </summary>
		public static float GetDistanceDoubleXZ(Vector3 a ,Vector3 b)
		{
			return (a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z);
		}
     
		
		/// <summary>
		/// Runs when the task is added and sets the state the touch handlers and camera callback
		/// rely on: the cameras, the layer mask, the character list and the virtual pad. The
		/// FocusMagic setter dereferences VirtualPadController, so it must not be set before this
		/// runs.
		/// </summary>
		public override void OnAddTask()
		{
			this.MainCamera = GameObject.FindWithTag("MainCamera");
			
			this.FieldCamera = GameObject.FindWithTag("MainCamera").GetComponent<FieldCamera>();
			this.CameraRayCheck = GameObject.FindWithTag("MainCamera").GetComponent<CameraRayCheck>();
			// From here on the FieldCamera calls MainCameraChenge, which repositions attached
			// windows and updates simplify and title state.
			FieldCamera.CameraChenge = MainCameraChenge;
			m_nFieldMask = 1 << UnityEngine.LayerMask.NameToLayer("MapField");
			
			GameObject obj = GameObject.Find("Simplify Camera");
			this.SimlifyCamera = obj.GetComponent<SimplifyCamera>();
			this.CharacterCreator = GameObject.FindWithTag ("CharacterSpawner").GetComponent<CharacterCreator> ();
			this.NPCObjectList = new CharacterList ();

			// The shared chat controller builds its view only the first time; on later field
			// entries the existing view is switched back on.
			if(GData.ChatGUIController.isViewCreate == false)
			{
				this.ChatGUIController = GData.ChatGUIController;
				this.ChatGUIController.Create(uiCreator);
			}
			else
			{
				this.ChatGUIController = GData.ChatGUIController;
				this.ChatGUIController.EnableChat(true);
			}
			
			m_StatusObject = this.uiCreator.CreateRootUI("Data/GUI/MainStatus").GetComponent<MainStatus>();
			m_StatusObject.name = "MainStatus";
			m_StatusObject.transform.parent=GData.gameMainObject.guiController.guiCamera.transform;
						
			FriendGroupWnd.Staticinitialize();
			QuestWnd.Staticinitialize();
			ItemWnd.Staticinitialize();
			
			GroupWnd.g_bLeader = false;
			g_uTalkMapID = 0;
			g_cTalkTag = 0;

			// Sent straight through HandleMessage on this task, so it takes effect before the
			// virtual pad is set up below.
			LoopBackMessageCommand(Message_MainMenu_OFF, null);

			// VirtualPadController Initialiaze
			VirtualPadController = new VirtualPadController();
			// Registers VirtualPadMoveVector as the default main-pad handler; the pad is sized to
			// the GUI camera's orthographic size and starts disabled.
			VirtualPadController.Initialize (
				GData.gameMainObject.guiController.guiCamera,
				this.VirtualPadMoveVector,
				this.VirtualPadMultiMoveVector
			);
			VirtualPadController.ResizeVirtualPad (GData.gameMainObject.guiController.guiCamera.orthographicSize);
			VirtualPadController.EnableVirtualPad (false);


		}

		/// <summary>
		/// Builds a Message tagged with this task's own TaskType and handles it at once, on the
		/// same call stack.
		/// </summary>
		private void LoopBackMessageCommand(int commad, object attachobject)
		{
			HandleMessage(new Solleren.Tasks.Base.Message(TaskType, commad, attachobject));
		}

		/// <summary>
		/// Returns the character hit nearest along the ray, or null. It skips the excluded player,
		/// characters without prefabs, hidden players, dead enemies, and entries filtered by the
		/// enemy, friend and avatar flags.
		/// </summary>
		private NPCCharacter RaycastNpcObjects(Ray ray, Vector3 boundsize, NPCCharacter player, bool excludeEnemy, bool excludeFriend, bool requireAvatar)
		{
			float distance = float.MaxValue;
			NPCCharacter hitnpcobject = null;

			// With zero depth the box is a flat screen-facing rectangle sized from the caller's
			// touch area.
			boundsize.z = 0;

			foreach (NPCCharacter npcObject in this.NPCObjectList)
			{
				if (npcObject == player) { continue; }

				if (npcObject.prefabobject == null) { continue; }

				if (npcObject.m_bHidePlayer) { continue; }

				if (excludeEnemy && npcObject.m_bEnemy) { continue; }

				if (excludeFriend && !npcObject.m_bEnemy) { continue; }

				if (npcObject.m_bEnemy && npcObject.IsDead()) { continue; }

				if (requireAvatar && npcObject.type != NPC_TYPE.AVATAR) { continue; }

				bool reject;

				// Characters whose shadow size is over 1.5 are also rejected when their sideways
				// offset from the ray's vertical plane is more than half that size; smaller
				// characters skip this test.
				if (npcObject.GetCurrentShadow() > 1.5f)
				{
					Vector3 side = Vector3.Cross(ray.direction, Vector3.up);
					reject = Mathf.Abs(Vector3.Dot(side.normalized, ray.origin - npcObject.GetPosition())) >
						npcObject.GetCurrentShadow() / 2;
				}
				else
				{
					reject = false;
				}

				if (reject) { continue; }

				float rayLength;

				// The box centre is raised by a quarter of its height. A box hit is stored with
				// 1024 added, so any skinned-mesh hit below that wins: a box hit at 5 records
				// 1029, and a mesh hit on another character at 20 replaces it.
				Bounds bounds = new Bounds(npcObject.GetPosition() + Vector3.up * boundsize.y / 4f, boundsize);

				if (bounds.IntersectRay(ray, out rayLength))
				{
					if (rayLength + 1024.0f < distance)
					{
						distance = rayLength + 1024.0f;
						hitnpcobject = npcObject;
					}
				}

				// Each skinned mesh, inactive ones included, is tested in its own local space
				// against its local bounds, and the resulting length is compared directly with the
				// stored distance.
				foreach (var mesh in npcObject.prefabobject.GetComponentsInChildren<SkinnedMeshRenderer>(true))
				{
					Ray localray = new Ray(((Renderer)mesh).worldToLocalMatrix.MultiplyPoint(ray.origin), ((Renderer)mesh).worldToLocalMatrix.MultiplyVector(ray.direction));
					Bounds localbounds = mesh.localBounds;

					if (localbounds.IntersectRay(localray, out rayLength))
					{
						if (rayLength < distance)
						{
							distance = rayLength;
							hitnpcobject = npcObject;
						}
					}
				}
			}

			return hitnpcobject;
		}

		/// <summary>
		/// Same two-stage picking as RaycastNpcObjects, a penalised flat box and then per-mesh
		/// local bounds, applied to talkables that still have a GameObject.
		/// </summary>
		private TalkableObject RaycastTalkableObjects(Ray ray, Vector3 boundsize)
		{
			float distance = float.MaxValue;
			TalkableObject hittarget = null;

			boundsize.z = 0;

			foreach (TalkableObject talkable in m_TalkableList)
			{
				if (talkable.m_GameObject == null) { continue; }

				float rayLength;

				Bounds bounds = new Bounds(talkable.GetPosition() + Vector3.up * boundsize.y / 4f, boundsize);

				if (bounds.IntersectRay(ray, out rayLength))
				{
					if (rayLength + 1024.0f < distance)
					{
						distance = rayLength + 1024.0f;
						hittarget = talkable;
					}
				}

				foreach (var mesh in talkable.m_GameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true))
				{
					Ray localray = new Ray(((Renderer)mesh).worldToLocalMatrix.MultiplyPoint(ray.origin), ((Renderer)mesh).worldToLocalMatrix.MultiplyVector(ray.direction));
					Bounds localbounds = mesh.localBounds;

					if (localbounds.IntersectRay(localray, out rayLength))
					{
						if (rayLength < distance)
						{
							distance = rayLength;
							hittarget = talkable;
						}
					}
				}
			}

			return hittarget;
		}

		/// <summary>
		/// Nonzero while a touch is already claimed: set to the picked character's Id by the target
		/// handlers, or to uint.MaxValue after a ground cast. VirtualPadCastPos ignores touches
		/// until an Ended phase resets it to 0.
		/// </summary>
		private uint m_uHookID;
		private float m_fLastRequestMove;
		private Oblefen.GameData._MAGICDATA_ m_FocusMagic = null;
		public static Solleren.Characters.NPCCharacter m_FocusNPC = null;
		private float m_fLastUnload;
		private float m_fOrthoSize = 1.0f;
		
		/// <summary>
		/// Setting the spell swaps the main pad's handler: OTHER or ONESELF_AND_OTHER targets go to
		/// VirtualPadCastTarget, GROUND goes to VirtualPadCastPos, and null or any other target
		/// type restores plain movement.
		/// </summary>
		public Oblefen.GameData._MAGICDATA_ FocusMagic
		{
			get{return this.m_FocusMagic;}
			set
			{
				m_FocusMagic = value;
				if(m_FocusMagic == null)
				{
					this.VirtualPadController.MainVirtualPad.UpdatedMoveVector = this.VirtualPadMoveVector;
				}
				else if(m_FocusMagic.cTarget == Oblefen.GameData._MAGICDATA_.Target.OTHER
		   		     || m_FocusMagic.cTarget == Oblefen.GameData._MAGICDATA_.Target.ONESELF_AND_OTHER)
				{
					this.VirtualPadController.MainVirtualPad.UpdatedMoveVector = this.VirtualPadCastTarget;
				}
				else if(m_FocusMagic.cTarget == Oblefen.GameData._MAGICDATA_.Target.GROUND)
				{
					this.VirtualPadController.MainVirtualPad.UpdatedMoveVector = this.VirtualPadCastPos;
				}
				else
				{
					this.VirtualPadController.MainVirtualPad.UpdatedMoveVector = this.VirtualPadMoveVector;
				}
			}
		}

		/// <summary>
		/// Each invite posts CMD_RequestTargetAction with its own cType (3 here, 1, 2 and 0 in the
		/// others) only when VirtualPadInviteTarget returns a nonzero Id.
		/// </summary>
		public void VirtualPadFriendInvite (VirtualPadInput.VirtualPadInputData touch)
		{
			uint uid = this.VirtualPadInviteTarget (touch);
			if (uid == 0)
			{
				return;
			}
			NetworkTask.PostPacket (new CMD_RequestTargetAction () { cType = 3, target = uid });
		}
		public void VirtualPadGroupInvite (VirtualPadInput.VirtualPadInputData touch)
		{
			uint uid = this.VirtualPadInviteTarget (touch);
			if (uid == 0)
			{
				return;
			}
			NetworkTask.PostPacket (new CMD_RequestTargetAction () { cType = 1, target = uid });
		}

		public void VirtualPadGuildInvite (VirtualPadInput.VirtualPadInputData touch)
		{
			uint uid = this.VirtualPadInviteTarget (touch);
			if (uid == 0)
			{
				return;
			}
			NetworkTask.PostPacket (new CMD_RequestTargetAction () { cType = 2, target = uid });
		}

		public void VirtualPadTradeInvite (VirtualPadInput.VirtualPadInputData touch)
		{
			uint uid = this.VirtualPadInviteTarget (touch);
			if (uid == 0)
			{
				return;
			}
			CMD_RequestTargetAction packet = new CMD_RequestTargetAction ();
			packet.cType = 0;
			packet.target = uid;
			NetworkTask.PostPacket (packet);
		}

		/// <summary>
		/// Returns the Id of an avatar touched in the Began phase, or 0. On any path that returns 0
		/// it also clears FocusMagic and closes the quick button window, while a hit returns early
		/// and keeps both.
		/// </summary>
		private uint VirtualPadInviteTarget (VirtualPadInput.VirtualPadInputData touch)
		{
			if (touch.position == Vector2.zero)
			{
				this.FocusMagic = null;
				this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
				return 0;
			}

			if (FieldCamera == null || FieldCamera.camera == null)
			{
				this.FocusMagic = null;
				this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
				return 0;
			}

			NPCCharacter contorolNPC = GetContorolNPC();
			Ray ray = FieldCamera.camera.ScreenPointToRay(touch.position);
			// Turns a 256-pixel touch area into a fraction of the viewport (0.25 wide on a
			// 1024-pixel screen) and rotates and scales it into world space with the inverse
			// camera matrices, giving the extents of the picking box.
			Vector3 boundsize = new Vector3(256.0f / FieldCamera.camera.pixelWidth, 256.0f / FieldCamera.camera.pixelHeight, 0);
			boundsize = (FieldCamera.camera.projectionMatrix.inverse * FieldCamera.camera.worldToCameraMatrix.inverse).MultiplyVector(boundsize);

			// Excluding enemies and requiring AVATAR with the controlled character skipped means
			// only other, non-enemy avatars can be picked.
			if (touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Began)
			{
				NPCCharacter hitnpcobject = null;

				// 味方対象 フレンド招待用
				if ((hitnpcobject = RaycastNpcObjects(ray, boundsize, contorolNPC, true, false, true)) != null)
				{
					m_uHookID = hitnpcobject.Id;

					return hitnpcobject.Id;
				}
			}

			this.FocusMagic = null;
			this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
			return 0;
		}


		/// <summary>
		/// Installed by FocusMagic only when the spell targets others, so m_FocusMagic is non-null
		/// here. Every exit, including a successful cast, clears the spell and the button window.
		/// </summary>
		private void VirtualPadCastTarget(VirtualPadInput.VirtualPadInputData touch)
		{
			if(touch.position == Vector2.zero)
			{
				this.FocusMagic = null;
				this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
				return;
			}
			
			if(FieldCamera == null || FieldCamera.camera == null)
			{
				this.FocusMagic = null;
				this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
				return;
			}
			
			NPCCharacter contorolNPC = GetContorolNPC();
			if(contorolNPC == null)
			{
				this.FocusMagic = null;
				this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
				return;
			}

			Ray ray = FieldCamera.camera.ScreenPointToRay (touch.position);
			Vector3 boundsize = new Vector3(256.0f / FieldCamera.camera.pixelWidth, 256.0f / FieldCamera.camera.pixelHeight, 0);
			boundsize = (FieldCamera.camera.projectionMatrix.inverse * FieldCamera.camera.worldToCameraMatrix.inverse).MultiplyVector(boundsize);

			if(touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Began)
			{
				NPCCharacter hitnpcobject = null;

				// Bit 0x02 of uFlag picks the side: clear means only non-enemies are candidates,
				// set means only enemies are.
				bool exEnemy = (this.m_FocusMagic.uFlag & 0x02 ) == 0;
				bool exFriend = !((this.m_FocusMagic.uFlag & 0x02 ) == 0);
				
				if ((hitnpcobject = RaycastNpcObjects(ray, boundsize, null, exEnemy, exFriend, false)) != null)
				{
					m_uHookID = hitnpcobject.Id;
					NetworkTask.PostPacket ( new RequestCastTarget ()
		            {                   
	                magic = this.m_FocusMagic.id,
		            target = hitnpcobject.Id,
		            } );
					// For spells with bit 0x02 set, the hit becomes the static m_FocusNPC and the
					// marker object is shown over it.
					if((m_FocusMagic.uFlag & 0x02 ) != 0)
					{
						Solleren.Characters.NPCCharacter OldNPC = m_FocusNPC;
						m_FocusNPC = hitnpcobject;
						

						// The marker is loaded once with LoadObjectWithCopy and reused; its
						// Execute runs only when the focused character changes, so re-tapping the
						// same target just keeps it active.
						if(null == GData.g_AttackTarget)
						{
							GData.g_AttackTarget = GData.dataLoadManager.LoadObjectWithCopy((uint)80021);
						}
						GData.g_AttackTarget.SetActive(true);
						if(OldNPC != m_FocusNPC) GData.g_AttackTarget.GetComponent<System80021>().Execute();
						
					}
				}

			}

			this.FocusMagic = null;
			this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
		}

		private void VirtualPadCastPos(VirtualPadInput.VirtualPadInputData touch)
		{
			if(touch.position == Vector2.zero)
			{
				this.FocusMagic = null;
				this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
				return;
			}
			
			if(FieldCamera == null || FieldCamera.camera == null)
			{
				this.FocusMagic = null;
				this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
				return;
			}
			
			NPCCharacter contorolNPC = GetContorolNPC();
			if(contorolNPC == null || contorolNPC.IsLock() == true)
			{
				this.FocusMagic = null;
				this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
				return;
			}
			
			// A touch already claimed by a target pick or an earlier ground cast is swallowed;
			// only its Ended phase clears the hook so the next touch can cast.
			if(m_uHookID != 0)
			{
				if (touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Ended)
				{
					m_uHookID = 0;
				}
				this.FocusMagic = null;
				this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
				return;
			}
			
			Ray ray = FieldCamera.camera.ScreenPointToRay (touch.position);
			Vector3 boundsize = new Vector3(256.0f / FieldCamera.camera.pixelWidth, 256.0f / FieldCamera.camera.pixelHeight, 0);
			boundsize = (FieldCamera.camera.projectionMatrix.inverse * FieldCamera.camera.worldToCameraMatrix.inverse).MultiplyVector(boundsize);

			{
				RaycastHit backhit = new RaycastHit();
				// Casts repeatedly along the same ray through the field layer. A surface whose
				// normal has y above 0.5 counts as ground, and its XZ point is sent; steeper hits
				// move the origin 0.001 past the hit and retry. If nothing is hit, no packet is
				// posted.
				while(Physics.Raycast(ray, out backhit, float.PositiveInfinity, this.m_nFieldMask) == true)
				{
					if(backhit.normal.y > 0.5f)
					{
						NetworkTask.PostPacket ( new RequestCastPos ()
			            {                   
		                magic = this.m_FocusMagic.id,
						pos = new Solleren.Network.Protocols.Structure.Vector2D(backhit.point.x,backhit.point.z)
			            } );
						break;
					}
					ray.origin = backhit.point + 0.001f*ray.direction;
				}
			}

			// Marks the touch as used whether or not a packet went out, so later phases of the
			// same touch return early until Ended.
			m_uHookID = uint.MaxValue;
			this.FocusMagic = null;
			this.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().DestoryBtnWnd();
		}
	}
}
