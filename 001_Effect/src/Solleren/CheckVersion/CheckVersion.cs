/*
 * Starts a server connectivity check and reacts to the network task's connection state by opening
 * warning windows. A Message_StartCheck message posts a connect request to the network task,
 * carrying the host and port read from the patch manager. Update and LateUpdate then poll that
 * task's ConnectStatus. connectwebStatus and the global GData.serverOnOk flag together decide
 * whether a new warning window is created. As a result, a DisConnected or FaileConnect state that
 * lasts across polls opens a single window until the state changes.
 */
using System;
using UnityEngine;
using Solleren.Tasks.Base;
using Oblefen.GameData;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.Structure;
/**
 * @file CheckVersion
 */

namespace Solleren.CheckVersion
{
    public class CheckVersion : Task
    {
        // Message
        public const int Message_StartCheck = 900001;
		public const int Message_ConnectToWeb = 900002;

        public status_CheckWebConnect connectwebStatus;
        /// <summary>
        /// Field initializers run when the task is constructed, so host and port are the patch
        /// manager values at that moment; later changes to them are not seen by this instance.
        /// </summary>
        private string hostname_CheckVersion = GData.PatchManager.OauthRemoteHost.ToString();
        private string port_CheckVersion = GData.PatchManager.OauthRemotePort.ToString();

        //_____________________________________________________________________________
        #region public
        //_____________________________________________________________________________
        /**
         * @brief コンストラクタ
         */
        public CheckVersion(int priority)
            : base(TaskType.CheckVersion, priority)
        {

        }

        /**
         * @brief フレーム更新
         */
        public override void Update()
        {
			// Polled from both Update and LateUpdate, so a status change is seen twice per frame;
			// the DisConnected branch guards against that through connectwebStatus.
			CheckConnectStatus();
        }
		
        /**
         * @brief フレーム遅延更新
         */
		public override void LateUpdate()
		{
			CheckConnectStatus();
		}

        /**
         * @brief タスクマネージャにこのタスクが登録された瞬間に呼ばれる
         */
        public override void OnAddTask()
        {

        }

        /**
         * @brief メッセージ処理
         */
        public override object HandleMessage(Message msg)
        {
            UInt16 PortNumber = 0;
            switch (msg.ID)
            {
                case Message_StartCheck:
                    {
						//サーバーチェック開始
						PortNumber = System.Convert.ToUInt16(port_CheckVersion);
						// Convert.ToUInt16 above throws if the port string is not a number from 0
						// to 65535. The request is only posted from here; its outcome shows up
						// later in the network task's ConnectStatus, which CheckConnectStatus
						// polls.
						GData.PostMessage(TaskType.NetworkTask, NetworkTask.MessageHandle_CheckConnect, new MessageObject_ConnectServer(hostname_CheckVersion, PortNumber, 10.0f));
					}
                    break;
            }
            // Every message returns null whether or not it was handled; Message_ConnectToWeb has
            // no case in this switch and is ignored.
            return null;
        }
        //_____________________________________________________________________________
        #endregion public
        //_____________________________________________________________________________

		private void CheckConnectStatus()
		{
			//通信確立チェック
			NetworkTask networktask = (NetworkTask)GData.GetTask(TaskType.NetworkTask);
            GameObject warningObj = null;
            CommonWnd commonWnd = null;
			// IDLE and Connecting leave all state unchanged.
			switch (networktask.ConnectStatus)
			{
			case ConnectStatus.IDLE:
				break;

			case ConnectStatus.Connected:
                // A successful connection moves connectwebStatus away from CHECKWEBCONNECT, so a
                // later disconnect can open a fresh warning window.
                connectwebStatus = status_CheckWebConnect.CHECKWEBUNCONNECT;
                break;

			case ConnectStatus.Connecting:
				break;
			
			case ConnectStatus.DisConnected:
                // Once a warning window has been shown, by this branch or by FaileConnect,
                // CHECKWEBCONNECT stops the disconnect window from stacking another one on top.
                if (connectwebStatus == status_CheckWebConnect.CHECKWEBCONNECT)
                    return;
                // The window is a copy of the CommonWnd prefab, placed under the GUI camera, and
                // its text comes from string table entry 3401.
                warningObj = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                warningObj.name = "WarningWnd";
                warningObj.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
                warningObj.GetComponent<UIButton>().Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3401).pString;
                warningObj.GetComponentInChildren<SpriteText>().SetColor(new Color(1, (float)0.59607846, 0, 1));
                connectwebStatus = status_CheckWebConnect.CHECKWEBCONNECT;
                // Clearing serverOnOk here means a following FaileConnect state takes the quiet
                // else branch instead of opening a second window.
                GData.serverOnOk = false;
                break;
			
            case ConnectStatus.FaileConnect:
                // serverOnOk acts as a one-shot: the window branch clears it, so a FaileConnect
                // state lasting several polls opens one window and then falls to the else branch.
                if (GData.serverOnOk == true)
                {

                    warningObj = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
                    warningObj.name = "WarningWnd";
                    warningObj.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
                    warningObj.GetComponent<UIButton>().Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3404).pString;
                    warningObj.GetComponentInChildren<SpriteText>().SetColor(new Color(1, (float)0.59607846, 0, 1));
                    commonWnd = warningObj.GetComponent("CommonWnd") as CommonWnd;
                    // Unlike the disconnect window, this one shows string entry 3404 and is marked
                    // with CONNECTWEB in its own check_s field.
                    commonWnd.check_s = status_CheckWebConnect.CONNECTWEB;
                    connectwebStatus = status_CheckWebConnect.CHECKWEBCONNECT;
                    GData.serverOnOk = false;
                }
                else if (GData.serverOnOk == false)
                {
                    GData.serverOnOk = false;
                    // CHECKDISCONNECT is not CHECKWEBCONNECT, so after this a DisConnected state
                    // can still open its window.
                    connectwebStatus = status_CheckWebConnect.CHECKDISCONNECT;
                }
                break;

			default:
			break;
			}
		}




    }
}
