/*
 * Handles touch input on the field and steps the field task through its load, play and teardown
 * phases. A single touch picks an attack target, a talk target or another player on its first
 * contact; otherwise it sends throttled move requests to the first walkable surface under the
 * finger. Two touches zoom the orthographic camera. On entry, LateUpdate calls the delegate in
 * lateUpdateHandler, which steps preEnter → FieldChengeOutEffectComplete → NowLoadingBackGround →
 * PreNowLoadingNPCObject → NowLoadingNPCObject → FixedLoading → OnForceGravity → FieldFadeInIDLE,
 * and the fade callback then installs UpdateFieldTask. The remaining methods copy server data into
 * the status, item and quest windows.
 */
using UnityEngine;
using System;
using Solleren.GUI;
using VirtualPadInput = Solleren.GUI.VirtualPadInput;
using Solleren.Characters;
using Solleren.BackgroundTasks;
using Solleren.Tasks.Base;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Oblefen.GameData;



namespace Solleren.FieldTasks
{
	public partial class FieldTask : Task
	{
		/// <summary>
		/// Each branch of the first-contact phase returns as soon as one pick succeeds. The order
		/// is an attackable NPC, then a talkable object, then an NPC for the player window. Without
		/// a pick, the touch drives movement: a drag sends at most one move per second of
		/// gameMainTotalTime, and a tap with no drag move in between sends one on release.
		/// </summary>
		private void VirtualPadMoveVector(VirtualPadInput.VirtualPadInputData touch){
			// A zero screen position is treated as no input.
			if(touch.position == Vector2.zero){
				return;
			}
			
			if(FieldCamera == null || FieldCamera.camera == null){
				return;
			}
		
			NPCCharacter npc = GetContorolNPC();
			if(npc == null){
				return;
			}
			
			
			Ray ray = FieldCamera.camera.ScreenPointToRay(touch.position);
			
			// Divides 256 pixels by the screen size, so a 1024-pixel-wide view gives 0.25. The
			// inverse projection and inverse view matrices then turn this into a world-space
			// vector, which both raycast helpers receive.
			Vector3 offset = new Vector3(256.0f / FieldCamera.camera.pixelWidth,
										 256.0f / FieldCamera.camera.pixelHeight,
										 0.0f);
			offset = (FieldCamera.camera.projectionMatrix.inverse * FieldCamera.camera.worldToCameraMatrix.inverse).MultiplyVector(offset);
			
			if( touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Began){
				NPCCharacter target;
				if( (target = RaycastNpcObjects(ray,offset,npc,false,true,false)) != null) {
					// A nonzero hook makes every later phase of this touch return early, until
					// Ended clears it, so attacking never also moves the character.
					m_uHookID = target.Id;
					NetworkTask.PostPacket(new RequestNormalAttack(){target = target.Id});
					
					// The previous focus is kept so that System80021.Execute runs only when the
					// focus switches to a different NPC. Tapping the same target again just keeps
					// g_AttackTarget active.
					NPCCharacter prefocus = m_FocusNPC;
					m_FocusNPC = target;
					// Loaded once and reused. UpdateFieldTask makes it follow m_FocusNPC and hides
					// it once that NPC's object is gone.
					if(GData.g_AttackTarget == null){
						GData.g_AttackTarget = GData.dataLoadManager.LoadObjectWithCopy(80021);
					}
					GData.g_AttackTarget.SetActive(true);
					if(prefocus != m_FocusNPC){
						GData.g_AttackTarget.GetComponent<System80021>().Execute();
					}
					return;
				}
				TalkableObject talk_target;
				if( (talk_target = RaycastTalkableObjects(ray,offset)) != null){
					m_uHookID = talk_target.m_uID;
					NetworkTask.PostPacket(new RequestTalk(){target = talk_target.m_uID});
					return;
				}
				// Unlike the attack and talk picks, this one leaves m_uHookID at zero and m_bBegan
				// unset, so later Moved events of the same touch still reach the movement code
				// below.
				if( (target = RaycastNpcObjects(ray,offset,npc,true,false,true)) != null){
					m_StatusObject.CloseMenuWnd();
					m_StatusObject.ShowTargetPlayerWnd (target.Id, target.DisplayName);
					return;
				}
			}
			
			if(m_uHookID != 0){
				if( touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Ended){
					m_uHookID = 0;
				}
				return;
			}
			
			if( touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Began){
				m_bBegan = true;
				// Backdating by 0.8 opens the one-second gate 0.2 seconds after contact. A touch
				// at 10.0 stores 9.2, so Moved requests pass from 10.2. Began itself always fails
				// the gate.
				m_fLastRequestMove = GData.gameMainTotalTime - 0.8f;
			}else if( touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Ended){
				m_bEnded = true;
				// Zero opens the gate at once, so a release can send the tap move immediately.
				m_fLastRequestMove = 0.0f;
			}else if( touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Moved){
				// While auto-moving, if the route ends less than a second after the last request,
				// the stored time is pulled back so the next request opens exactly at the route's
				// end. With a last request at 10.0 and an end at 10.5, it stores 9.5.
				if( npc.IsAutoMove() && npc.GetAutoMoveEndTime() < m_fLastRequestMove + 1.0f){
					m_fLastRequestMove = npc.GetAutoMoveEndTime() - 1.0f;
				}
			}
			
			if(GData.gameMainTotalTime < m_fLastRequestMove + 1.0f){
				return;
			}
			// Only a drag restarts the one-second window; Ended keeps its zero.
			if( touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Moved){
				m_fLastRequestMove = GData.gameMainTotalTime;
			}
			// A tap needs both flags. A drag move that was actually sent clears them, so releasing
			// after it sends nothing more. A drag whose moves were all throttled still sends one
			// move on release.
			if(  (m_bBegan && m_bEnded) ||
			     touch.phase == VirtualPadInput.VirtualPadInputData.InputPhase.Moved)
			{
				RaycastHit hit;
				const float maxdis = float.PositiveInfinity;
				// Walks along the ray through field-mask hits. Any surface with normal.y at or
				// below 0.5 (steeper than 60 degrees) is skipped by restarting 0.001 units beyond
				// it. The first walkable hit gets a RequestMove with its x and z and a spawned
				// copy of the effect. With no walkable hit, nothing is sent, but the flags are
				// still cleared.
				while(Physics.Raycast(ray,out hit,maxdis,m_nFieldMask)){
					if(hit.normal.y > 0.5f){
						NetworkTask.PostPacket (new RequestMove(){ pos = new Vector2D(hit.point.x,hit.point.z) });	
						GameObject effectobj = GData.dataLoadManager.Load("Data/model/system/80001/80001");
						if(effectobj){
							GameObject ins = UnityEngine.Object.Instantiate(effectobj,hit.point,Quaternion.identity) as GameObject;
							ins.SetActive(true);
						}
						break;
					}
					ray.origin = hit.point + 0.001f * ray.direction;
				}
				m_bBegan = false;
				m_bEnded = false;
			}
		}
		
		
		
		/// <summary>
		/// Pinch zoom. The size is the base size times the start finger distance divided by the
		/// current distance, clamped to 2–3.7. For example, a base of 3 with fingers spreading from
		/// 100 to 150 pixels gives 2, which zooms in.
		/// </summary>
		private void VirtualPadMultiMoveVector(VirtualPadInput.VirtualPadInputData  begin0 ,VirtualPadInput.VirtualPadInputData  begin1,
											   VirtualPadInput.VirtualPadInputData  touch0, VirtualPadInput.VirtualPadInputData  touch1)
		{
			if(FieldCamera == null || FieldCamera.camera == null){
				return;
			}
			
			NPCCharacter npc = GetContorolNPC();
			if(npc == null){
				return;
			}
			if(npc.GetAutoMoveDelay() > 0.0f){
				npc.StopAutoMove();
			}
			// Equal begin and current data for the second finger marks the frame it landed, and
			// the base size is captured from that frame.
			if(begin1 == touch1){
				m_fOrthoSize = FieldCamera.camera.orthographicSize;
			}
			
			// With a nonzero start distance, a current distance of zero gives an infinite
			// quotient, which clamps to 3.7.
			float t_f = m_fOrthoSize * Vector2.Distance(begin0.position,begin1.position) / Vector2.Distance(touch0.position,touch1.position);
			if(t_f<2.0f)		t_f = 2.0f;
			else if(t_f>3.7f)	t_f = 3.7f;
			FieldCamera.camera.orthographicSize = t_f;
		}
		
		#region LateUpdateHandler
		
		/// <summary>
		/// Entry state of the handler chain; FieldExitFadeOutComplete also sets it after each field
		/// exit. A queued talk runs only when both its map ID and tag are nonzero, and it is
		/// cleared after one send.
		/// </summary>
		private void preEnter(){
			FieldChengeOutEffectComplete(null);//インスタントにやってしまう
			
			//話しかけ予約実行
			if(g_uTalkMapID != 0 && g_cTalkTag != 0){
				NetworkTask.PostPacket(new RequestTalkByTag(){uMapID = g_uTalkMapID,cTag = g_cTalkTag});
				g_uTalkMapID = 0;g_cTalkTag = 0;
			}
		}
		
		/// <summary>
		/// Tells the server the field is ready, then hands over to polling for the background load.
		/// </summary>
		private void FieldChengeOutEffectComplete(System.Object unusing){
			//バックグラウンドにフィールドオブジェクト接続
			SendInitializedField sif = new SendInitializedField();
			NetworkTask.PostPacket(sif);
			lateUpdateHandler = NowLoadingBackGround;
		}
		/// <summary>
		/// Polls every frame until the background task exists and reports its field loaded. The
		/// handler is advanced first, so the measuring below runs exactly once.
		/// </summary>
		private void NowLoadingBackGround(){
			BackgroundTask t_bgtask = (BackgroundTask)GData.GetTask(TaskType.BackgroundTask);
			if(t_bgtask == null){
				return;
			}
			if(!t_bgtask.IsLoadBackGround()){
				return;
			}
			lateUpdateHandler = PreNowLoadingNPCObject;
			
			
			
			//フィールドから情報とってくる
			if(FieldCamera.m_BackScene != null){
				UnityEngine.Object.Destroy(FieldCamera.m_BackScene.gameObject);
				FieldCamera.m_BackScene = null;
			}
			
			// Inactive children are included. A mesh whose name ends in "BG" becomes the back
			// scene, and the last such mesh wins. Meshes whose names contain "MASK" are ignored.
			MeshFilter[] childfilters = t_bgtask.FieldObject.GetComponentsInChildren<MeshFilter>(true);
			Vector3 maxlen = new Vector3(0.0f,0.0f,0.0f);
			foreach(MeshFilter mf in childfilters){
				if(mf.name.EndsWith("BG")){
					FieldCamera.m_BackScene = mf.gameObject;
				} else if(mf.name.IndexOf("MASK") == -1){
					// maxlen starts at zero, so it only records negative extents. Y is offset by
					// max z divided by 1.732 (about √3).
					if(mf.mesh.bounds.min.x < maxlen.x){
						maxlen.x = mf.mesh.bounds.min.x;
					}
					if(mf.mesh.bounds.min.y - mf.mesh.bounds.max.z/1.732f < maxlen.y){
						maxlen.y = mf.mesh.bounds.min.y - mf.mesh.bounds.max.z/1.732f;
					}
				}
			}
			//マスク済 原点は[x+]の[y-]から
			FieldCamera.m_fFieldWidth  = -maxlen.x * t_bgtask.FieldObject.transform.lossyScale.x;
			FieldCamera.m_fFieldHeight =  maxlen.y * t_bgtask.FieldObject.transform.lossyScale.y * 1.732f;
			
			Light t_light = t_bgtask.FieldObject.GetComponentInChildren<Light>();
			// Duplicates the field's first active light. The two lights are given separate angles
			// and intensities, and the copy is parented under the field object.
			GameObject lightobj2 = UnityEngine.Object.Instantiate(t_light.gameObject) as GameObject;
			lightobj2.SetActive(true);
			Light t_light2 = lightobj2.GetComponent<Light>();
			
			t_light.intensity = 0.5f;
			t_light.gameObject.transform.eulerAngles  = new Vector3(27,-60,0);
			t_light2.intensity = 0.4f;
			t_light2.gameObject.transform.eulerAngles = new Vector3(15,90,0);
			t_light2.gameObject.transform.parent = t_bgtask.FieldObject.transform;
			
		}
		private void PreNowLoadingNPCObject(){
			// Queues the camera TSV load, waits one frame, then moves to NPC loading.
			LoopBackMessageCommand(Message_LoadTsvFile_Camera,"99100101CAM");
			lateUpdateHandler = NowLoadingNPCObject;
		}
		/// <summary>
		/// Advances to FixedLoading only on a frame where every NPC reports IsLoadEnd; an empty
		/// list advances at once. Models here receive gameMainTotalTime, whereas UpdateFieldTask
		/// passes gameMainDeltaTime.
		/// </summary>
		private void NowLoadingNPCObject(){
			bool t_end = true;
			foreach(NPCCharacter i in NPCObjectList){
				i.ModelUpdate(GData.gameMainTotalTime);
				if(!i.IsLoadEnd()){
					t_end = false;
				}
			}
			if(t_end){//オブジェクトがすべて構成し終えました
				lateUpdateHandler = FixedLoading;
			}
		}
		private void FixedLoading(){
			foreach(NPCCharacter i in NPCObjectList){
				// Installs the camera-event routine on each NPC. The state then waits until a
				// controlled NPC exists.
				i.npcupdatemethod = DebugNPCUpDateMethod;
			}
			
			if(GetContorolNPC() != null){
				lateUpdateHandler = OnForceGravity;
			}
		}
		#endregion
		private void FieldEnterFadeInComplete(System.Object unusing){
			if(ChatGUIController != null){
				ChatGUIController.SetUpMainMenu();
			}
			// Switches to the steady per-frame update once the fade-in finishes.
			lateUpdateHandler = UpdateFieldTask;
		}
		private void FieldExitFadeOutComplete(System.Object unusing){
			UnityEngine.Debug.Log("FieldTask:FieldExitFadeOutComplete");
			// Cleanup is posted to this task, and the chain rewinds so the next field starts
			// loading from preEnter.
			GData.PostMessage(TaskType.FieldTask,Message_FieldCleanUp,null);
			lateUpdateHandler = preEnter;
		}
		
		
		
		
		
		public void Enter(){
			UnityEngine.Debug.Log("FieldTask:Enter");
		}
		
		#region LateUpdate
		public void UpdateFieldTask(){
			
			// The negated camera direction is passed so pad input is interpreted relative to the
			// view.
			VirtualPadController.Update(-FieldCamera.GetCameraDirection());
			
			foreach(NPCCharacter i in NPCObjectList){
				i.ModelUpdate(GData.gameMainDeltaTime);
			}
			
			// LateUpdate checks the connection only while nettask is non-null, and here it is
			// looked up lazily.
			if(nettask == null){nettask = (NetworkTask) GData.GetTask (TaskType.NetworkTask);}
			
			if(GData.g_AttackTarget != null && GData.g_AttackTarget.activeInHierarchy
				&& m_FocusNPC != null && m_FocusNPC.prefabobject != null && m_FocusNPC.prefabobject.activeInHierarchy){
				GData.g_AttackTarget.transform.position = m_FocusNPC.GetPosition();
			} else if(GData.g_AttackTarget != null && GData.g_AttackTarget.activeInHierarchy){
				GData.g_AttackTarget.SetActive(false);
			}
			// DestroyAllCache returns a count. Only when it destroyed something is the next sweep
			// pushed 300 seconds ahead and unused assets unloaded; otherwise the sweep retries
			// every frame.
			if(Time.time > m_fLastUnload){
				if(GData.dataLoadManager.DestroyAllCache(300.0f) > 0){
					m_fLastUnload = Time.time + 300.0f;
					Resources.UnloadUnusedAssets();
				}
			}
		}
		
		public void PreExit(){
			// Clearing the handler stops all per-frame field logic before the task is released.
			CleanUp();
			lateUpdateHandler = null;
			GData.ReleaseTask(this);
		}
		#endregion
		
		/// <summary>
		/// Requires FieldCamera, ChatGUIController and m_StatusObject to be non-null, since each is
		/// dereferenced without a check.
		/// </summary>
		public void CleanUp(){
			DestroyFieldObject();
			
			FieldCamera.DisableSmoothLookAt();
			
			GData.PostMessage(TaskType.BackgroundTask,BackgroundTask.Message_FiledDelete,null);
			// The false flag switches the background task's skydome off (its Enabled flag);
			// OnForceGravity sends true to switch it on again.
			GData.PostMessage(TaskType.BackgroundTask,BackgroundTask.Message_SkydomeLookAt,false);
			GData.PostMessage(TaskType.BackgroundTask,BackgroundTask.Message_SkydomeDelete,null);
			
			GData.gameMainObject.guiController.DismissCurrentStateGUIPanel();
			
			ChatGUIController.EnableChat(false);
			ChatGUIController.Delete();
			
			m_StaticList   .CleanUp();
			m_TalkableList .CleanUp();
			
			VirtualPadController.Reset();
			CameraEvent.CleanUp();
			
			if(m_RebornWnd != null){
				UnityEngine.Object.Destroy(m_RebornWnd.gameObject);
			}
			UnityEngine.Object.Destroy(m_TalkWndObject);
			UnityEngine.Object.Destroy(m_StatusObject.gameObject);
			CommonWnd.DestroyLockWnd();
		}
		
		/// <summary>
		/// The current state runs first and the connection state is checked afterwards. A failed
		/// connect switches to Relogin and posts a reconnect to the stored address and port. A
		/// disconnect tears everything down and restarts the game object.
		/// </summary>
		public override void LateUpdate(){
			if(lateUpdateHandler != null){
				this.lateUpdateHandler();
			}
			if(nettask != null){
				switch(nettask.ConnectStatus){
					case ConnectStatus.FaileConnect:
						lateUpdateHandler = Relogin;
						GData.PostMessage(TaskType.NetworkTask,NetworkTask.MessageHandle_Reconnect,new MessageObject_ConnectServer(g_pIP,g_wPort,10));
						break;
					case ConnectStatus.DisConnected:
						PreExit();
						GData.StopBGM(0.1f);
						GData.ReleaseAllTask();
						GData.gameMainObject.Restart();
						// When no login attempt is in progress, a CommonWnd is shown under the GUI
						// camera with string 3403.
						if(!GData.bTryLogin){
							GameObject oGuiObj = GData.dataLoadManager.LoadObjectWithCopy(
								"CommonWnd","Data/GUI/");
							oGuiObj.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
							oGuiObj.GetComponent<UIButton>().Text = Oblefen.GameData._GAMEDATA_<uint,_STRINGDATA_>.GetData(3403).pString;
							oGuiObj.GetComponentInChildren<SpriteText>().SetColor(new Color(255.0f/255.0f,152.0f/255.0f,0.0f,1));
						}
						break;
				}
			}
		}
		
		public override void OnRelease(){
			GData.dataLoadManager.DestroyAllCache(-1.0f);
			Resources.UnloadUnusedAssets();
		}

		
		
		//デバッグメソッド
		void DebugNPCUpDateMethod(NPCCharacter npc){
			// Only the controlled NPC drives the camera. The first camera event whose rect
			// contains its position wins, and DebugRender runs on each event up to and including
			// that match. If nothing matches, the camera returns to its normal values; otherwise
			// it animates to the event's values over the event's time.
			if(npc.Id == ContorolNPCID){
				FieldCameraEvent ptrev = null;
				foreach(FieldCameraEvent c_ev in CameraEvent){
					c_ev.DebugRender();//デバッグ用情報描画
					if( c_ev.IsRectIn(npc.GetPosition()) ){
						ptrev = c_ev;
						break;
					}
				}
				if( ptrev == null){
					FieldCamera.SetDistanceNormalize  ();
					FieldCamera.SetViewAngleNormalize ();
					FieldCamera.SetPositionNormalize  ();
					FieldCamera.SetDirectionNormalize ();
				} else {
					FieldCamera.SetDistanceAnimetion   ( ptrev.Distance     , ptrev.time,false );
					FieldCamera.SetViewAngleAnimetion  ( ptrev.ViewingAngle , ptrev.time,false );
					FieldCamera.SetPositionAnimetion   ( ptrev.Position     , ptrev.time,false );
					FieldCamera.SetDirectionAnimetion  ( ptrev.Direction    , ptrev.time,false );
				}
			}
		}
		#region FadeTask
		
		public void FieldFadeInIDLE(){
			// A touch cuts the fade short while the field keeps updating.
			if(VirtualPadController.IsTouch()){
				FadeTasks.LiteFade.FadeJustEnd();//おわりでーす
			}
			UpdateFieldTask();
		}
		#endregion

		public void OnForceGravity(){
			// Runs once, since it replaces itself as handler. It applies any initial control ID,
			// binds the camera and ray check to the controlled NPC, turns the skydome on through
			// SendMessage rather than PostMessage, starts the stage BGM and fades in for 0.25
			// seconds.
			if(IntializeContorolID != 0){
				HandleMessage_SetContorol(IntializeContorolID);
			}
			NPCCharacter contorol = (NPCCharacter)NPCObjectList.FindById(ContorolNPCID);
			if(contorol != null && contorol.CharacterController != null){
				FieldCamera.SetSmoothLookAtTarget(contorol.CharacterController.transform);
				CameraRayCheck.SetLookAtTarget(contorol.NPCObjectView.transform);
				FieldCamera.EnableSmoothLookAt();
			}
			GData.SendMessage(TaskType.BackgroundTask,BackgroundTask.Message_SkydomeLookAt,true);
			VirtualPadController.EnableVirtualPad(true);
			LoopBackMessageCommand(Message_PlayBGM,new MessageObject_PlayBGM((ushort)m_StageData.uMusic,1.0f));
			FadeTasks.LiteFade.FadeIn(0.25f,Color.black,FieldEnterFadeInComplete,null);
			lateUpdateHandler = FieldFadeInIDLE;
		}
		
		#region LoadEndAttachSelfStatus
		public void UpdateSelfStatusWnd(ResponseCurrentGameStatus status){
			CharacterBaseInformation baseinfo = status.characterInfo;
			
			UpdateSelfHPWnd (status.hp,status.max_hp);
			UpdateSelfMPWnd (status.mp,status.max_mp);
			UpdateSelfExpBar(status.exp);
			
			// OCP is scaled by 1000 to fill the bar, so 500 gives 0.5.
			m_StatusObject.m_SelfStatus.m_BarOCP.Value = status.ocp/1000.0f;
			
			m_StatusObject.m_SelfStatus.m_TextLV.Text = baseinfo.level.ToString();
			m_StatusObject.m_SelfStatus.m_TextOCP.Text = status.ocp.ToString();
			
			m_StatusObject.m_SelfName = baseinfo.name;
			GData.Self.DisplayName = baseinfo.name;
			
			// The high byte and low byte of ava_base[3] become the two parts, so 0x0C19 gives
			// "12/25".
			m_StatusObject.m_BirthDay = (baseinfo.ava_base[3] >> 8 ).ToString() + "/" + ((baseinfo.ava_base[3] & 0xff)).ToString();
			m_StatusObject.m_Level = baseinfo.level.ToString();
			m_StatusObject.m_BtnPoint = status.basic_point.ToString();
			GData.PlayerParams.cAlign = status.cAlign;
			// The string ID is offset by alignment, so cAlign 2 reads entry 2153.
			m_StatusObject.m_Align = _GAMEDATA_<uint,_STRINGDATA_>.GetData(2151u+status.cAlign).pString;
			m_StatusObject.m_PicIcon = 400 + baseinfo.ava_base[0];
			
			m_StatusObject.TotalSTR = status.total_str.ToString();
			m_StatusObject.TotalVIT = status.total_vit.ToString();
			m_StatusObject.TotalINT = status.total_int.ToString();
			m_StatusObject.TotalFAI = status.total_fai.ToString();
			m_StatusObject.TotalDEX = status.total_dex.ToString();
			m_StatusObject.TotalAGI = status.total_agi.ToString();
			m_StatusObject.m_Attack = status.attack.ToString();
			m_StatusObject.m_Defend = status.defend.ToString();
			m_StatusObject.m_MagicAttack = status.magic_attack.ToString();
			m_StatusObject.m_MagicDefend = status.magic_defend.ToString();
			m_StatusObject.m_Hit = status.hit.ToString();
			m_StatusObject.m_Dodge = status.dodge.ToString();
			m_StatusObject.m_Critical = status.critical.ToString();
			m_StatusObject.m_ElementDamage[0] = status.element_damage1.ToString();
			m_StatusObject.m_ElementDamage[1] = status.element_damage2.ToString();
			m_StatusObject.m_ElementDamage[2] = status.element_damage3.ToString();
			m_StatusObject.m_ElementDamage[3] = status.element_damage4.ToString();
			m_StatusObject.m_ElementDamage[4] = status.element_damage5.ToString();
			m_StatusObject.m_ElementDamage[5] = status.element_damage6.ToString();
			m_StatusObject.m_ElementResist[0] = status.element_resist1.ToString();
			m_StatusObject.m_ElementResist[1] = status.element_resist2.ToString();
			m_StatusObject.m_ElementResist[2] = status.element_resist3.ToString();
			m_StatusObject.m_ElementResist[3] = status.element_resist4.ToString();
			m_StatusObject.m_ElementResist[4] = status.element_resist5.ToString();
			m_StatusObject.m_ElementResist[5] = status.element_resist6.ToString();
			
			m_StatusObject.SwitchUI(status.ui_flag);
			m_StatusObject.m_InstantMsgWnd.SwitchUI(status.ui_flag);
			
			UpdateWeight(status.max_weight);
		}
		public void OnSelfChangeJob(_JOBDATA_ jobdata){
			JobMenu jm = m_StatusObject.GetComponentInChildren<JobMenu>();
			if(jm != null){
				jm.UpdateJobWnd (jobdata);
			}
			if(m_StatusObject.n_AttribWnd != null){
				m_StatusObject.n_AttribWnd.UpdateJobIcon (jobdata.id);
			}
			m_StatusObject.m_NewsWnd.Load();
			m_StatusObject.m_NewsWnd.JobPoint(jobdata.id);
			
			//レベルとEXPを書く
			DB_JOB_DATA jdata = GData.PlayerParams.m_Jobs[jobdata.id];
					
			GData.PlayerParams.m_qLastJobExp = jobdata.ExpData.GetExp(jdata.level);
			
			// At a positive level limit, next EXP equals last EXP, for example at level 10 of 10.
			// A limit of 0 means no cap.
			if(jdata.level >= jdata.levellimit && jdata.levellimit > 0){
				GData.PlayerParams.m_qNextJobExp = GData.PlayerParams.m_qLastJobExp;//Limit King
			}else{
				GData.PlayerParams.m_qNextJobExp = jobdata.ExpData.GetExp((byte)(jdata.level + 1));
			}
			UpdateSelfJobExpBar(jdata.exp);
			if(m_StatusObject.m_SelfStatus != null){
				m_StatusObject.m_SelfStatus.m_TextCLV.Text = jdata.level.ToString();
			}
			
			m_StatusObject.m_QuickWnd1.SetNeedUpdate();
			m_StatusObject.m_QuickWnd2.SetNeedUpdate();
			m_StatusObject.m_QuickWnd3.SetNeedUpdate();
		}
		public void AtItem(DB_ITEM_DATA[] itemData){
			
			ItemWnd t_itemwnd = m_StatusObject.m_ItemWnd;
			if(t_itemwnd == null)	return;
			t_itemwnd.ResetPackage();
			foreach(DB_ITEM_DATA t_data in itemData){
				// Resets first, so the window holds exactly the given items.
				t_itemwnd.SetItemData(2, t_data);
			}
		}
		public void SetValidSlot(int nValidSlotNum){
			ItemWnd t_itemwnd = m_StatusObject.m_ItemWnd;
			if(t_itemwnd == null)	return;
			t_itemwnd.SetTotalValidSlotNum(nValidSlotNum);
		}
		public void UpdateWeight(int nMaxWeight){
			
			//PlayerParameterへ保存しておく
			GData.PlayerParams.m_nMaxWeight = nMaxWeight;
			
			//ItemWndとモールストアへ変更通知
			ItemWnd t_itemwnd = m_StatusObject.m_ItemWnd;
			MallStore t_mallstore = m_StatusObject.m_MallStore;
			if(t_itemwnd == null)	return;
			t_itemwnd.m_uMaxWeight = (uint)nMaxWeight;	
			t_itemwnd.UpdatePackWeight();
			t_mallstore.UpdateWeight();
		}
		
		public void AtQuests(DB_QUEST_DATA[] questData){
			// Rebuilt from scratch. Quest IDs with no game data are skipped, as are quests whose
			// cCondAlign is nonzero and differs from the player's.
			QuestWnd.g_DbQuestData.Clear();	
			foreach (DB_QUEST_DATA t_data in questData)
			{
				_QUESTDATA_ tmpQuestData = _GAMEDATA_<uint, _QUESTDATA_>.GetData(t_data.uQuestID);
				if (tmpQuestData == null)
				    continue;
				
				// 陣営に属してないなら接受リストに入れない
			    if (tmpQuestData.cCondAlign != 0 && tmpQuestData.cCondAlign != GData.PlayerParams.cAlign)
					continue;
				
				
				QuestWnd.g_DbQuestData.Add(t_data.uQuestID, t_data);
				_QUESTDATA_ questData_ = _GAMEDATA_<uint, _QUESTDATA_>.GetData(t_data.uQuestID);
				if (questData_ == null)
					continue;
				// Talkables are found by the low byte of the quest's NPC fields. The NPC ID passed
				// for state lookup is m_uID shifted right by 20, so 0x00500003 gives 5.
				TalkableObject talkObj1 = m_TalkableList.GetByTag((byte)questData_.uSrcNpc);
				TalkableObject talkObj2 = m_TalkableList.GetByTag((byte)questData_.uDestNpc);
				if (talkObj1 != null)
				{
					talkObj1.m_Controller.DestoryQuestStateIcon();
					
					byte tmpState = GetNPCQuestStateByNPCID((byte)(talkObj1.m_uID>>20), false);
					talkObj1.m_Controller.CreateStateObj(tmpState);
				}
				
				if (talkObj2 != null)
				{
					// When source and destination are the same NPC, its icon is not destroyed a
					// second time, and the destination state is created after the source state.
					if (questData_.uSrcNpc != questData_.uDestNpc)
						talkObj2.m_Controller.DestoryQuestStateIcon();
					
					byte tmpState = GetNPCQuestStateByNPCID((byte)(talkObj2.m_uID>>20), true);
					talkObj2.m_Controller.CreateStateObj(tmpState);
				}
			}
		}
		#endregion
		/// <summary>
		/// Destroys each NPC's avatar, prefab and attached windows, then empties the NPC, static
		/// and talkable lists and the camera events. It also asks the background task to delete the
		/// field and skydome.
		/// </summary>
		private void DestroyFieldObject(){
			foreach(NPCCharacter i in NPCObjectList){
				if(i.AvatarRoot != null){
					i.AvatarRoot.SelfDestroy();
				}
				UnityEngine.Object.Destroy(i.prefabobject);
				if(i.m_AttachWnd != null){
					UnityEngine.Object.Destroy(i.m_AttachWnd);
				}
				if(i.m_EmotChat != null){
					UnityEngine.Object.Destroy(i.m_EmotChat);
				}
				
			}
			NPCObjectList.Clear();
			m_StaticList   .CleanUp();
			m_TalkableList .CleanUp();
			CameraEvent.Clear();
			GData.PostMessage(TaskType.BackgroundTask,BackgroundTask.Message_FiledDelete,null);
			GData.PostMessage(TaskType.BackgroundTask,BackgroundTask.Message_SkydomeDelete,null);
		}
	}
}
