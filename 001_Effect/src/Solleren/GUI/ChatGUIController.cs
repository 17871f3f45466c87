/*
 * Builds the chat overlay from a Resources prefab under the GUI camera and moves text between the
 * touch keyboard, the server and a scroll list. Initialize creates the ChatObject that holds
 * posts. Create instantiates the UI and binds the text field and list, so it must run before
 * ChatUpdate or SetUpMainMenu. ChatUpdate is polled each frame: it sends finished keyboard input
 * and turns newly counted posts into list rows, keeping at most 100. Delete destroys the UI root
 * and drops the references.
 */
using UnityEngine;
using System;
using Solleren.Data;

namespace Solleren.GUI
{
	public class ChatGUIController
	{
		/// <summary>
		/// These Find paths resolve only after Create has renamed the clone to ChatGUI and parented
		/// it under the GUI camera.
		/// </summary>
		public const string GUIPath_Top = "GUI/GUICamera/ChatGUI/LeftButtomAnchor/";
		public const string GuiRootName = "EZGUI/03/ChatGUI";
		public const string GuiTagName = "ChatGUI";
		public const string GuiTagChat = "Chat";
		
		private GameObject MainObject;
		private bool active = false;
		public UITextField uiTextField;
		public UIScrollList uiScrollList;
		public bool isViewCreate;
		private TouchScreenKeyboard keyboard;

		public UIPanelManager UIPanelManager { get; set; }
		public Solleren.Data.ChatObject ChatObject{get;set;}
		
		public void Initialize()
		{
			ChatObject = new Solleren.Data.ChatObject();
			ChatObject.InitChatObject();
		}
		
		public void Create( UICreator TaskUiCreator ){
			UICreator uiCreator = TaskUiCreator;
			Camera guiCamera = GData.gameMainObject.guiController.guiCamera;
			
			MainObject = uiCreator.CreateRootUI(GuiRootName);
			MainObject.name = GuiTagName;
			MainObject.transform.parent = guiCamera.transform;
			
			UIPanelManager = MainObject.GetComponent<UIPanelManager>();
			
			// Each placement in the new clone is pointed at the GUI camera and repositioned, since
			// the prefab has no scene camera.
			EZScreenPlacement[] screenPlacements = UIPanelManager.GetComponentsInChildren<EZScreenPlacement>(true);
			foreach(EZScreenPlacement placement in screenPlacements){
				placement.renderCamera = guiCamera.camera;
				placement.PositionOnScreen();
			}
			
			uiTextField = GameObject.Find(GUIPath_Top + "2-Chatbar").GetComponent<UITextField>();
			uiTextField.width = Screen.width;
			// ChatInput runs whenever the field's value changes.
			uiTextField.SetValueChangedDelegate(ChatInput);
			uiScrollList = GameObject.Find(GUIPath_Top + "4-ChatList").GetComponent<UIScrollList>();
			isViewCreate = true;
		}
		
		public void SetUpMainMenu(){
			// The scroll list's collider is turned off only while the chat root exists and is
			// active in the hierarchy.
			if( MainObject != null && MainObject.activeInHierarchy ){
				GameObject obje = uiScrollList.transform.gameObject;
				BoxCollider bc = obje.GetComponent<BoxCollider>();
				bc.enabled = false;
			}
		}
		
		public void ChatInput(IUIObject obj){
			// A keyboard is opened only for non-empty text and only when none is already visible,
			// so repeated value changes do not stack keyboards.
			if( uiTextField.Text != string.Empty && TouchScreenKeyboard.visible == false)
			{
				keyboard = TouchScreenKeyboard.Open(uiTextField.Text);
			}
		}
		
		/// <summary>
		/// Called every frame. Once the keyboard reports done, it sends (unless cancelled) and clears the text, then
		/// adds the setCount newest posts to the list.
		/// </summary>
		public void ChatUpdate(){
			//チャット用キーボードが入力後に入力完了されていたらチャットを送信して、リセットを行います。
			if( keyboard != null && keyboard.done )
			{
				if( !keyboard.wasCanceled && !string.IsNullOrEmpty( uiTextField.Text ) )
					SendMessage( uiTextField.Text );
				uiTextField.Text = string.Empty;
				keyboard = null;
			}
			
			// Keyboard handling above still runs when ChatObject is null. Only the list update is
			// skipped.
			if( this.ChatObject == null )
				return;
			
			//入力された新しい投稿を追加する。
			if( ChatObject.setCount != 0 )
			{
				// The row prefab is loaded once per batch and then reused for every new post.
				GameObject cloneObject = Resources.Load("EZGUI/Chat/LogObject") as GameObject;
				do
				{
					// Posts are read oldest first. With Count 10 and setCount 3, the code reads
					// positions 7, 8 and 9. Each row is inserted at index 0, so 9 ends up on top.
					ChatInfo info = ChatObject.chatDataList.FindGetLine(ChatObject.chatDataList.Count - ChatObject.setCount);
					string logdata = info.putname + ":" + info.main;
					uiScrollList.CreateItem( cloneObject, 0, logdata);
					ChatObject.setCount--;
				}while( ChatObject.setCount != 0 );
				
				// With 103 posts, three passes run. Each one removes the oldest stored post and
				// the list row at index Count, which is the last row, where the oldest post sits.
				if( 100 < ChatObject.chatDataList.Count ){
					int dispCount = ChatObject.chatDataList.Count - 100;
					for( int i = 0;i < dispCount;i++ ){
						ChatObject.chatDataList.RemoveAt(0);
						uiScrollList.RemoveItem( ChatObject.chatDataList.Count , true );
					}
				}
			}
		}
		
		public void EnableChat(bool flag)
		{
			if( MainObject != null )
				MainObject.SetActive(flag);
		}
		
		public void Delete()
		{
			MonoBehaviour.Destroy(MainObject);
			MainObject = null;
			UIPanelManager = null;
		}
		
		/// <summary>
		/// mess must be non-empty, because mess[0] is read; ChatUpdate checks this. A leading "/"
		/// sends a debug command with every slash removed, so "/give/1" becomes "give1". Any other
		/// text is posted as a type 1 chat message.
		/// </summary>
		public void SendMessage( string mess ){
			char fastChar = mess[0];
			if( fastChar.ToString() == "/" ){
				string debugData = mess.Replace("/",string.Empty);
				UnityEngine.Debug.Log("DebugCall:" + debugData);
				NetworkTasks.NetworkTask.PostPacket(new Solleren.Network.Protocols.GameClient.GameServer.RequestDebugCommand{
					command = debugData
				});
			}else
			NetworkTasks.NetworkTask.PostPacket(new Solleren.Network.Protocols.GameClient.GameServer.RequestChat{
				type = 1,
				message = mess
			});


		}
	}
}
