/*
 * Keeps up to twenty pending invites in fixed slots and tracks one of them as the current invite;
 * the object stays active while any slot is filled. ReceviedExInvite and ResetAllExInvite fill
 * slots, set m_bReset and activate the object. Update then drops expired slots, makes the lowest
 * filled slot current, and deactivates the object when none remain. OnExInvitePop answers and
 * removes the current invite, while PassMapUpdate and CleatAllExInviteCanRemove remove slots
 * according to their map-change flag.
 */
using UnityEngine;

using System.Collections.Generic;
using System;
using  Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;


public class ExInviteCollection : MonoBehaviour 
{
	public class ExInviteData{
		public const int MAX_EXINVITE_LIMIT = 20;
		public int		nIndex;
		public byte		cInviteType;
		/// <summary>
		/// Both times are compared against DateTime.Now.Ticks, so they are in ticks; a zero
		/// lLimitTime means the invite never expires.
		/// </summary>
		public long		lLimitTime;
		public long		lReceiverTime;
		public string	pInviterName;
		public uint		uParam;
		public bool		bClearWhenChangeMap;
	}

	/// <summary>
	/// Indexed by each invite's nIndex; a null slot is empty.
	/// </summary>
	protected ExInviteData[] m_AllExInviteReceived = new ExInviteData[ExInviteData.MAX_EXINVITE_LIMIT];
    /// <summary>
    /// When set, the next Update runs its check at once instead of waiting for the throttle.
    /// </summary>
    protected bool m_bReset = true;
    /// <summary>
    /// Slot of the current invite, or -1 when none is chosen.
    /// </summary>
    protected int nCurrentDataIndex = -1;
    protected float fLastUpdate = 0.0f;

    /// <summary>
    /// Removes only invites whose bClearWhenChangeMap is false, the opposite set from
    /// PassMapUpdate, and clears the current choice if its slot was emptied; it picks no new invite
    /// and does not set m_bReset.
    /// </summary>
    public void CleatAllExInviteCanRemove()
    {
        for (int i = 0; i < ExInviteData.MAX_EXINVITE_LIMIT; i++)
        {
            if (m_AllExInviteReceived[i] != null && m_AllExInviteReceived[i].bClearWhenChangeMap == false)
            {
                m_AllExInviteReceived[i] = null;
                if (i == nCurrentDataIndex)
                    nCurrentDataIndex = -1;
            }
        }
		
    }

    #region 对于单个邀请的操作函数

    /// <summary>
    /// 接受到新的组队邀请的消息
    /// </summary>
    public void ReceviedExInvite(ExInviteData DataRecevied)
    {
        // nIndex must be 0 to 19 or the array store throws; a new invite with the same index
        // overwrites the old one.
        m_AllExInviteReceived[DataRecevied.nIndex] = DataRecevied;
        // Clearing the choice when its slot was replaced lets Update select the new invite afresh.
        if (nCurrentDataIndex == DataRecevied.nIndex)
            nCurrentDataIndex = -1;
        m_bReset = true;
        this.gameObject.SetActive(true);
    }


    /// <summary>
    /// 切换场景时，清空部分本方法无须传进
    /// </summary>
    public void PassMapUpdate()
    {
        // First pass removes invites marked for clearing on a map change and clears the choice if
        // its slot became empty.
        for (int i = 0; i < ExInviteData.MAX_EXINVITE_LIMIT; i++)
        {
            if (m_AllExInviteReceived[i] != null && m_AllExInviteReceived[i].bClearWhenChangeMap == true)
                m_AllExInviteReceived[i] = null;

            if (nCurrentDataIndex != -1 && i == nCurrentDataIndex && m_AllExInviteReceived[i] == null)
                nCurrentDataIndex = -1;
        }
        // Second pass makes the lowest filled slot current when nothing is; with slots 3 and 7
        // filled it picks 3.
        for (int i = 0; i < ExInviteData.MAX_EXINVITE_LIMIT; i++)
        {
            if (nCurrentDataIndex == -1 && m_AllExInviteReceived[i] != null)
            {
                nCurrentDataIndex = i;
                break;
            }
        }
        m_bReset = true;
    }

   /// <summary>
   /// 处理所有组队邀请显示
   /// </summary>
    public void ResetAllExInvite(ExInviteData[] DataRecevied)
    {
        List<int> ListIndexCollectionAfterDataSet = new List<int>(ExInviteData.MAX_EXINVITE_LIMIT);
        // Each element must be non-null, with nIndex from 0 to 19; slots that no element names are
        // emptied below, so the array replaces the whole set.
        foreach (ExInviteData MemberData in DataRecevied)
        {
            m_AllExInviteReceived[MemberData.nIndex] = MemberData;
            ListIndexCollectionAfterDataSet.Add(MemberData.nIndex);
        }
        for (int i = 0; i < ExInviteData.MAX_EXINVITE_LIMIT; i++)
        {
            if (!ListIndexCollectionAfterDataSet.Contains(i))
                m_AllExInviteReceived[i] = null;
        }
        nCurrentDataIndex = -1;

        m_bReset = true;
        this.gameObject.SetActive(true);

    }
    #endregion

    #region //MONOBEHAVER

    void Start () 
	{
		
	}
    // Update is called once per frame
    void Update()
    {
        // Runs when m_bReset is set or after more than twenty frame-times; at 60 frames per second
        // deltaTime is about 0.0167, so the check runs roughly every 0.33 seconds.
        if (Time.time - fLastUpdate > Time.deltaTime * 20.0f || m_bReset)
        {
            #region //检测函数
            for (int i = 0; i < ExInviteData.MAX_EXINVITE_LIMIT; i++)
            {
                // Expires once lReceiverTime plus lLimitTime is earlier than now; an invite
                // received at tick 1,000 with limit 500 goes once now passes 1,500.
                if (m_AllExInviteReceived[i] != null 
                    && m_AllExInviteReceived[i].lLimitTime != 0 
                    && m_AllExInviteReceived[i].lLimitTime + m_AllExInviteReceived[i].lReceiverTime < System.DateTime.Now.Ticks)
					m_AllExInviteReceived[i] = null;

                if (nCurrentDataIndex != -1 && i == nCurrentDataIndex && m_AllExInviteReceived[i] == null)
                    nCurrentDataIndex = -1;
            }
            #endregion

            #region //检测有邀请，而且当前未显示的
            for (int i = 0; i < ExInviteData.MAX_EXINVITE_LIMIT; i++)
            {
                if (nCurrentDataIndex == -1 && m_AllExInviteReceived[i] != null)
                {
                    nCurrentDataIndex = i;
                    break;
                }
            }
            #endregion

            m_bReset = false;

            fLastUpdate = Time.time;
            // With no invite left the object turns itself off; the methods that add invites turn
            // it back on.
            if (nCurrentDataIndex == -1)
            {
                this.gameObject.SetActive(false);
            }
        }
       
    }


    #endregion

    #region //BTN EVENTS

    /// <summary>
    /// Returns while a talk window is open or the player is dead, and the invite stays.
    /// </summary>
    public void OnExInvitePop()
    {
        // if field talking, skip.
        Solleren.FieldTasks.FieldTask pkTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

        if (pkTask.m_TalkWndObject != null && pkTask.m_TalkWndObject.activeInHierarchy)
        {
            return;
        }

        if (GData.Self.IsDead())
        {
            return;
        }

        if (nCurrentDataIndex != -1 && m_AllExInviteReceived[nCurrentDataIndex] != null)
        {
            // Checked again here because Update expires invites only on its throttled schedule.
            bool bExpired = m_AllExInviteReceived[nCurrentDataIndex].lLimitTime != 0 
                && m_AllExInviteReceived[nCurrentDataIndex].lLimitTime + m_AllExInviteReceived[nCurrentDataIndex].lReceiverTime < System.DateTime.Now.Ticks;
            if (!bExpired)
            {
                // Only EXTYPE_ASKGOTOLEADER sends an acceptance, carrying the slot index, inviter
                // name, and uParam as the map id; other types are dropped with no reply.
                switch ((PRT_RequestPushExInvite.EXINVITETYPE)m_AllExInviteReceived[nCurrentDataIndex].cInviteType)
                {                             
                    case PRT_RequestPushExInvite.EXINVITETYPE.EXTYPE_ASKGOTOLEADER:
                        {
                           NetworkTask.PostPacket(new CMD_ResponsePushExInvite()
                            {
                                cInviteType = m_AllExInviteReceived[nCurrentDataIndex].cInviteType,
                                nListIndex = nCurrentDataIndex,
                                pInviterName = m_AllExInviteReceived[nCurrentDataIndex].pInviterName,
                                uMapID = m_AllExInviteReceived[nCurrentDataIndex].uParam,
                                bAccept = true
                            });
                        }
                        break;

                }
            }
            // Removed whether it was answered, expired, or of another type.
            m_AllExInviteReceived[nCurrentDataIndex] = null;
        }
        nCurrentDataIndex = -1;

        // The next Update then picks the next waiting invite or hides the object.
        m_bReset = true;
    }

    #endregion
}
