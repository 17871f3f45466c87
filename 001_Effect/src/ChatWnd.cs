/*
 * Chat input panel: text passes through FilterCommand, and whatever it doesn't consume goes to the
 * parent MainStatus's chat window via SendDialog, while whispers go through the FieldTask's status
 * object. On touch devices ChatInput opens the system keyboard prefilled with the field text, and
 * the Android send methods poll that keyboard and send once it reports done. Start hides the
 * panel, hooks ChatInput to the field and caches the FieldTask.
 */
using UnityEngine;

using Solleren.FieldTasks;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.GameData;

public class ChatWnd : MonoBehaviour {
	
	[HideInInspector]
	public byte	m_cCurrentChlType = 1; //目前對話通訊頻道
	[HideInInspector]
	public string m_pTargetTalkTo = string.Empty;

	public UITextField m_TextField;

    private FieldTask m_field;
    private MainStatus m_StatusObject;
    private TouchScreenKeyboard keyboard;

	// Use this for initialization
	void Start () 
	{
        gameObject.SetActive(false);
        
        m_TextField.SetValueChangedDelegate(ChatInput);
        m_field = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
    void ObjActive()
    {
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    public void ChatInput(IUIObject obj)
    {
        // Opens only when the field has text and no keyboard is showing, so repeated change events
        // don't reopen it.
        if (m_TextField.Text != string.Empty && TouchScreenKeyboard.visible == false)
        {
            keyboard = TouchScreenKeyboard.Open(m_TextField.Text);
        }

    }

    public void SendMessageToServer(string mess)
    {
        if (mess == null || mess.Length == 0)
            return;

        if (!FilterCommand(mess))
        {
            // The panel must sit directly under the MainStatus object; the text goes to that
            // object's chat window, not to this component.
            MainStatus mStatus = transform.parent.GetComponent<MainStatus>();
            mStatus.m_ChatWnd.SendDialog(mess);
        }
    }

    public void SendSecertMessage(string mess)
    {
        if (m_StatusObject == null)
        {
            // Fetched lazily from the FieldTask cached in Start; whisper text skips FilterCommand.
            m_StatusObject = m_field.m_StatusObject;
        }

        m_StatusObject.m_ChatWnd.SendDialog(mess);
    }

    public void SendMessageAndroid()
    {
        // Sends only after the touch keyboard reports done, unless it was cancelled. The keyboard
        // reference is then cleared, so the same input is not sent twice.
        if (keyboard != null && keyboard.done == true )
        {
            if (!keyboard.wasCanceled)
                SendMessageToServer(m_TextField.Text);
            m_TextField.Text = string.Empty;

            keyboard = null;
        }
    }

    public void SendSecertMessageAndroid()
    {
        if (keyboard != null && keyboard.done == true)
        {
            if (!keyboard.wasCanceled)
                SendSecertMessage(m_TextField.Text);
            m_TextField.Text = string.Empty;

            keyboard = null;
        }
    }

    /// <summary>
    /// True means the text is a command and is not sent as chat: '@', '~' and '#' are only
    /// swallowed, '/' runs a debug command, and any other first character returns false so the text
    /// is sent normally.
    /// </summary>
    private bool FilterCommand(string Commands)
    {
        if (Commands == null || Commands.Length == 0)
            return false;

        switch (Commands[0])
        {
            case '@':
                return true;
            case '~':
                return true;
            case '#':
                return true;
            case '/':
                {
                    // Removes every '/', so '/reload items' becomes 'reload items'.
                    string strDebugCmd = Commands.Replace("/", string.Empty);
                    Debug.Log("DebugCall:" + strDebugCmd);

                    if (strDebugCmd.StartsWith("reload "))
                    {
                        // E.g. 'reload items' splits to ['reload', 'items'] and 'items' goes to
                        // ReloadDataFromXML; only the cast branch returns early, so a reload is
                        // then also posted to the server below.
                        string[] result = strDebugCmd.Split(new[] {' '}, System.StringSplitOptions.RemoveEmptyEntries);

                        if (result.Length > 1)
                        {
                            if (GameData.Instance.ReloadDataFromXML(result[1], (byte)1))
                            {
                                Debug.Log("GmFilter_reload Success");
                            }
                        }
                    }
                    else if (strDebugCmd.StartsWith("cast "))
                    {
                        string[] magicCMD = strDebugCmd.Split(new[] {' '}, System.StringSplitOptions.RemoveEmptyEntries);

                        if (magicCMD.Length < 2)
                            return true;

                        FieldTask field = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
                        if (field == null)
                            return true;

                        // 'cast 12' looks up magic entry 12; an unknown id returns without
                        // casting.
                        _MAGICDATA_ magicData = _GAMEDATA_<uint, _MAGICDATA_>.GetData(System.Convert.ToUInt32(magicCMD[1]));

                        if (magicData == null)
                            return true;
                        
                        QuickWnd.PrepareCast(magicData, field);

                        Debug.Log("GmFilter_cast Success");

                        return true;
                    }

                    // Other slash commands go to the server unchanged.
                    Solleren.NetworkTasks.NetworkTask.PostPacket(new RequestDebugCommand
                        {
                            command = strDebugCmd,
                        });

                    return true;
                }
            default:
                return false;
        }
    }
}
