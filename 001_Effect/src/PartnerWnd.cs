/*
 * Represents one partner slot in the group window: name, level, job picture, HP/SP bars, buffs and
 * a popup of actions. Start hides the popups, caches the FieldTask and fills the buff display from
 * the NPC whose id matches the partner's login id. OnCommand either casts a pending friendly spell
 * on this partner or toggles the popup. ObjShow decides which action set appears. Kick, Promote,
 * Leave and DisbandServant post a group or servant packet and then hide the popup. m_PartnerData
 * and m_GroupWnd must be set before Start or ObjShow run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren;
using Solleren.Network;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.FieldTasks;
using Solleren.NetworkTasks;
using Solleren.Characters;
using Solleren.Tasks.Base;
using System.Linq;

public class PartnerWnd : MonoBehaviour
{
    public string m_pPartnerName = string.Empty;

    public PARTNER_DATA m_PartnerData = null;

    public UIProgressBar m_PartnerHP;
    public UIProgressBar m_PartnerSP;

    public GameObject m_Kick_Promote;
    public GameObject m_Leave;
    public GameObject m_DisbandServant;
    public GameObject m_Leader;

    [HideInInspector]
    public GroupWnd m_GroupWnd = null;

    public UIButton m_PartnerBtn = null;

    public SpriteText m_PartnerName = null;
    public SpriteText m_Level = null;
    public SimpleSprite m_JobPic = null;

    public BuffWnd m_BuffWnd;

    /// <summary>
    /// Tracks whether an action popup is open, so OnCommand can toggle it.
    /// </summary>
    bool m_bShow = false;

    public FieldTask m_Field;
    /// <summary>
    /// The map this partner is on. UpdateMapStatus compares it with the local player's map.
    /// </summary>
    public ulong m_ulMapID = 0;
    /// <summary>
    /// When true, the disband option is skipped for the master or servant, and the leader or leave
    /// checks apply instead.
    /// </summary>
    public bool m_bCommand = false;

    // Use this for initialization
    void Start()
    {
        m_Kick_Promote.SetActive(false);
        m_Leave.SetActive(false);
        m_DisbandServant.SetActive(false);

        m_BuffWnd.gameObject.SetActive(false);

        m_Field = (FieldTask)GData.GetTask(TaskType.FieldTask);
                
        // Buffs are only shown if the partner's login id matches an entry in the field's NPC list.
        NPCCharacter npcChar = (NPCCharacter)m_Field.NPCObjectList.FindById(m_PartnerData.uLoginID);

        if (npcChar != null)
        {
             m_BuffWnd.UpdateBuffWnd(npcChar.m_BuffDict.Values.ToArray());
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    void OnCommand()
    {
        // A focused spell that targets friends takes priority over the popup, so the press becomes
        // a cast request on this partner.
        if (m_Field != null && m_Field.FocusMagic != null && m_Field.FocusMagic.cTarget == Oblefen.GameData._MAGICDATA_.Target.FRIEND)
        {
            RequestCastTarget temp = new RequestCastTarget
                {
                    magic = m_Field.FocusMagic.id,
                    target = m_PartnerData.uLoginID,
                };

            NetworkTask.PostPacket(temp);

            // Clearing the focused spell makes the next press toggle the popup instead of casting
            // again.
            m_Field.FocusMagic = null;
        }
        else if (m_bShow)
        {
            ObjShow(false);
        }
        else
        {
            ObjShow(true);
        }
    }
    
    public void ObjShow(bool bShow)
    {
        if (bShow)
        {
            // The master and servant checks come before the leader check, so the disband option
            // wins even for a leader. Only one action panel is turned on each time.
            if (m_GroupWnd.m_uMasterLoginID == m_PartnerData.uLoginID && m_bCommand == false)
            {
                m_DisbandServant.SetActive(true);
            }
            else if (m_GroupWnd.m_uServantLoginID == m_PartnerData.uLoginID && m_bCommand == false)
            {
                m_DisbandServant.SetActive(true);
            }
            else if (GroupWnd.g_bLeader == true)
            {
                m_Kick_Promote.SetActive(true);
            }
            else
            {
                m_Leave.SetActive(true);
            }
            m_bShow = true;
        }
        else
        {
            // Hiding turns off all three panels, whichever one was shown.
            m_Kick_Promote.SetActive(false);
            m_Leave.SetActive(false);
            m_DisbandServant.SetActive(false);
            m_bShow = false;
        }
    }

    public void Kick()
    {
        if (GData.Self == null)
        {
            return;
        }

        CMD_GroupCommand Request = new CMD_GroupCommand();
        Request.cType = ENCMD_GroupCommand.SERVANT_KICK;
        Request.uFromLoginID = GData.Self.Id;
        Request.uTargetLoginID = m_PartnerData.uLoginID;
        NetworkTask.PostPacket(Request);

        // The popup is hidden one frame later through CorotinueObjShow, while DisbandServant hides
        // it right away.
        StartCoroutine(CorotinueObjShow(false));
    }

    IEnumerator CorotinueObjShow(bool bShow)
    {
        yield return null;
        ObjShow(bShow);
    }

    public void Promote()
    {
        if (GData.Self == null)
        {
            return;
        }

        CMD_GroupCommand Request = new CMD_GroupCommand();
        Request.cType = ENCMD_GroupCommand.SERVANT_PROMOTE;
        Request.uFromLoginID = GData.Self.Id;
        Request.uTargetLoginID = m_PartnerData.uLoginID;
        NetworkTask.PostPacket(Request);

        StartCoroutine(CorotinueObjShow(false));
    }

    public void Leave()
    {
        if (GData.Self == null)
        {
            return;
        }

        CMD_GroupCommand Request = new CMD_GroupCommand();
        // Leave uses the same SERVANT_KICK type as Kick but targets the local player's own id.
        Request.cType = ENCMD_GroupCommand.SERVANT_KICK;
        Request.uFromLoginID = GData.Self.Id;
        Request.uTargetLoginID = GData.Self.Id;
        NetworkTask.PostPacket(Request);

        StartCoroutine(CorotinueObjShow(false));
    }

    public void DisbandServant()
    {
        if (GData.Self == null)
        {
            return;
        }

        CMD_ServantCommand temp = new CMD_ServantCommand();
        // The enum value is cast to byte to fit cType.
        temp.cType = (byte)Oblefen.NetProtocol._ENCMD_ServantCommand_.FOLLOW_KICK;
        temp.uFromLoginID = GData.Self.Id;
        temp.uTargetLoginID = m_PartnerData.uLoginID;
        NetworkTask.PostPacket(temp);
        ObjShow(false);
    }

    public void UpdateMapStatus()
    {
        // The name is drawn white when the partner is on the local player's map and grey
        // otherwise, using a colour-tag prefix.
        if(GData.PlayerParams.ulMapID == m_ulMapID)
        {
            m_PartnerName.Text = "[#FFFFFF]" + m_pPartnerName;
        }
        else
        {
            m_PartnerName.Text = "[#A0A0A0]" + m_pPartnerName;
        }
    }
}
