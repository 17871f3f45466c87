/*
 * Runs the chat window: it filters and sends outgoing messages on the current speak channel and
 * files incoming ones into one scroll list per channel. m_cSpeakChannel is shared state read by
 * SendDialog, DialogColor and CreateNewDialog. The overloads that take a channel therefore set it,
 * call through and restore the old value. m_MsgDisplayScroll is indexed by channel number, its
 * Boardcast slot doubles as the whole-chat log, and only the list for m_cViewChannel is active.
 * Broadcasts pass through m_BroadcastQueue to a single DialogBoxScript that plays them one at a
 * time.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;

public class ChatControllerScript : MonoBehaviour
{
    public enum ChatChannel
    {
        Area = 1,
        Guild = 2,
        Group = 3,
        Secret = 4,
        Boardcast = 5,
        System = 6,
        /// <summary>
        /// The player's own whisper, shown as "To name:"; LOGCMD_CHAT.CHATTYPE.PRIVATECHATSELF.
        /// </summary>
        Tell = 11
    }

    /// <summary>
    /// Cap on items per channel list; CreateNewDialog removes the surplus after each new message.
    /// </summary>
    private const int MAX_DIALOG_NUM = 200;

    //Broadcast Postion Set
    public Vector3 m_BroadcastStart = new Vector3(-Screen.width / 2 - 240, Screen.height / 4, -180);
    /// <summary>
    /// A broadcast banner slides from m_BroadcastStart to m_BroadcastWait over the flow-out time,
    /// rests there for m_BroadcastWaitTime, then slides back over the flow-in time. DialogBoxScript
    /// reads these values every frame.
    /// </summary>
    public float m_BroadcastFlowOutTime = 0.5f;
    public float m_BroadcastFlowInTime = 0.5f;
    public Vector3 m_BroadcastWait = new Vector3(0, Screen.height / 4, -180);
    public float m_BroadcastWaitTime = 3.0f;
    /// <summary>
    /// Handed to the broadcast box through BroadcastSet. The box dequeues from this same queue, so
    /// messages added while it plays are shown in turn.
    /// </summary>
    private Queue<DialogBoxScript.BroadcastData> m_BroadcastQueue = new Queue<DialogBoxScript.BroadcastData>();

    private FieldTask m_FieldTask;
    private DialogBoxScript m_BroadcastGameObject;

    public FriendListScript m_friendList;

    public UITextField m_inputStr;
    public UITextField m_boardcastStr;
    public UITextField m_secrectNameStr;

    public UIScrollList m_FListScroll;
    public UIScrollList[] m_MsgDisplayScroll;

    public UIButton m_shortcutList;

    public UIButton m_channelShortcut;

    public UIButton m_sendInputStr;
    public UIButton m_sendBoardcast;

    protected byte m_cViewChannel;
    // Area, as Awake sets it: the window starts hidden, and the mini chat speaks through it before its Awake.
    protected byte m_cSpeakChannel = (byte)ChatChannel.Area;

    protected bool m_bSLopen;
    protected bool m_bShow;
    protected bool m_bTypeSecrectName;
    /// <summary>
    /// When set, SendDialog attaches the name shown on m_channelShortcut as the private target.
    /// </summary>
    public bool m_bSecrect;

    protected int m_nMsgCount;

    void Start()
    {
        // m_FieldTask stays null until Start, so the ChangeSpeakTo call made from Awake skips the
        // instant-message button update.
        m_FieldTask = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
    }

    /// <summary>
    /// Clearing the queue also empties the one held by a live broadcast box, which then ends at its
    /// next dequeue step.
    /// </summary>
    public void OnDestroy()
    {
        m_BroadcastQueue.Clear();
    }

    void Update()
    {

    }

    void Awake() {
        // Starts on the Boardcast list, which receives a copy of every message.
        m_cViewChannel = (byte)ChatChannel.Boardcast;
        ChangeSpeakToArea();

        // Value-changed delegates send only while Enter is held; the public Send methods pass null
        // to force a send.
        m_inputStr.SetValueChangedDelegate(GetInputStr);
        m_boardcastStr.SetValueChangedDelegate(GetBoardcastStr);
        m_secrectNameStr.SetValueChangedDelegate(GetSecrectNameStr);
        m_secrectNameStr.SetInputDelegate(TapSecrectNameStr);

        m_bSLopen = false;
        m_shortcutList.gameObject.SetActive(false);

        ChangeViewScroll();
    }

    public void ObjShow()
    {
        if (m_bShow) ObjShow(false);
        else ObjShow(true);
    }

    public void ObjShow(bool bShow)
    {
        if (bShow)
        {
            gameObject.SetActive(true);
            m_bShow = true;
            ChangeViewScroll();
        }
        else
        {
            gameObject.SetActive(false);
            m_bShow = false;
        }
    }

    public void SendInputStr()
    {
        // Passing null makes GetInputStr send without checking for the Enter key.
        GetInputStr(null);
    }

    public void SendBoardcastStr()
    {
        GetBoardcastStr(null);
    }

    public void SendSecretNameStr()
    {
        GetSecrectNameStr(null);
    }

    public void GetSecrectNameStr(IUIObject obj)
    {
        // Enter or a null caller confirms the whisper name. It becomes the shortcut button's text,
        // which SendDialog later sends as pPrivateName.
        if (m_secrectNameStr.Text != string.Empty)
        {
            bool send = false;
            if (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.KeypadEnter)) send = true;
            else if (obj == null) send = true;

            if (send)
            {
                m_channelShortcut.spriteText.Text = m_secrectNameStr.Text;

                ChangeSpeakToSecret();
                m_bSecrect = true;
                m_bTypeSecrectName = false;
            }
        }
    }

    public void GetBoardcastStr(IUIObject obj)
    {
        // Switches to Boardcast only for this send and restores the previous channel afterwards,
        // even when nothing is sent.
        byte tmpCheck = m_cSpeakChannel;
        m_cSpeakChannel = (byte)ChatChannel.Boardcast;

        if (m_boardcastStr.Text != string.Empty)
        {
            bool send = false;
            if (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.KeypadEnter)) send = true;
            else if (obj == null) send = true;

            if (send)
            {
                SendDialog(m_boardcastStr.Text);
                m_boardcastStr.Text = string.Empty;
                UIManager.instance.FocusObject = m_boardcastStr;
            }
        }
        m_cSpeakChannel = tmpCheck;
    }

    public void GetInputStr(IUIObject obj)
    {
        if (m_inputStr.Text != string.Empty)
        {
            bool send = false;
            if (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.KeypadEnter)) send = true;
            else if (obj == null) send = true;

            if (send)
            {
                SendDialog(m_inputStr.Text);
                m_inputStr.Text = string.Empty;
                UIManager.instance.FocusObject = m_inputStr;
            }
        }
    }

    public void SendDialog(string sDialog)
    {
        string str = null;       
        // Walks the filter table from key 11 upward until the first missing key. Each listed word
        // found in the text is replaced by the entry keyed by that word's length, and lengths over
        // 10 use key 10; a 4-letter match takes entry 4. Replace covers every occurrence of the
        // word.
        int i = 11;

        while (true)
        {
            if (Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._FILTERDATA_>.GetData((uint)i) == null)
            {
                break;
            }
            else
            {
                str = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._FILTERDATA_>.GetData((uint)i).pString;
                if (sDialog.Contains(str))
                {
                    string sBadWord = null;
                    if (str.Length >= 1 && str.Length <= 10)
                    {
                        sBadWord = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._FILTERDATA_>.GetData((uint)str.Length).pString;
                    }
                    else
                    {
                        sBadWord = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._FILTERDATA_>.GetData((uint)10).pString;
                    }
                    sDialog= string.Copy(sDialog.Replace(str, sBadWord));
                }
            }
            i++;
        }
        
        // The request uses whichever channel is current, so callers that need another channel set
        // m_cSpeakChannel first.
        RequestChat tRcv = new RequestChat();
        tRcv.type = m_cSpeakChannel;
        tRcv.message = sDialog;
        if (m_bSecrect) {
            tRcv.pPrivateName = m_channelShortcut.spriteText.Text;
        }
        NetworkTask.PostPacket(tRcv);
    }

    public void SendDialog(string sDialog, byte speakChannel)
    {
        // Channels outside 1 to 7 fall back to Area, including 11 (Tell).
        if (speakChannel <= 0 || speakChannel >= 8)
        {
            speakChannel = (byte)ChatChannel.Area;
        }
        byte tmp = m_cSpeakChannel;
        m_cSpeakChannel = speakChannel;
        SendDialog(sDialog);
        m_cSpeakChannel = tmp;
    }

    /// <summary>
    /// Toggles the channel shortcut list. Opening places it 85.5 units below the shortcut button
    /// and resets the whisper-name field to a string-table text. Closing shifts the list 400 units
    /// up instead of deactivating it.
    /// </summary>
    public void MoveShortcutList()
    {
        CloseAllList();

        m_bSLopen = !m_bSLopen;

        if (m_bSLopen)
        {
            m_shortcutList.transform.position = m_channelShortcut.transform.position + new Vector3(0f, -85.5f, 0f);
            m_shortcutList.gameObject.SetActive(true);
            m_secrectNameStr.Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2675).pString;
            // Cleared so that the next tap in the name field erases that preset text, as
            // TapSecrectNameStr shows.
            m_bTypeSecrectName = false;
        }
        else
        {
            m_shortcutList.transform.position += new Vector3(0f, 400f, 0f);
        }
    }

    public byte GetSpeakChannel()
    {
        return m_cSpeakChannel;
    }

    public void ChangeViewToWhole()
    {
        m_cViewChannel = (byte)ChatChannel.Boardcast;

        ChangeViewScroll();
    }

    public void ChangeViewToArea()
    {
        m_cViewChannel = (byte)ChatChannel.Area;

        ChangeViewScroll();
    }

    public void ChangeViewToGuild()
    {
        m_cViewChannel = (byte)ChatChannel.Guild;

        ChangeViewScroll();
    }

    public void ChangeViewToGroup()
    {
        m_cViewChannel = (byte)ChatChannel.Group;

        ChangeViewScroll();
    }

    public void ChangeViewToSecret()
    {
        m_cViewChannel = (byte)ChatChannel.Secret;

        ChangeViewScroll();
    }

    public void ChangeSpeakToWhole()
    {
        m_cSpeakChannel = (byte)ChatChannel.Boardcast;
        // Unlike the other ChangeSpeakTo methods, this one leaves m_bSecrect, the shortcut label
        // and its color unchanged.
        if (m_FieldTask != null) { m_FieldTask.m_StatusObject.m_InstantMsgWnd.UpdateChannelBtn(); }
    }

    public void ChangeSpeakToArea()
    {
        m_cSpeakChannel = (byte)ChatChannel.Area;
        if (m_FieldTask != null) { m_FieldTask.m_StatusObject.m_InstantMsgWnd.UpdateChannelBtn(); }
        // Choosing a channel closes the shortcut list if it is open. Clearing m_bSecrect stops
        // SendDialog from attaching a whisper name.
        if (m_bSLopen) MoveShortcutList();

        m_bSecrect = false;

        m_channelShortcut.spriteText.Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2779).pString;
        m_channelShortcut.spriteText.Color = DialogColor();
    }

    public void ChangeSpeakToGuild()
    {
        {
            m_cSpeakChannel = (byte)ChatChannel.Guild;
            if (m_FieldTask != null) { m_FieldTask.m_StatusObject.m_InstantMsgWnd.UpdateChannelBtn(); }
            if (m_bSLopen) MoveShortcutList();

            m_bSecrect = false;

            m_channelShortcut.spriteText.Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2780).pString;
            m_channelShortcut.spriteText.Color = DialogColor();
        }
    }

    public void ChangeSpeakToGroup()
    {
        {
            m_cSpeakChannel = (byte)ChatChannel.Group;
            if (m_FieldTask != null) { m_FieldTask.m_StatusObject.m_InstantMsgWnd.UpdateChannelBtn(); }
            if (m_bSLopen) MoveShortcutList();

            m_bSecrect = false;

            m_channelShortcut.spriteText.Text = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(2781).pString;
            m_channelShortcut.spriteText.Color = DialogColor();
        }
    }

    public void ChangeSpeakToSecret()
    {
        {
            // Keeps the shortcut text and m_bSecrect as they are; callers set the target name and
            // the flag themselves.
            m_cSpeakChannel = (byte)ChatChannel.Secret;
            if (m_FieldTask != null) { m_FieldTask.m_StatusObject.m_InstantMsgWnd.UpdateChannelBtn(); }
            if (m_bSLopen) MoveShortcutList();
            m_channelShortcut.spriteText.Color = DialogColor();
        }
    }

    /// <summary>
    /// Borrows m_cSpeakChannel to reuse the color table, then restores it.
    /// </summary>
    public Color DialogColor(ChatChannel ch) {
        byte tmp = m_cSpeakChannel;
        m_cSpeakChannel = (byte)ch; 
        Color color = DialogColor();
        m_cSpeakChannel = tmp;
        return color;
    }

    private Color DialogColor()
    {
        // Components are byte values divided by 256. Secret and Tell share a color, and any
        // unlisted channel yields blue.
        if (m_cSpeakChannel == (byte)ChatChannel.Boardcast) return new Color(255 / 256.0f, 239 / 256.0f, 156 / 256.0f);
        else if (m_cSpeakChannel == (byte)ChatChannel.Area) return Color.white;
        else if (m_cSpeakChannel == (byte)ChatChannel.Guild) return new Color(41 / 256.0f, 255 / 256.0f, 255 / 256.0f);
        else if (m_cSpeakChannel == (byte)ChatChannel.Group) return new Color(49 / 256.0f, 255 / 256.0f, 90 / 256.0f);
        else if (m_cSpeakChannel == (byte)ChatChannel.Secret || m_cSpeakChannel == 11) return new Color(255 / 256.0f, 166 / 256.0f, 255 / 256.0f);
        else if (m_cSpeakChannel == (byte)ChatChannel.System) return new Color(140 / 256.0f, 255 / 256.0f, 206 / 256.0f);
        return Color.blue;
    }

    private void ChangeViewScroll()
    {     
        // Toggles lists 1 through 5 only, so m_MsgDisplayScroll needs at least six slots; the list
        // being shown is scrolled to its newest item.
        for (int i = (int)ChatChannel.Area; i < (int)ChatChannel.System; i++)
        {
            if (i != m_cViewChannel)
            {
                m_MsgDisplayScroll[i].gameObject.SetActive(false);
            }
            else
            {
                m_MsgDisplayScroll[i].gameObject.SetActive(true);
                m_MsgDisplayScroll[i].ScrollToItem(m_MsgDisplayScroll[i].Count - 1, 0);
            }
        }       
    }

    private void TapSecrectNameStr(ref POINTER_INFO ptr)
    {
        // The first tap after the preset text is placed empties the field; later taps leave typed
        // text alone.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (!m_bTypeSecrectName)
            {
                m_bTypeSecrectName = true;
                m_secrectNameStr.Text = string.Empty;
            }
        }
    }

    public void CloseAllList()
    {
    }

    public void CreateNewDialog(string sName, string sDialog, byte speakChannel) {
        byte tmp = m_cSpeakChannel;
        m_cSpeakChannel = speakChannel;
        // Messages under the player's own display name, and all System messages, are marked as
        // from self or system, which turns off reply-by-name in DialogBoxScript.
        if (sName == GData.Self.DisplayName || speakChannel == (byte)ChatChannel.System) {
            CreateNewDialog(sName, sDialog, true);
        } else {
            CreateNewDialog(sName, sDialog, false);
        }
        m_cSpeakChannel = tmp;
    }

    public void CreateNewDialog(string pName, string pDialog, bool bIsMeOrSystem)
    {
        GameObject objChat = null, objInstantMsg = null;
        DialogBoxScript tmpDBox = null;
        // A Tell from another player uses the reversed box layout and is then filed as Secret.
        if (!bIsMeOrSystem && m_cSpeakChannel == 11)
        {
            objChat = GData.dataLoadManager.LoadObjectWithCopy("DialogBoxContainerReverse", "Data/GUI/ChatAnother/");
            objInstantMsg = GData.dataLoadManager.LoadObjectWithCopy("DialogBoxContainerReverse", "Data/GUI/ChatAnother/");
            m_cSpeakChannel = (byte)ChatChannel.Secret;
        }
        else
        {
            if (m_cSpeakChannel != (byte)ChatChannel.Boardcast)
            {
                objChat = GData.dataLoadManager.LoadObjectWithCopy("DialogBoxContainer", "Data/GUI/ChatAnother/");
            }
            else
            {
                // Only one broadcast box exists at a time; while it is alive, a new broadcast is
                // only queued.
                if(m_BroadcastGameObject == null)
                {
                    objChat = GData.dataLoadManager.LoadObjectWithCopy("DialogBoxContainerEx", "Data/GUI/ChatAnother/");
                }
            }
            objInstantMsg = GData.dataLoadManager.LoadObjectWithCopy("DialogBoxContainer", "Data/GUI/ChatAnother/");

        }
        // Every non-broadcast message also gets a copy in the Boardcast list, the whole-chat log.
        if (m_cSpeakChannel != (byte)ChatChannel.Boardcast)
        {
            tmpDBox = objChat.GetComponent<DialogBoxScript>();
            tmpDBox.SetDialog(gameObject, pName, pDialog, DialogColor(), bIsMeOrSystem);

            m_MsgDisplayScroll[(int)ChatChannel.Boardcast].AddItem(objChat.GetComponent<UIListItemContainer>());
        }
        else
        {             
            // Broadcast text is queued in black, not in the channel color.
            m_BroadcastQueue.Enqueue(new DialogBoxScript.BroadcastData(pName, pDialog, Color.black, bIsMeOrSystem));
            if (m_BroadcastGameObject == null)
            {
                m_BroadcastGameObject = objChat.GetComponent<DialogBoxScript>();
                m_BroadcastGameObject.BroadcastSet(gameObject, m_BroadcastQueue);
            }
        }

        tmpDBox = objInstantMsg.GetComponent<DialogBoxScript>();
        tmpDBox.SetDialog(gameObject, pName, pDialog, DialogColor(), bIsMeOrSystem);

        // System messages are filed in the Area list.
        if (m_cSpeakChannel != (byte)ChatChannel.System)
        {
            m_MsgDisplayScroll[(int)m_cSpeakChannel].AddItem(objInstantMsg.GetComponent<UIListItemContainer>());
        }
        else
        {
            m_MsgDisplayScroll[(int)ChatChannel.Area].AddItem(objInstantMsg.GetComponent<UIListItemContainer>());
        }

        // Lists 1 to 5 that grow above MAX_DIALOG_NUM have their surplus removed, counting from
        // the front.
        for (byte i = (byte)ChatChannel.Area; i <= (byte)ChatChannel.Boardcast; i++)
        {
            if (m_MsgDisplayScroll[i].Count > MAX_DIALOG_NUM)
            {
                int removeNum = m_MsgDisplayScroll[i].Count - MAX_DIALOG_NUM;
                for (int j = 0; j < removeNum; ++j)
                {
                    m_MsgDisplayScroll[i].RemoveItem(j, true);
                }
            }
        }
        // Keeps the viewed list pinned to its newest item.
        m_MsgDisplayScroll[(int)m_cViewChannel].ScrollToItem(m_MsgDisplayScroll[(int)m_cViewChannel].Count - 1, 0);
    }
}
