/*
 * Builds an NPC conversation window from an event record and sends the player's answers to the
 * server as TalkEvent packets. Awake hides the status object and every choice control. The first
 * Update runs Init, which fills in the name, the speech and the face art, and lays out choices
 * either as up to three text buttons (action 1) or as icon radio buttons (action 38). Text buttons
 * are wired only when NextPage calls ShowButton, and each NextPageN unwires them before posting
 * its option. Radio choices go through OnSelectionEx, OnConfirm and the hide animation, which then
 * calls the NextPageN matching the chosen index.
 */
using UnityEngine;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Solleren.Tasks.Base;

public class TalkWnd : MonoBehaviour
{
    public MonoBehaviour    m_Face;         // Sprite
    public MonoBehaviour    m_Emot;         // Sprite
    public MonoBehaviour    m_NpcName;      // SpriteText
    public MonoBehaviour    m_Msg;          // UIButton

    public MonoBehaviour    m_Select1;      // UIButton
    public MonoBehaviour    m_Select2;      // UIButton
    public MonoBehaviour    m_Select3;      // UIButton

    /// <summary>
    /// Radio choices for action 38; it must hold at least as many entries as there are filled
    /// choice strings, up to five.
    /// </summary>
    public UIRadioBtn[]     m_SelectEx;

    public UIButton       m_Confirm;

    /// <summary>
    /// Event record that drives the window; it is read on every Init, so it must be set before the
    /// first Update after SetInit(false).
    /// </summary>
    public _EVENTDATA_      m_pEvent;

    bool m_bInit;
    /// <summary>
    /// Number of filled choice strings, 0 to 5, counted in Init and used by every later layout and
    /// dispatch step.
    /// </summary>
    byte m_cSelectCount;
    [HideInInspector]public GameObject m_QuestListExWnd = null;
    public GameObject m_ExitBtn;

    /// <summary>
    /// Passing false makes the next Update run Init again from the current m_pEvent.
    /// </summary>
    public void SetInit(bool bInit)
    {
        m_bInit = bInit;
    }

    void Awake()
    {
        Solleren.FieldTasks.FieldTask fieldTask = (Solleren.FieldTasks.FieldTask)GData.GetTask(TaskType.FieldTask);

        if (null != fieldTask)
        {
            //유저 액션 및 NPC액션 막기
            fieldTask.m_StatusObject.ObjShow(false);
        }

        // Every choice control starts hidden; Init and ShowButton decide which ones appear.
        m_Select1.gameObject.SetActive(false);
        m_Select2.gameObject.SetActive(false);
        m_Select3.gameObject.SetActive(false);
        foreach (UIRadioBtn radio in m_SelectEx)
        {
            radio.gameObject.SetActive(false);
        }
        m_Confirm.gameObject.SetActive(false);
    }

    void Init()
    {
        UIButton face_ui_button = m_Face.GetComponent<UIButton>();
        MeshRenderer face_mesh_render = m_Face.GetComponent<MeshRenderer>();

        UIButton emot_ui_button = m_Emot.GetComponent<UIButton>();
        MeshRenderer emot_mesh_render = m_Emot.GetComponent<MeshRenderer>();

        // Without an event only the face renderer is switched on, and no text, choices or exit
        // button are set.
        if (null == m_pEvent)
        {
            face_mesh_render.enabled = true;

            return;
        }

        // The exit button is shown only when the FLAG_CLOSE_EXIT bit is clear in the event flags.
        if (0 == (m_pEvent.uFlag & _EVENTDATA_.FLAG_CLOSE_EXIT))
        {
            m_ExitBtn.gameObject.SetActive(true);
        }

        if (m_pEvent.id == 1002490 || m_pEvent.id == 1002633 )
        {
            if (QuestButton.GetQuestStateByQuestID(12) == 1 ||
                QuestButton.GetQuestStateByQuestID(12) == 4 ||
                QuestButton.GetQuestStateByQuestID(17) == 1 ||
                QuestButton.GetQuestStateByQuestID(17) == 4 )
            {
                // The loaded copy is parented under the second choice button and drawn slightly in
                // front of it (z -3).
                GameObject tWnd = GData.dataLoadManager.LoadObjectWithCopy(80020U);
                tWnd.transform.parent = m_Select2.transform;
                tWnd.transform.localPosition = new Vector3(0.0f, 0.0f, -3.0f);
            }
        }

        m_Select1.gameObject.SetActive(false);
        m_Select2.gameObject.SetActive(false);
        m_Select3.gameObject.SetActive(false);

        foreach (UIRadioBtn radio in m_SelectEx)
        {
            radio.gameObject.SetActive(false);
        }

        string msg = m_pEvent.pSpeech;

        m_cSelectCount = 0;
        // Counts leading non-empty choices and stops at the first null or empty one, so a gap ends
        // the list; choices A, B, empty, D give a count of 2.
        if (m_pEvent.pSelect[0] != null && m_pEvent.pSelect[0] != string.Empty)
        {
            m_cSelectCount = 1;
            if (m_pEvent.pSelect[1] != null && m_pEvent.pSelect[1] != string.Empty)
            {
                m_cSelectCount = 2;
                if (m_pEvent.pSelect[2] != null && m_pEvent.pSelect[2] != string.Empty)
                {
                    m_cSelectCount = 3;
                    if (m_pEvent.pSelect[3] != null && m_pEvent.pSelect[3] != string.Empty)
                    {
                        m_cSelectCount = 4;
                        if (m_pEvent.pSelect[4] != null && m_pEvent.pSelect[4] != string.Empty)
                        {
                            m_cSelectCount = 5;
                        }
                    }
                }
            }
        }

        m_NpcName.GetComponent<SpriteText>().Text = m_pEvent.pName;
        // Every "%1" in the speech is replaced by the player's display name.
        msg = msg.Replace("%1", GData.PlayerParams.DisplayName);
        m_Msg.GetComponent<UIButton>().Text = msg;

        // With no choices nothing is laid out, which also keeps the action 38 branch from dividing
        // by zero.
        if (m_cSelectCount <= 0)
        {

        }
        else
        if (m_pEvent.nAction == 1)
        {
            if (m_cSelectCount >= 1)
            {
                // Vertical layout in steps of 46: for three choices Select1 sits at y 420, Select2
                // at 328 and Select3 at 236; for two choices Select1 is at 374 and Select2 at 282.
                // The buttons are positioned here but shown only later by ShowButton.
                m_Select1.gameObject.transform.position = gameObject.transform.position + new Vector3(0f, (m_cSelectCount - 1) * 46 + 328, -1f);
                m_Select1.GetComponent<UIButton>().Text = m_pEvent.pSelect[0];

                if (m_cSelectCount >= 2)
                {
                    m_Select2.gameObject.transform.position = gameObject.transform.position + new Vector3(0f, (m_cSelectCount - 3) * 46 + 328, -1f);
                    m_Select2.GetComponent<UIButton>().Text = m_pEvent.pSelect[1];

                    if (m_cSelectCount >= 3)
                    {
                        m_Select3.gameObject.transform.position = gameObject.transform.position + new Vector3(0f, (m_cSelectCount - 5) * 46 + 328, -1f);
                        m_Select3.GetComponent<UIButton>().Text = m_pEvent.pSelect[2];
                    }
                }
            }
        }
        else
        if (m_pEvent.nAction == 38)
        {
            // Centres the radio buttons in a 700-wide row: with 3 choices StartX is about 116.7
            // and x comes out at -233.3, 0 and 233.3; with 2 choices x is -175 and 175.
            float StartX = 700f / m_cSelectCount / 2f;

            for (int i = 0; i < m_cSelectCount; i++)
            {
                // Each radio reads two icon parameters from nParam at indices 2i and 2i+1, so
                // nParam needs at least twice the choice count.
                m_SelectEx[i].SetIcon((uint)m_pEvent.nParam[i * 2], (uint)m_pEvent.nParam[(i * 2) + 1]);
                m_SelectEx[i].controlIsEnabled = true;
                m_SelectEx[i].gameObject.transform.localPosition = new Vector3((1 - m_cSelectCount + 2 * i) * StartX, m_SelectEx[i].gameObject.transform.localPosition.y, m_SelectEx[i].gameObject.transform.localPosition.z);
            }

            // Radio choices appear straight away through the flip-in animation, unlike the text
            // buttons, which wait for ShowButton.
            StartCoroutine(ShowSelectionEx());
        }

        if (m_pEvent.uFaceIcon > 0)
        {
            // Dropping the last decimal digit gives the base face icon: 53 becomes 50. A non-zero
            // last digit (3 here) then selects the emotion overlay under the full id 53.
            face_ui_button.SetIcon(m_pEvent.uFaceIcon / 10U * 10U, true);

            if (face_mesh_render.material.HasProperty("_TintColor"))
            {
                face_mesh_render.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f));
            }

            face_mesh_render.enabled = true;
            emot_mesh_render.enabled = false;

            if (1U <= m_pEvent.uFaceIcon % 10U)
            {
                _ICONDATA_ emot = _GAMEDATA_<uint, _ICONDATA_>.GetData(m_pEvent.uFaceIcon);

                if (null != emot)
                {
                    // The overlay is offset from the face by the icon data's face coordinates and
                    // pulled 0.01 forward so it draws on top.
                    emot_ui_button.transform.position = face_ui_button.transform.position + new Vector3(emot.fFaceX, emot.fFaceY, -0.01f);

                    emot_ui_button.SetIcon(m_pEvent.uFaceIcon, true);

                    if (emot_mesh_render.material.HasProperty("_TintColor"))
                    {
                        emot_mesh_render.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f));
                    }

                    emot_mesh_render.enabled = true;
                }
            }
        }
        else
        {
            // With no face icon both the buttons and the renderers of face and emotion are
            // switched off.
            face_ui_button.enabled = false;
            emot_ui_button.enabled = false;
            face_mesh_render.enabled = false;
            emot_mesh_render.enabled = false;
        }

        if (null != m_QuestListExWnd)
        {
            // Any quest list window still referenced is destroyed once the talk content is built.
            Destroy(m_QuestListExWnd);
        }
    }

    /// <summary>
    /// Shows the radio choices and rotates them from 90 degrees about Y down to face-on over 0.3
    /// seconds, then sets exactly zero to remove any leftover from the last frame.
    /// </summary>
    System.Collections.IEnumerator ShowSelectionEx()
    {
        for (int i = 0; i < m_cSelectCount; ++i)
        {
            m_SelectEx[i].gameObject.SetActive(true);
        }

        float startTime = Time.time;

        while (Time.time < startTime + 0.3f)
        {
            for (int i = 0; i < m_cSelectCount; ++i)
            {
                m_SelectEx[i].transform.eulerAngles = Vector3.Lerp(new Vector3(0f, 90f, 0f), Vector3.zero, (Time.time - startTime) / 0.3f);
            }
            yield return null;
        }

        for (int i = 0; i < m_cSelectCount; ++i)
        {
            m_SelectEx[i].transform.eulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// Finds the first radio whose Value is set; if none is set it does nothing. Otherwise the
    /// message area shows that choice's text and the confirm button appears.
    /// </summary>
    void OnSelectionEx()
    {
        int check;

        for (check = 0; check < m_cSelectCount; ++check)
        {
            if (m_SelectEx[check].Value)
            {
                break;
            }
        }

        if (check >= m_cSelectCount)
        {
            return;
        }

        m_Msg.GetComponent<UIButton>().Text = m_pEvent.pSelect[check];
        m_Confirm.gameObject.SetActive(true);
    }

    void OnConfirm()
    {
        // Confirm is hidden before the check, so with no selection it stays hidden until
        // OnSelectionEx shows it again.
        m_Confirm.gameObject.SetActive(false);

        int check;

        for (check = 0; check < m_cSelectCount; ++check)
        {
            if (m_SelectEx[check].Value)
            {
                break;
            }
        }

        if (check >= m_cSelectCount)
        {
            return;
        }

        // Disabling every radio stops further input while the hide animation runs.
        for (int i = 0; i < m_cSelectCount; ++i)
        {
            m_SelectEx[i].controlIsEnabled = false;
        }

        StartCoroutine(HideSelectionEx(check));
    }

    /// <summary>
    /// Reverses the flip-in over 0.3 seconds, hides the radios, then maps the chosen index 0 to 4
    /// onto NextPage1 to NextPage5.
    /// </summary>
    System.Collections.IEnumerator HideSelectionEx(int check)
    {
        float startTime = Time.time;

        while (Time.time < startTime + 0.3f)
        {
            for (int i = 0; i < m_cSelectCount; ++i)
            {
                m_SelectEx[i].transform.eulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0f, 90f, 0f), (Time.time - startTime) / 0.3f);
            }
            yield return null;
        }

        for (int i = 0; i < m_cSelectCount; ++i)
        {
            m_SelectEx[i].gameObject.SetActive(false);
        }
        
        if (0 == check)
        {
            NextPage1();
        }
        else
        if (1 == check)
        {
            NextPage2();
        }
        else
        if (2 == check)
        {
            NextPage3();
        }
        else
        if (3 == check)
        {
            NextPage4();
        }
        else
        if (4 == check)
        {
            NextPage5();
        }
    }

    void ShowButton()
    {
        // Action 38 uses the radio path, so no text buttons are wired or shown here.
        if (m_pEvent.nAction == 38)
            return;

        MeshRenderer face_mesh_render = m_Face.GetComponent<MeshRenderer>();
        MeshRenderer emot_mesh_render = m_Emot.GetComponent<MeshRenderer>();

        (m_Select1 as UIButton).scriptWithMethodToInvoke = this;
        (m_Select1 as UIButton).methodToInvoke = "NextPage1";

        (m_Select2 as UIButton).scriptWithMethodToInvoke = this;
        (m_Select2 as UIButton).methodToInvoke = "NextPage2";

        (m_Select3 as UIButton).scriptWithMethodToInvoke = this;
        (m_Select3 as UIButton).methodToInvoke = "NextPage3";

        // Only as many buttons as counted choices are activated, at most three.
        if (m_cSelectCount >= 1)
        {
            m_Select1.gameObject.SetActive(true);
        }

        if (m_cSelectCount >= 2)
        {
            m_Select2.gameObject.SetActive(true);
        }

        if (m_cSelectCount >= 3)
        {
            m_Select3.gameObject.SetActive(true);
        }

        // Darkens the face and emotion from the 0.5 grey set in Init to 0.125 while the player
        // chooses.
        if (null != face_mesh_render && face_mesh_render.material.HasProperty("_TintColor"))
        {
            face_mesh_render.material.SetColor("_TintColor", new Color(0.125f, 0.125f, 0.125f));
        }
        if (null != emot_mesh_render && emot_mesh_render.material.HasProperty("_TintColor"))
        {
            emot_mesh_render.material.SetColor("_TintColor", new Color(0.125f, 0.125f, 0.125f));
        }
        
    }

    void Update()
    {
        // Init runs on the first frame rather than in Awake, so fields set after the window is
        // created are in place before it is built.
        if (false == m_bInit)
        {
            Init();
            m_bInit = true;
        }
    }

    void OnDisable()
    {
        // Disabling the window destroys it, so it cannot be hidden and shown again.
        Destroy(gameObject);
    }

    /// <summary>
    /// Advances the talk: with choices it reveals them; without choices it asks the server for the
    /// next page.
    /// </summary>
    void NextPage()
    {
        if (m_cSelectCount > 0)
        {
            ShowButton();
        }
        else
        {
            NetworkTask.PostPacket(new TalkEvent() { type = (byte)TalkEvent.Type.Next, });
        }
    }

    void NextPage1()
    {
        (m_Select1 as UIButton).spriteText.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));

        (m_Select1 as UIButton).scriptWithMethodToInvoke = null;
        (m_Select1 as UIButton).methodToInvoke = string.Empty;

        (m_Select2 as UIButton).scriptWithMethodToInvoke = null;
        (m_Select2 as UIButton).methodToInvoke = string.Empty;

        (m_Select3 as UIButton).scriptWithMethodToInvoke = null;
        (m_Select3 as UIButton).methodToInvoke = string.Empty;

        NetworkTask.PostPacket(new TalkEvent() { type = (byte)TalkEvent.Type.Option1, });
    }

    void NextPage2()
    {
        (m_Select2 as UIButton).spriteText.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));

        (m_Select1 as UIButton).scriptWithMethodToInvoke = null;
        (m_Select1 as UIButton).methodToInvoke = string.Empty;

        (m_Select2 as UIButton).scriptWithMethodToInvoke = null;
        (m_Select2 as UIButton).methodToInvoke = string.Empty;

        (m_Select3 as UIButton).scriptWithMethodToInvoke = null;
        (m_Select3 as UIButton).methodToInvoke = string.Empty;

        NetworkTask.PostPacket(new TalkEvent() { type = (byte)TalkEvent.Type.Option2, });
    }

    void NextPage3()
    {
        (m_Select3 as UIButton).spriteText.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));

        (m_Select1 as UIButton).scriptWithMethodToInvoke = null;
        (m_Select1 as UIButton).methodToInvoke = string.Empty;

        (m_Select2 as UIButton).scriptWithMethodToInvoke = null;
        (m_Select2 as UIButton).methodToInvoke = string.Empty;

        (m_Select3 as UIButton).scriptWithMethodToInvoke = null;
        (m_Select3 as UIButton).methodToInvoke = string.Empty;

        NetworkTask.PostPacket(new TalkEvent() { type = (byte)TalkEvent.Type.Option3, });
    }

    void NextPage4()
    {
        // Options 4 and 5 can only come from the radio path, which has no button wiring to undo.
        NetworkTask.PostPacket(new TalkEvent() { type = (byte)TalkEvent.Type.Option4, });
    }

    void NextPage5()
    {
        NetworkTask.PostPacket(new TalkEvent() { type = (byte)TalkEvent.Type.Option5, });
    }

    //처음 맵으로 나가지도 않았으니 E_CANCEL로 날림.
    void Exit()
    {
        // Sends an Exit-type TalkEvent; nothing is closed locally here.
        TalkEvent packet = new TalkEvent();
        packet.type = (byte)TalkEvent.Type.Exit;
        NetworkTask.PostPacket(packet);
    }

    void OnPressSelectButton1()
    {
        // Press highlights the label in orange; the matching release handler sets it back to
        // white.
        m_Select1.GetComponentInChildren<SpriteText>().SetColor(new Color(1.0f, 0.59607846f, 0.0f, 1.0f));
    }

    void OnPressSelectButton2()
    {
        m_Select2.GetComponentInChildren<SpriteText>().SetColor(new Color(1.0f, 0.59607846f, 0.0f, 1.0f));
    }

    void OnPressSelectButton3()
    {
        m_Select3.GetComponentInChildren<SpriteText>().SetColor(new Color(1.0f, 0.59607846f, 0.0f, 1.0f));
    }

    void OnPressReleaseButton1()
    {
        m_Select1.GetComponentInChildren<SpriteText>().SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
    }

    void OnPressReleaseButton2()
    {
        m_Select2.GetComponentInChildren<SpriteText>().SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
    }

    void OnPressReleaseButton3()
    {
        m_Select3.GetComponentInChildren<SpriteText>().SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
    }
}
