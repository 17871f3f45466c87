/*
 * One row of the friend list: SendNameFromFL, for a row whose name text isn't empty, calls
 * ChangeSpeakToSecret on the chat window's controller with this name as target, sets m_bSecrect
 * and calls objScrollWnd on the owning list; FriendListScript.CreateNewContactNode fills in the
 * name, chat window and list.
 */
using UnityEngine;

using Solleren.FieldTasks;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;

public class FriendListContainerScript : MonoBehaviour {

	public UIButton m_playerName;

	public GameObject m_chatWnd;
	public FriendListScript m_FLWnd;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SendNameFromFL()
	{
		ChatControllerScript a_CWnd = m_chatWnd.GetComponent<ChatControllerScript>();

		if( m_playerName.Text != string.Empty)
		{
			a_CWnd.ChangeSpeakToSecret();
			a_CWnd.m_channelShortcut.spriteText.Text = m_playerName.Text;
			a_CWnd.m_bSecrect = true;

			m_FLWnd.objScrollWnd();
		}
	}
}
