/*
 * Fills a single friend's detail panel from a FRIENDDATA record and decides which relation actions
 * the panel offers. DataUpdateWithSetup writes the record's face, name, status, guild and birth
 * date. It then picks the action buttons from the entry that FriendGroupWnd's shared list holds
 * under the same name, so a name absent from that list closes the panel. Each shown action button
 * gets its RelationActive pointed back at this panel with an action type. The record is kept in
 * m_CurrentFriendData, which MarkThisFriend reads and FriendGroupWnd matches by name when it
 * rebuilds its list.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;


using Solleren.Network;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;

using Oblefen.GameData;

public class FriendDataProc : MonoBehaviour
{

    public UIButton m_FaceIcon;

    public SpriteText m_Bitrhday;
    public SpriteText m_BitrhdayContext;

    public SpriteText m_Guild;
    public SpriteText m_GuildContext;

    public SpriteText m_MapPosition;
    public SpriteText m_MapPositionContext;

    public SimpleSprite m_OnLineStatus;

    public SpriteText m_Sex;
    public SimpleSprite m_SexBoy;
    public SimpleSprite m_SexGirl;

    public UIButton m_ActionButton1;
    public UIButton m_ActionButton2;
    public UIButton m_ActionButton3;

    public UIButton m_CloseButton;
    public UIButton m_MarkButton;

    /// <summary>
    /// Record currently shown; null means no friend is shown. CloseWnd clears it at once, before
    /// the panel hides, and FriendGroupWnd.ResetAllList matches its pName to refresh the panel
    /// after a rebuild.
    /// </summary>
    public FriendGroupWnd.FRIENDDATA m_CurrentFriendData = null;

    public FriendDataProc()
    {
    }

    /// <summary>
    /// Hides every action button, then closes through CloseWnd only when the object is active in
    /// the hierarchy, because Unity cannot start a coroutine on an inactive object; an already
    /// hidden panel keeps its m_CurrentFriendData.
    /// </summary>
    public void OnButtonDisable()
    {
        StopAllButtonActive();
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(CloseWnd());
        }
    }

    public void StopAllButtonActive()
    {
		m_ActionButton1.gameObject.SetActive(false);
		m_ActionButton2.gameObject.SetActive(false);
		m_ActionButton3.gameObject.SetActive(false);
        m_MarkButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the shown record immediately but deactivates only at the end of the frame, so the
    /// panel stays visible for the rest of the current frame.
    /// </summary>
    private IEnumerator CloseWnd()
    {
        m_CurrentFriendData = null;
        yield return new WaitForEndOfFrame();
        gameObject.SetActive(false);
    }


    /// <summary>
    /// A null argument closes the panel. The status icon uses the argument's rank, but the action
    /// buttons and mark button follow the rank stored in FriendGroupWnd.g_ClientFriendData for the
    /// same name. A name not in that list closes the panel after face, name, guild and birth date
    /// are written, leaving map and sex untouched.
    /// </summary>
    public void DataUpdateWithSetup(FriendGroupWnd.FRIENDDATA OutSideFriendData)
    {
        m_CurrentFriendData = OutSideFriendData;
        if (m_CurrentFriendData == null)
        {
            OnButtonDisable();
            return;

        }
        uint iconID = 0;
        // Blacklisted entries get icon 2001 whatever their status; otherwise status 0 gives 2002
        // and any other value 2003.
        if (OutSideFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.BLACKLIST)
        {
            iconID = 2001;
        }
        else
        {
            iconID = (uint)(OutSideFriendData.cOnLineStatus == 0 ? 2002 : 2003);
        }
        m_OnLineStatus.SetIcon(iconID);
        // Face icons are offset by 400, so cFaceIcon 3 shows icon 403.
        m_FaceIcon.SetIcon(OutSideFriendData.cFaceIcon + 400u);
        m_FaceIcon.Text = OutSideFriendData.pName;
        // String 1912 when offline (status 0), else 1911; used below only as the guild text when
        // pGuildName is null.
        _STRINGDATA_ Noonestr;
        if(OutSideFriendData.cOnLineStatus == 0)
        {
            Noonestr = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1912);
        }
        else
        {
            Noonestr = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1911);
        }
        m_BitrhdayContext.Text = (OutSideFriendData.pBirthDate == null) ? string.Empty : OutSideFriendData.pBirthDate;
        m_GuildContext.Text = (OutSideFriendData.pGuildName == null) ? Noonestr.pString : OutSideFriendData.pGuildName;
        FriendGroupWnd.FRIENDDATA tempFriendData = null;
        RelationActive tempActive = null;
        // Three layouts: blacklisted offers SECRETTALK and REMOVE; LOVERFRIEND offers only
        // ADDTOFRIEND; every other rank offers ILLAGNAUG, REMOVE and ADDTOFRIEND. Unused buttons
        // are hidden so a previous friend's layout does not linger.
        if (FriendGroupWnd.IsInList(OutSideFriendData.pName, out tempFriendData) == true)
        {
            //is this client's friend:
            if (tempFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.BLACKLIST)
            {
                m_ActionButton1.gameObject.SetActive(true);
                tempActive = m_ActionButton1.gameObject.GetComponent<RelationActive>();
                tempActive.m_Parent = this.gameObject;
                tempActive.ParamData = ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.SECRETTALKWND_ACTIVE_TYPE_SECRETTALK;
                m_ActionButton1.SetIcon(2021);

                m_ActionButton2.gameObject.SetActive(true);
				tempActive = m_ActionButton2.gameObject.GetComponent<RelationActive>();
				tempActive.m_Parent = this.gameObject;
				tempActive.ParamData = ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.SECRETTALKWND_ACTIVE_TYPE_REMOVE;
				m_ActionButton2.SetIcon(2023);

				m_ActionButton3.gameObject.SetActive(false);
                m_MarkButton.gameObject.SetActive(false);
            }
            else if (tempFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.LOVERFRIEND)
            {
                m_ActionButton1.gameObject.SetActive(true);
                tempActive = m_ActionButton1.gameObject.GetComponent<RelationActive>();
                tempActive.m_Parent = this.gameObject;
                tempActive.ParamData = ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.SECRETTALKWND_ACTIVE_TYPE_ADDTOFRIEND;
                m_ActionButton1.SetIcon(2025);

                m_ActionButton2.gameObject.SetActive(false);
				m_ActionButton3.gameObject.SetActive(false);
                m_MarkButton.gameObject.SetActive(false);
            }
            else
            {
                m_ActionButton1.gameObject.SetActive(true);
                tempActive = m_ActionButton1.gameObject.GetComponent<RelationActive>();
                tempActive.m_Parent = this.gameObject;
                tempActive.ParamData = ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.SECRETTALKWND_ACTIVE_TYPE_ILLAGNAUG;
                m_ActionButton1.SetIcon(2027);

                m_ActionButton2.gameObject.SetActive(true);
				tempActive = m_ActionButton2.gameObject.GetComponent<RelationActive>();
				tempActive.m_Parent = this.gameObject;
				tempActive.ParamData = ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.SECRETTALKWND_ACTIVE_TYPE_REMOVE;
				m_ActionButton2.SetIcon(2023);

                m_ActionButton3.gameObject.SetActive(true);
				tempActive = m_ActionButton3.gameObject.GetComponent<RelationActive>();
				tempActive.m_Parent = this.gameObject;
				tempActive.ParamData = ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.SECRETTALKWND_ACTIVE_TYPE_ADDTOFRIEND;
				m_ActionButton3.SetIcon(2025);

                // String 939 captions the mark button for NOTICE_GOODFRIEND and 938 for
                // GOODFRIEND; any other rank hides it.
                if (tempFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.NOTICE_GOODFRIEND)
                {
                    _STRINGDATA_ strdata = _GAMEDATA_<uint, _STRINGDATA_>.GetData(939);
                    m_MarkButton.gameObject.SetActive(true);
                    m_MarkButton.Text = strdata.pString;
                }
                else if (tempFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.GOODFRIEND)
                {

                    _STRINGDATA_ strdata = _GAMEDATA_<uint, _STRINGDATA_>.GetData(938);
                    m_MarkButton.gameObject.SetActive(true);
                    m_MarkButton.Text = strdata.pString;
                }
                else
                {
                    m_MarkButton.gameObject.SetActive(false);
                }


            }
        }
        else
        {
            //is not this client's friend:
            OnButtonDisable();
            return;
        }

        _STRINGDATA_ strdatafordefault = _GAMEDATA_<uint, _STRINGDATA_>.GetData(1912);
        // Map ID 0 shows string 1912 instead of a stage name; other IDs are looked up in the stage
        // table.
        if (OutSideFriendData.uCurrentMap == 0)
        {
            m_MapPositionContext.Text = strdatafordefault.pString;
        }
        else
        {
            _STAGEDATA_ stagedata = _GAMEDATA_<uint, _STAGEDATA_>.GetData(OutSideFriendData.uCurrentMap);
            m_MapPositionContext.Text = stagedata.pName;
        }
        // Offline friends show neither sex icon; online ones show exactly one, the boy icon when
        // bSex is true.
        if (OutSideFriendData.cOnLineStatus == 0)
        {
            m_SexBoy.gameObject.SetActive(false);
            m_SexGirl.gameObject.SetActive(false);
        }
        else
        {
            m_SexBoy.gameObject.SetActive(OutSideFriendData.bSex);
            m_SexGirl.gameObject.SetActive(!OutSideFriendData.bSex);
        }

    }

    /// <summary>
    /// Posts a relation request of type 5 for the shown friend only when the rank in
    /// m_CurrentFriendData is GOODFRIEND or NOTICE_GOODFRIEND, then hides the mark button. Every
    /// other rank returns without sending; with no shown friend the panel closes.
    /// </summary>
    public void MarkThisFriend()
    {
        if (m_CurrentFriendData == null)
        {
            OnButtonDisable();
            return;
        }
        else
        {
            if (m_CurrentFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.LOVERFRIEND ||
                m_CurrentFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.BLACKLIST ||
                m_CurrentFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.NORELATION)
            {
                return;
            }

            if (m_CurrentFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.GOODFRIEND ||
                m_CurrentFriendData.wRelationRank == (ushort)FriendGroupWnd.FRIENDRANK.NOTICE_GOODFRIEND)
            {
                NetworkTask.PostPacket(new RequestFriendRelationActive
                {
                    cActiveType = 5,
                    pRequestName = m_CurrentFriendData.pName,
                });
            }
            else
            {
                return;
            }
            m_MarkButton.gameObject.SetActive(false);
        }
    }
};
