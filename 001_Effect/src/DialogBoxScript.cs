/*
 * Fills one chat line with a name and colored text, and for broadcasts drives a banner that plays
 * queued messages one after another. A broadcast box gets the chat window and the shared queue
 * from BroadcastSet. LateUpdate then steps through dequeue, slide out, wait and slide back,
 * reading positions and durations from the window's ChatControllerScript each frame. When the
 * queue is empty at a dequeue step, the box drops its window reference and destroys itself on the
 * next frame. SendNameFromD lets a line switch the chat window to whispering its sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogBoxScript : MonoBehaviour
{
    public byte MAXCOUNT = 5;
    public GameObject m_chatWnd;
    public SpriteText m_playerName;
    public SpriteText m_playerDialog;
    public UIButton m_nameBtn;

    public bool m_bAvoidReplying;

    protected float fMaxIdleTime = Single.NaN;
    protected float fStartTime = Single.NaN;
    /// <summary>
    /// Set only by BroadcastSet, so plain chat lines never run the flow in LateUpdate.
    /// </summary>
    protected bool bUpdateSelf;

    //Broadcast Flow Control
    protected Queue<BroadcastData> m_BroadcastQueue;
    protected float m_TimeRecord = Single.NaN;
    private BroacastFlow m_CurrentFlowStep;
    public class BroadcastData
    {
        public string pBroadcastName;
        public string pBroadcastContent;
        public Color ContentColor = Color.black;
        public bool bAvoidReplying;

        public BroadcastData(string Name, string Content, Color UseColor, bool AvoidReplying)
        {
            pBroadcastName = Name;
            pBroadcastContent = Content;
            ContentColor = UseColor;
            bAvoidReplying = AvoidReplying;
        }
    }
    private enum BroacastFlow
    {
        Dequeue = 0,
        FlowOut,
        Wait,
        FlowIn,
        EndCheck,
        End
    };

    void Start()
    {

    }

    void LateUpdate()
    {
        if (m_BroadcastQueue != null && bUpdateSelf)
        {
            if (m_chatWnd == null)
            {
                // A box without a chat window destroys itself. The End step causes this by
                // clearing m_chatWnd.
                Destroy(gameObject);
                bUpdateSelf = false;
            }
            else
            {
                ChatControllerScript Flowmanager = m_chatWnd.GetComponent<ChatControllerScript>();
                switch (m_CurrentFlowStep)
                {
                    case BroacastFlow.Dequeue:
                        // An empty queue ends the flow. Once this box is destroyed the
                        // controller's reference compares equal to null, so later broadcasts get a
                        // new box.
                        if (m_BroadcastQueue.Count == 0)
                        {
                            m_CurrentFlowStep = BroacastFlow.End;
                        }
                        else
                        {
                            BroadcastData BroadcastSelect = m_BroadcastQueue.Dequeue();
                            SetDialog(BroadcastSelect.pBroadcastName, BroadcastSelect.pBroadcastContent, BroadcastSelect.ContentColor, BroadcastSelect.bAvoidReplying);
                            m_TimeRecord = Time.time;
                            m_CurrentFlowStep = BroacastFlow.FlowOut;
                        }
                        break;
                    case BroacastFlow.FlowOut:
                        {
                            float Difference = Time.time - m_TimeRecord;
                            // Lerp clamps t to 0..1, so the banner holds at m_BroadcastWait once
                            // the flow-out time has passed.
                            transform.position = Vector3.Lerp(Flowmanager.m_BroadcastStart,
                                                              Flowmanager.m_BroadcastWait,
                                                              Difference / Flowmanager.m_BroadcastFlowOutTime);
                            if (Difference > Flowmanager.m_BroadcastFlowOutTime)
                            {
                                m_TimeRecord = Time.time;
                                m_CurrentFlowStep = BroacastFlow.Wait;
                            }
                        }
                        break;
                    case BroacastFlow.Wait:
                        {
                            float Difference = Time.time - m_TimeRecord;
                            //Stay
                            if (Difference > Flowmanager.m_BroadcastWaitTime)
                            {
                                m_TimeRecord = Time.time;
                                m_CurrentFlowStep = BroacastFlow.FlowIn;
                            }
                            else transform.position = Flowmanager.m_BroadcastWait;
                        }
                        break;
                    case BroacastFlow.FlowIn:
                        {
                            float Difference = Time.time - m_TimeRecord;
                            transform.position = Vector3.Lerp(Flowmanager.m_BroadcastWait,
                                                              Flowmanager.m_BroadcastStart,
                                                              Difference / Flowmanager.m_BroadcastFlowInTime);
                            if (Difference > Flowmanager.m_BroadcastFlowInTime)
                            {
                                m_TimeRecord = Time.time;
                                // Back at the dequeue step, the next queued message starts on the
                                // following frame.
                                m_CurrentFlowStep = BroacastFlow.Dequeue;
                            }
                        }
                        break;
                    case BroacastFlow.End:
                        m_chatWnd = null;
                        break;
                }
            }
        }
    }

    protected void SetDialog(string pPlayerName, string pPlayerDialog, Color textColor, bool bAvoidReplying)
    {
        m_playerDialog.Text = pPlayerDialog;
        m_playerDialog.Color = textColor;

        // m_bAvoidReplying becomes true only when the flag is passed and a name button exists; in
        // that case the button icon switches to 16.
        if (m_bAvoidReplying = bAvoidReplying && m_nameBtn != null)
        {
            m_nameBtn.SetIcon(16);
        }
        if (m_playerName != null)
        {
            m_playerName.Text = pPlayerName;
        }
    }

    public void BroadcastSet(GameObject chatWnd, Queue<BroadcastData> PointQueue)
    {
        m_chatWnd = chatWnd;
        m_BroadcastQueue = PointQueue;
        bUpdateSelf = true;
    }

    /// <summary>
    /// Public variant for plain lines. It also stores the chat window that SendNameFromD reaches
    /// back to.
    /// </summary>
    public void SetDialog(GameObject chatWnd, string pPlayerName, string pPlayerDialog, Color textColor, bool bAvoidReplying)
    {
        m_chatWnd = chatWnd;
        m_playerDialog.Text = pPlayerDialog;
        m_playerDialog.Color = textColor;

        if (m_bAvoidReplying = bAvoidReplying && m_nameBtn != null)
        {
            m_nameBtn.SetIcon(16);
        }
        if (m_playerName != null)
        {
            m_playerName.Text = pPlayerName;
        }
    }

    /// <summary>
    /// Switches the chat window to Secret and makes this line's name the whisper target, unless
    /// replying is off or the name is empty.
    /// </summary>
    public void SendNameFromD()
    {
        if (m_bAvoidReplying) return;

        ChatControllerScript obj = m_chatWnd.GetComponent<ChatControllerScript>();
        if (m_playerName.Text != string.Empty)
        {
            obj.ChangeSpeakToSecret();
            obj.m_channelShortcut.spriteText.Text = m_playerName.Text;
            obj.m_bSecrect = true;
        }
    }
}
