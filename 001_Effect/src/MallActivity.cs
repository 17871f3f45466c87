/*
 * Drives the request that opens the mall store through a small timed state machine.
 * TryAskForMallStore posts C2M_AskForMallStoreStatus and enters ASK_FORVTDATA. Update then either
 * times out after MAX_ASKFORMALL_TIME or, once the status has been moved to ASK_FORALLVTRECEVIED
 * through the MALLSTORESTATUS setter, advances to ASK_DATASSYNCHRONOUS. After a further short wait
 * it closes the status window and opens the store.
 */
using System;
using UnityEngine;
using Oblefen.GameData;
using Solleren.NetworkTasks;
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;

public class MallActivity : MonoBehaviour
{
	public enum MALLSTATUS
    {
        STANDBY = 0,
        ASK_FORVTDATA = 1,
        ASK_FORMALLVTRECEVIED = 2,
        ASK_FORALLVTRECEVIED = 3,
        ASK_DATASSYNCHRONOUS = 4,
        ASK_OVERTIME = 5,
        OPEN = 6
    };
    public const float MAX_ASKFORMALL_TIME = 30.0f;
    protected FieldTask m_field;
    MALLSTATUS m_MallStoreStatus = MALLSTATUS.STANDBY;
    float m_fUpdateTime = 0.0f;
    public MALLSTATUS MALLSTORESTATUS
    {
        get
        {
            return m_MallStoreStatus;
        }
        set
        {
            m_MallStoreStatus = value;
        }
    }
    void Start()
    {
        m_field = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
    }
    void Update()
    {
        if (m_field == null || m_field.m_StatusObject.m_MallStore == null)
            return;
        // Time.deltaTime * 10 is about ten frames at the current frame rate, so each late stage
        // waits a short moment and not a fixed time.
        if (m_MallStoreStatus == MALLSTATUS.ASK_DATASSYNCHRONOUS && 
            Time.time - m_fUpdateTime > Time.deltaTime * 10.0f )
        {
            m_field.m_StatusObject.CloseWnd();
            m_MallStoreStatus = MALLSTATUS.OPEN;
            m_field.m_StatusObject.m_MallStore.OpenMallStore();
            StopAllCoroutines();
        }
        else if (m_MallStoreStatus.Equals(MALLSTATUS.ASK_FORALLVTRECEVIED) &&
            Time.time - m_fUpdateTime > Time.deltaTime * 10.0f)
            m_MallStoreStatus = MALLSTATUS.ASK_DATASSYNCHRONOUS;
        else if (m_MallStoreStatus == MALLSTATUS.ASK_FORVTDATA &&
            Time.time - m_fUpdateTime > MAX_ASKFORMALL_TIME)
        {
            m_MallStoreStatus = MALLSTATUS.ASK_OVERTIME;
            GData.PushMessage(721, (byte)SystemWnd.PUSHMSG_MSGBLOCK_TYPE.PUSHMSG_SYSTEM, 0, null);
            StopAllCoroutines();
        }
        else
            return;
        // Restarting the timer after every transition makes each stage measure its own wait; the
        // plain return above leaves the timer running when nothing changes.
        m_fUpdateTime = Time.time;
    }
    void OnDisable()
    {
        // Going back to STANDBY on disable lets the next TryAskForMallStore post a new request.
        m_MallStoreStatus = MALLSTATUS.STANDBY;
    }
    public void TryAskForMallStore()
    {
        if (!m_field.m_StatusObject.OpenMallWnd())
            return;
        // A request is only posted from STANDBY or after a timeout, so repeated calls while one is
        // pending post no duplicate packet.
        if ((m_MallStoreStatus == MALLSTATUS.STANDBY) ||
            m_MallStoreStatus == MALLSTATUS.ASK_OVERTIME)
        {
            m_field.m_StatusObject.m_MallStore.m_MallActivity = this;
            enabled = true;
            m_fUpdateTime = Time.time;
            C2M_AskForMallStoreStatus DataClass = new C2M_AskForMallStoreStatus();
            NetworkTask.PostPacket(DataClass);
            m_MallStoreStatus = MALLSTATUS.ASK_FORVTDATA;
        }
    }
}
