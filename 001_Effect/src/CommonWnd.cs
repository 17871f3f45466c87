/*
 * Generic confirm or input dialog whose OK and Cancel behaviour depends on m_cType, set by whoever
 * opens it, often together with a prepared request in m_protocol. Only one such dialog is kept at
 * a time: Start registers the first in the static g_LockWnd and destroys any later one while it is
 * set, and OnDestroy releases it. OnOK posts an acceptance, the filled-in m_protocol or a guild
 * creation request; OnCancel posts a refusal or drops m_protocol; both then destroy the dialog. A
 * guild name rejected in OnOK is reported from OnDestroy by spawning a new CommonWnd with the
 * failure text.
 */
using UnityEngine;
using System;
using Solleren;
using Solleren.NetworkTasks;
using CheckVersion = Solleren.CheckVersion;
using Solleren.Network.Protocols.GameClient.GameServer;

using Oblefen.GameData;

public class CommonWnd : MonoBehaviour
{
    /// <summary>
    /// What the dialog asks (m_cType): OnOK and OnCancel answer or send by it. The invitation
    /// answers 1, 3 and 20 are ALL_DEFINE.fromGG (20 also the party's,
    /// ALL_DEFINE.REQUEST_TYPE.TEAM); 2 is the name that GuildWnd's invite dialog
    /// (ActionTarget.injectGuild) sends; MainStatus closes 2, 5, 21 and 22 with the menus.
    /// </summary>
    public enum REQUEST_TYPE : byte
    {
        REQUEST_TYPE_GUILD_INV = 1,
        REQUEST_YPE_CHAT_INV = 20,
        REQUEST_YPE_TRADE_INV = 3,
        REQUEST_YPE_TAMERINVITE = 4,
        REQUEST_YPE_CREATEGUILD = 5,
        REQUEST_TYPE_BUSSINESSCLOSE = 6,
        REQUEST_TYPE_PLAYERTRADE = 7,
        REQUEST_TYPE_CACHE_PASSWORD = 8,
        // also the title's delete question (TitleWnd.DeleteChar sets 101), which sends its prepared request on OK
        REQUEST_TYPE_CACHE_PASSWORD_TRADE = 101,
        REQUEST_TYPE_UNHAND = 10,
        REQUEST_TYPE_UNTAMERINVITE = 11,
        // the pet's rebirth question sends its prepared protocol on OK, as the relation's end does
        REQUEST_TYPE_PET_REBORN = REQUEST_TYPE_UNTAMERINVITE,
        REQUEST_TYPE_FRIEND = 2,
        REQUEST_TYPE_FRIENDDEL = 21,
        REQUEST_TYPE_FRIENDADD = 22,
        REQUEST_TYPE_USECDKEY = 24,
        /// <summary>
        /// Shares 101 with CACHE_PASSWORD_TRADE, so Cancel on a delete question drops m_protocol
        /// unsent.
        /// </summary>
        REQUEST_TYPE_DELETECHAR = REQUEST_TYPE_CACHE_PASSWORD_TRADE,
    }

    public SpriteText m_Text;
    public UITextField m_Field;
    /// <summary>
    /// Request prepared by the opener; OnOK fills in fields for some types, posts it and sets it to
    /// null, while OnCancel only drops it for the password types.
    /// </summary>
    public Solleren.Network.Protocols.ProtocolBase m_protocol;

    public SpriteText m_CommonTitle;
    public SpriteText m_CommonTitleEng;

    public UIButton m_ButtonCancel;
    public UIButton m_ButtonConfirm;

    public CheckVersion.status_CheckWebConnect check_s = CheckVersion.status_CheckWebConnect.CHECKWEBUNCONNECT; //檢查網路是否真的有通過
    [HideInInspector]
    public byte m_cType;

    /// <summary>
    /// Both start in the accepting state and are set only by OnOK's guild branch; OnDestroy reads
    /// them after the dialog closes to decide whether to show a failure window.
    /// </summary>
    bool bNoSpecialWord = true;
    uint uCreateGuildFailString = 0;

    /// <summary>
    /// Shared by every CommonWnd: the dialog currently registered, or null when none is.
    /// </summary>
    public static GameObject g_LockWnd = null;
    void OnDestroy()
    {
        // Only the registered dialog clears the lock, so a duplicate destroyed in Start does not
        // release the one still showing. Clearing it before the failure window below is created
        // lets that new window register itself in its own Start.
        if( g_LockWnd == this.gameObject )
            g_LockWnd = null;

                           //不能建
        //(3030) [建立公會失敗！公會名稱包含違禁字句]
        if (!bNoSpecialWord) //發現違禁詞
        {
            //create "帳號不符合規則的視窗"
            GameObject wnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
            wnd.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
            // The id is 3030 for a reserved word in the name or 3031 for an empty name, as OnOK
            // set it.
            wnd.GetComponent<UIButton>().Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(uCreateGuildFailString).pString;

            wnd.transform.position = new Vector3(0, 0, -330);
        }
    }

    public static void  DestroyLockWnd()
    {
        // g_LockWnd is reset by the destroyed dialog's own OnDestroy, not here.
        if (g_LockWnd != null)
            Destroy(g_LockWnd);
    }

    // Use this for initialization
    void Start()
    {
        if (g_LockWnd != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            g_LockWnd = this.gameObject;
        }

        if( m_Field != null)
        {
            m_Field.Text = string.Empty;
        }
    }

    void OnCancel()
    {
        REQUEST_TYPE requestType = (REQUEST_TYPE)m_cType;

        // Invitation-style answers post CMD_ResponseTargetAction with cResponse 0, the refusal
        // counterpart of the 1 that OnOK posts.
        switch( requestType )
        {
            case REQUEST_TYPE.REQUEST_TYPE_BUSSINESSCLOSE://開啟/關閉 商店
            case REQUEST_TYPE.REQUEST_TYPE_GUILD_INV: //公會邀請
            case REQUEST_TYPE.REQUEST_YPE_TRADE_INV: //貿易邀請 
            case REQUEST_TYPE.REQUEST_YPE_CHAT_INV: //聊天邀請 
            case REQUEST_TYPE.REQUEST_TYPE_PLAYERTRADE: //拒絕輸入密碼
            case REQUEST_TYPE.REQUEST_TYPE_UNHAND: //拒絕離婚 2012 09 29
            {
                CMD_ResponseTargetAction cmd = new CMD_ResponseTargetAction();
                cmd.cResponse = 0;
                NetworkTask.PostPacket(cmd);
            }break;
            case REQUEST_TYPE.REQUEST_TYPE_CACHE_PASSWORD:
            case REQUEST_TYPE.REQUEST_TYPE_CACHE_PASSWORD_TRADE:
            {
                // Dropping the prepared request means the password step sends nothing.
                m_protocol = null;
            }break;
            default:
            {
            }break;
        }

        Destroy(this.gameObject);
    }

    /// <summary>
    /// Returns true for null or empty input and whenever any character is in the list below, space
    /// included; e.g. 'ab c' gives true, 'abc' gives false.
    /// </summary>
    public static bool specialWordCheck(string pCheckString)
    {
        if (string.IsNullOrEmpty(pCheckString))
            return true;

        string specialWords = "~`!@#$%^&*()=+|?/,;'\"\\{} ";
        bool bResult = false;
        for (int i = 0; i < pCheckString.Length; i++)
        {
            for (int j = 0; j < specialWords.Length; j++)
            {
                if (pCheckString[i] == specialWords[j])
                {
                    bResult = true;
                    break;
                }
            }
            if (bResult)
                break;
        }

        return bResult;
    }

    void OnOK()
    {
        REQUEST_TYPE requestType = (REQUEST_TYPE)m_cType;
        switch( requestType )
        {
            case REQUEST_TYPE.REQUEST_YPE_CREATEGUILD: //創建公會
            {
                CMD_CreateGuild cmdGuild = new CMD_CreateGuild();

                if (m_Field.Text != null)
                {
                    if (m_Field.Text.Length > 0)
                    {
                        //檢查違禁詞
                        string pReserved = string.Empty;
                        // Walks the reserved-word table from id 1 upward until the first missing
                        // id; if ids 1 to 3 exist, three words are checked. The first word found
                        // inside the name stops the search.
                        for (int i = 1; ; i++)
                        {
                            if (null == _GAMEDATA_<uint, _RESERVEDDATA_>.GetData((uint)i))
                            {
                                break;
                            }
                            pReserved = _GAMEDATA_<uint, _RESERVEDDATA_>.GetData((uint)i).pString;

                            if (m_Field.Text.Contains(pReserved))
                            {
                                bNoSpecialWord = false;
                                break;
                            }
                        }

                        if (bNoSpecialWord)
                        {
                            cmdGuild.pGuildName = m_Field.Text;
                        }
                        else
                        {
                            // No request is posted; OnDestroy later shows this string id.
                            uCreateGuildFailString = 3030;
                        }
                    }
                    else
                    {
                        bNoSpecialWord = false;
                        // An empty name is rejected the same way, with a different message id.
                        uCreateGuildFailString = 3031;
                    }
                }

                if (bNoSpecialWord)
                {
                    NetworkTask.PostPacket(cmdGuild);
                }

            }break;
            case REQUEST_TYPE.REQUEST_YPE_TAMERINVITE://送出拜師邀請
            {
                // A weighted length over 16 posts nothing, yet the dialog still closes below.
                if (IsStringLengthOver())
                {
                    //超過字串上限的處理方式
                }
                else
                {
                    NetworkTask.PostPacket(new CMD_ResponseTargetAction()
                    {
                        cResponse = 1
                    });
                }
            }break;
            case REQUEST_TYPE.REQUEST_TYPE_GUILD_INV:
            case REQUEST_TYPE.REQUEST_YPE_TRADE_INV:
            case REQUEST_TYPE.REQUEST_YPE_CHAT_INV:
            case REQUEST_TYPE.REQUEST_TYPE_PLAYERTRADE: //拒絕輸入密碼
            case REQUEST_TYPE.REQUEST_TYPE_UNHAND: //接受離婚
            {
                NetworkTask.PostPacket(new CMD_ResponseTargetAction()
                {
                    cResponse = 1
                });
            }break;
            case REQUEST_TYPE.REQUEST_TYPE_UNTAMERINVITE://解除關係
            {
                // Posts only when a request was stored; with none, OK just closes the dialog.
                if( m_protocol != null )
                {
                    NetworkTask.PostPacket(m_protocol);
                    m_protocol = null;
                }
            }break;
            case REQUEST_TYPE.REQUEST_TYPE_CACHE_PASSWORD:
            case REQUEST_TYPE.REQUEST_TYPE_CACHE_PASSWORD_TRADE:
            {
                {
                    NetworkTask.PostPacket(m_protocol);
                    m_protocol = null;
                }
            }break;

            case REQUEST_TYPE.REQUEST_TYPE_FRIEND:
            {//送出對方Player名稱
                // Only a CMD_RequestTargetActionByName with a non-empty field is sent, carrying
                // the typed name as target; otherwise nothing is posted and m_protocol stays set
                // until the dialog is destroyed.
                if (m_protocol.ID == Solleren.Network.Protocols.ProtocolID.CMD_RequestTargetActionByName)
                    if (m_Field.Text.Length > 0)
                {
                    ((CMD_RequestTargetActionByName)m_protocol).pTargetName = m_Field.Text;
                {
                    NetworkTask.PostPacket(m_protocol);
                    m_protocol = null;
                }
                }
            }break;
            case REQUEST_TYPE.REQUEST_TYPE_FRIENDADD:
            {//送出對方Player名稱 2012 10 12
                // Sends the prepared RequestFriendRelationActive as an add of the typed name;
                // FRIENDDEL below does the same with OPT_DEL.
                if (m_protocol.ID == Solleren.Network.Protocols.ProtocolID.RequestFriendRelationActive && !m_Field.Text.Equals(string.Empty))
                {
                    ((RequestFriendRelationActive)m_protocol).cActiveType = (byte)FRIEND_OPERATOR_TYPE.OPT_ADD;
                    ((RequestFriendRelationActive)m_protocol).pRequestName = m_Field.Text;
                    {
                        NetworkTask.PostPacket(m_protocol);
                        m_protocol = null;
                    }
                }
            }break;
            case REQUEST_TYPE.REQUEST_TYPE_FRIENDDEL:
            {//送出對方Player名稱 20121012
                if (m_protocol.ID == Solleren.Network.Protocols.ProtocolID.RequestFriendRelationActive && !m_Field.Text.Equals(string.Empty))
                {
                    ((RequestFriendRelationActive)m_protocol).cActiveType = (byte)FRIEND_OPERATOR_TYPE.OPT_DEL;
                    ((RequestFriendRelationActive)m_protocol).pRequestName = m_Field.Text;
                    NetworkTask.PostPacket(m_protocol);
                    m_protocol = null;
                }
            }break;

            case REQUEST_TYPE.REQUEST_TYPE_USECDKEY:
            {
                // The typed text becomes pVItemID of the prepared C2M_DrawVItem.
                if (m_protocol.ID == Solleren.Network.Protocols.ProtocolID.C2M_DrawVItem && !m_Field.Text.Equals(string.Empty))
                {
                    //確定拔擴充珠的執行
                    ((C2M_DrawVItem)m_protocol).pVItemID = m_Field.Text;
                    NetworkTask.PostPacket(m_protocol);
                    m_protocol = null;
                }
            }break;

            default:
            {
            }break;
        }
        // Runs after any request type, so a dialog opened with check_s at CONNECTWEB sets
        // GData.checkOnOk and opens the address from string entry 3172 on OK.
        if (check_s == CheckVersion.status_CheckWebConnect.CONNECTWEB)
        {
            GData.checkOnOk = true;

            string url = _GAMEDATA_<uint, _STRINGDATA_>.GetData(3172).pString;
            Application.OpenURL(url);
        }
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Weighted length of m_Field.Text: letters and digits count 1, except the fullwidth letter and
    /// digit code points in the three ranges below, which count 2 like every other character. E.g.
    /// 'ab' plus two CJK characters is 1+1+2+2 = 6; eight CJK characters make 16 and pass, nine
    /// make 18 and are over.
    /// </summary>
    bool IsStringLengthOver()
    {
        int length = 0;

        for (int i = 0; i < m_Field.Text.Length; i++)
        {
            if (Char.IsDigit(m_Field.Text[i]) ||
                 Char.IsLower(m_Field.Text[i]) ||
                 Char.IsUpper(m_Field.Text[i]))
            {
                //兩位數以上的就是全形的Char, 但外加半形英數
                if (Convert.ToInt32(m_Field.Text[i])  >= 65313 &&
                    Convert.ToInt32(m_Field.Text[i])  <= 65338)
                {
                    length += 2;
                }
                else if (Convert.ToInt32(m_Field.Text[i])  >= 65345 &&
                    Convert.ToInt32(m_Field.Text[i])  <= 65370)
                {
                    length += 2;
                }
                else if (Convert.ToInt32(m_Field.Text[i])  >= 65296 &&
                    Convert.ToInt32(m_Field.Text[i])  <= 65305)
                {
                    length += 2;
                }
                else
                    length += 1;
            }
            else
                length += 2;
        }


        if (length > 16)
        {
            return true;
        }
        return false;
    }
}
