/*
 * Settings window that keeps player options in PlayerPrefs: three sliders (BGM volume,
 * sound-effect volume, simplify) and eight on/off toggles, whose saved values are also readable
 * through public static getters. Awake seeds the slider defaults from the saved values and hooks
 * their change delegates, and Start fills titles, toggle states and labels from the string table.
 * Each change handler writes its pref at once and sets m_bNeedSave, and OnDisable calls
 * PlayerPrefs.Save only when that flag is set. Other buttons post a map-subset change, go back to
 * character select, disconnect to the main menu, or open a report page.
 */
using UnityEngine;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network;
using Oblefen.GameData;
using Oblefen.OblefenOauth;

public class SystemWnd : MonoBehaviour {

    /// <summary>
    /// PlayerPrefs keys shared by the change handlers, which write them, and the static getters,
    /// which read them; renaming one loses the value saved under the old key.
    /// </summary>
    private const string PREF_BGM = "BGM";
    private const string PREF_SOUND = "Sound";
    private const string PREF_SIMPLIFY = "Simplify";
    private const string PREF_TITLE_NAME = "TitleName";
    private const string PREF_EXP = "Exp";
    private const string PREF_JOB_EXP = "JobExp";
    private const string PREF_ITEM = "Item";
    private const string PREF_TRADE = "Trade";
    private const string PREF_GROUP = "Group";
    private const string PREF_FRIEND = "Friend";
    private const string PREF_GUILD = "Guild";

    /// <summary>
    /// Chat type of a pushed note (ENPRT_SendNote.cChatType). It is also the note's print type in
    /// chat, so it follows LOGCMD_CHAT.CHATTYPE: WORLD is BORADCAST and SYSTEM is SYSTEM, and WORLD
    /// through EVENT are cast to ChatControllerScript.ChatChannel.
    /// </summary>
    public enum PUSHMSG_MSGBLOCK_TYPE : byte {
        PUSHMSG_WORLD   = 5,
        PUSHMSG_SYSTEM  = 6,
        PUSHMSG_EVENT   = 7,
        PUSHMSG_ITEM    = 8,
    }

    public UISlider         m_BGMVolume;
    public UISlider         m_SoundVolume;
    public UISlider         m_SimplifyVolume;

    /// <summary>
    /// Start and ChangeShunt both index six entries, so this array needs at least six buttons;
    /// index i stands for subset i + 1.
    /// </summary>
    public UIRadioBtn[]       m_Shunt;

    public UIStateToggleBtn   m_BtnTitleName;
    public UIStateToggleBtn   m_BtnExp;
    public UIStateToggleBtn   m_BtnJobExp;
    public UIStateToggleBtn   m_BtnItem;
    public UIStateToggleBtn   m_BtnTrade;
    public UIStateToggleBtn   m_BtnGroup;
    public UIStateToggleBtn   m_BtnFriend;
    public UIStateToggleBtn   m_BtnGuild;

    public SpriteText[]       m_TextTitles;
    public SpriteText[]       m_TextSubTitles;    
    public SpriteText         m_TextTitleName;
    public SpriteText         m_TextExp;
    public SpriteText         m_TextJobExp;
    public SpriteText         m_TextItem;
    public SpriteText         m_TextTrade;
    public SpriteText         m_TextGroup;
    public SpriteText         m_TextFriend;
    public SpriteText         m_TextGuild;       

    /// <summary>
    /// Tracks visibility only for the parameterless ObjShow toggle; it is not read back from
    /// gameObject.activeSelf.
    /// </summary>
    bool                      m_bShow = false;

    /// <summary>
    /// Fetched in Awake. SliderBGMChanged and ChangeCharacter use it without a null check.
    /// </summary>
    FieldTask                 m_Field = null;

    /// <summary>
    /// Dirty flag so that OnDisable writes prefs to disk only after something changed, not every
    /// time the window closes.
    /// </summary>
    bool                      m_bNeedSave = false;

    /// <summary>
    /// Start runs after Awake, so the sliders are already set up here; this fills only text and
    /// toggle states. A toggle whose pref was never saved reads as enabled, because the getters
    /// default to 1.
    /// </summary>
    void Start() {
        for (uint i = 0; i < m_TextTitles.Length; ++i) {
            m_TextTitles[i].Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2113 + i).pString;
        }
        for (uint i = 0; i < m_TextSubTitles.Length; ++i) {
            m_TextSubTitles[i].Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2119 + i).pString;
        }
        if (IsTitleNameMsgEnable()) {
            m_BtnTitleName.SetToggleState( 1 );
            m_TextTitleName.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2103).pString;
        } else {
            m_BtnTitleName.SetToggleState( 0 );
            m_TextTitleName.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2104).pString;
        }
        
        if (IsExpMsgEnable()) {
            m_BtnExp.SetToggleState( 1 );
            m_TextExp.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2103).pString;
        } else {
            m_BtnExp.SetToggleState( 0 );
            m_TextExp.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2104).pString;
        }

        if (IsJobExpMsgEnable()) {
            m_BtnJobExp.SetToggleState(1);
            m_TextJobExp.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2103).pString;
        } else {
            m_BtnJobExp.SetToggleState(0);
            m_TextJobExp.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2104).pString;
        }

        if (IsItemMsgEnable()) {
            m_BtnItem.SetToggleState( 1 );
            m_TextItem.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2103).pString;
        } else {
            m_BtnItem.SetToggleState( 0 );
            m_TextItem.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2104).pString;
        }

        if (IsTradeFuncEnable()) {
            m_BtnTrade.SetToggleState( 1 );
            m_TextTrade.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2105).pString;
        } else {
            m_BtnTrade.SetToggleState( 0 );
            m_TextTrade.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2106).pString;
        }

        if (IsGroupFuncEnable()) {
            m_BtnGroup.SetToggleState( 1 );
            m_TextGroup.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2107).pString;
        } else {
            m_BtnGroup.SetToggleState( 0 );
            m_TextGroup.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2108).pString;
        }

        if( IsFriendFuncEnable() ) {
            m_BtnFriend.SetToggleState( 1 );
            m_TextFriend.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2109).pString;
        } else {
            m_BtnFriend.SetToggleState( 0 );
            m_TextFriend.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2110).pString;
        }
        if( IsGuildFuncEnable() ) {
            m_BtnGuild.SetToggleState( 1 );
            m_TextGuild.Text= _GAMEDATA_<uint, _STRINGDATA_>.GetData(2111).pString;
        } else {
            m_BtnGuild.SetToggleState( 0 );
            m_TextGuild.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2112).pString;
        }

        // The bound is a fixed 6 rather than m_Shunt.Length, so a shorter array throws here.
        for (uint i = 0; i < 6u; ++i) {
            m_Shunt[i].Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2696+i).pString;
        }
    }
    /// <summary>
    /// Slider defaults are set here, before the delegates are attached.
    /// </summary>
    void Awake() {
        m_BGMVolume.defaultValue = GetBGMVolume();
        m_SoundVolume.defaultValue = GetSEVolume();
        // Saved simplify values run from 1 to 8, and the slider runs from 0 to 1. The default of 4
        // gives (4 - 1) / 7 ≈ 0.43. A saved value of 8 gives 1, and 1 gives 0.
        m_SimplifyVolume.defaultValue = (GetSimplifyVolume() - 1.0f) / 7.0f ;

        m_BGMVolume.SetValueChangedDelegate(new EZValueChangedDelegate(SliderBGMChanged));
        m_SoundVolume.SetValueChangedDelegate(new EZValueChangedDelegate(SliderSEChanged));
        m_SimplifyVolume.SetValueChangedDelegate(new EZValueChangedDelegate(SliderSimplifyChanged));

        m_Field = (FieldTask)GData.GetTask(TaskType.FieldTask);
    }
    /// <summary>
    /// Turning the window off through ObjShow(false) calls this, so closing the window is the point
    /// where pending prefs are flushed to disk.
    /// </summary>
    void OnDisable() {
        if(!m_bNeedSave) {
            return;
        }
        PlayerPrefs.Save();
        m_bNeedSave = false;
    }

    public void ObjShow( bool bShow ) {
        gameObject.SetActive(bShow);
        m_bShow = bShow;
    }
    /// <summary>
    /// Flips whatever was last passed to ObjShow(bool). It starts false, so the first call shows
    /// the window.
    /// </summary>
    public void ObjShow() {
        ObjShow( !m_bShow );
    }

    /// <summary>
    /// Scans all six radio buttons: each selected one turns white and writes its 1-based index into
    /// cSubSet, so if several are set the last wins. If none is set, cSubSet keeps the value it has
    /// when the message is created. Unselected buttons turn black.
    /// </summary>
    void ChangeShunt() {
        CMD_ChangeMapByClient msg = new CMD_ChangeMapByClient();

        for (byte i = 1; i <= 6; ++i) {
            if (m_Shunt[i - 1].Value) {
                m_Shunt[i - 1].spriteText.color = Color.white;
                // Appending an empty string leaves the text unchanged but passes it through the
                // Text setter again after the colour change.
                m_Shunt[i-1].Text += string.Empty;
                msg.cSubSet = i;
            } else {                
                m_Shunt[i - 1].spriteText.color = Color.black;
                m_Shunt[i - 1].Text += string.Empty;
            }
        }

        NetworkTask.PostPacket(msg);
        // The window is closed through the parent's MainStatus, which must exist on the parent
        // object.
        gameObject.transform.parent.gameObject.GetComponent<MainStatus>().CloseWnd();
    }

    /// <summary>
    /// The field task's late-update handler is switched to GameToSelect before the network task is
    /// told to disconnect.
    /// </summary>
    void ChangeCharacter() {
        m_Field.SetLateUpdateHandler((uint)FieldTask.LateUpdateTask.GameToSelect);
        GData.PostMessage(TaskType.NetworkTask,                
                          NetworkTask.MessageHandle_Disconnect, null);
    }

    void BackMainMenu() {
        // The disconnect packet is posted first, then the field task is told to disconnect
        // synchronously, before it can take the closed link for a lost one.
        CMD_Disconnect msg = new CMD_Disconnect();
        NetworkTask.PostPacket( msg );
        GData.PostMessage(TaskType.FieldTask,
                          FieldTask.Message_preExit,
                          null);
    }    

    /// <summary>
    /// The link is picked by the debug flag, and "_en" is appended when the English flag is set.
    /// With OAuth login, that link is opened with a login token; any other login type opens
    /// PatchManager's own ReportURL.
    /// </summary>
    void OnSetReport() {
        string ReportURL = (GData.PatchManager.bReportDebug ? "http://203.0.113.82:83/CustomerService/return_question_all.aspx" : "http://www.support.example/service/return_question_all.aspx") + (GData.PatchManager.bReportEnglish ? "_en" : string.Empty);
        if(GData.PatchManager.LoginType.Equals(C2A_RequestOauthActive.LOGINTYPE.LOGIN_TYPE_OAUTH)) {
            OblefenOauth.OpenReportUrl(ReportURL, gameObject.name, OblefenOauth.GetLoginToken(1), 1, true);
        }
        else {
            OblefenOauth.OpenUrl(GData.PatchManager.ReportURL, true);
        }
      
    }

    /// <summary>
    /// GetComponentsInChildren is passed true, so inactive children count too. The code sets the
    /// first two sources found and assumes the camera has at least two.
    /// </summary>
    void SliderBGMChanged( IUIObject obj ) {
        AudioSource[] tArr = m_Field.MainCamera.GetComponentsInChildren<AudioSource>(true);
        
        // The volume goes to the sound manager's master volume under the same key as the pref, and
        // to the two sources directly, so the change is heard straight away.
        GData.SoundManager.setMasterVolume( PREF_BGM, m_BGMVolume.Value );
        tArr[0].volume = m_BGMVolume.Value;
        tArr[1].volume = m_BGMVolume.Value;
        PlayerPrefs.SetFloat( PREF_BGM, m_BGMVolume.Value );
        m_bNeedSave = true;
    }
    /// <summary>
    /// One slider drives the EFFECT, EVENT and SYSTEM groups together; no separate value is stored
    /// for each group.
    /// </summary>
    void SliderSEChanged( IUIObject obj ) {
        GData.SoundManager.SetGroupVolume( SEPlayer.SETYPE.EFFECT, m_SoundVolume.Value );
        GData.SoundManager.SetGroupVolume( SEPlayer.SETYPE.EVENT, m_SoundVolume.Value );
        GData.SoundManager.SetGroupVolume( SEPlayer.SETYPE.SYSTEM, m_SoundVolume.Value );

        PlayerPrefs.SetFloat( PREF_SOUND, m_SoundVolume.Value );
        m_bNeedSave = true;
    }
    void SliderSimplifyChanged( IUIObject obj ) {
        // The inverse of the mapping in Awake: slider 0 stores 1, slider 1 stores 8, and 0.5
        // stores 4.5.
        PlayerPrefs.SetFloat( PREF_SIMPLIFY, m_SimplifyVolume.Value * 7.0f + 1.0f );
        m_bNeedSave = true;
    }

    /// <summary>
    /// These buttons set the slider and call the handler directly with null. The handlers never
    /// read their argument, so the pref is written and m_bNeedSave is set exactly as for a drag.
    /// </summary>
    void BGMMax() {
        m_BGMVolume.Value = 1.0f;
        SliderBGMChanged( null );
    }
    void BGMMin() {
        m_BGMVolume.Value = 0.0f;
        SliderBGMChanged( null );
    }

    void SEMax() {
        m_SoundVolume.Value = 1.0f;
        SliderSEChanged( null );
    }

    void SEMin() {
        m_SoundVolume.Value = 0.0f;
        SliderSEChanged( null );
    }

    void SimplifyMax() {
        m_SimplifyVolume.Value = 1.0f;
        SliderSimplifyChanged( null );
    }

    void SimplifyMin() {
        m_SimplifyVolume.Value = 0.0f;
        SliderSimplifyChanged( null );
    }

    /// <summary>
    /// StateNum is stored as it is, and any nonzero state counts as enabled. The eight toggle
    /// handlers follow this same pattern, each with its own key and label pair.
    /// </summary>
    void SetTogBtnTitleName() {        
        PlayerPrefs.SetInt( PREF_TITLE_NAME, m_BtnTitleName.StateNum );

        if (m_BtnTitleName.StateNum != 0 ) {
            m_TextTitleName.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2103).pString;
        } else {
            m_TextTitleName.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2104).pString;
        }
        m_bNeedSave = true;
    }

    void SetTogBtnExp() {        
        PlayerPrefs.SetInt( PREF_EXP, m_BtnExp.StateNum );

        if (m_BtnExp.StateNum != 0 ) {
            m_TextExp.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2103).pString;
        } else {
            m_TextExp.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2104).pString;
        }
        m_bNeedSave = true;
    }


    void SetTogBtnJobExp() {
        PlayerPrefs.SetInt( PREF_JOB_EXP, m_BtnJobExp.StateNum );

        if (m_BtnJobExp.StateNum != 0 ) {
            m_TextJobExp.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2103).pString;
        } else {
            m_TextJobExp.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2104).pString;
        }
        m_bNeedSave = true;
    }

    void SetTogBtnItem() {
        PlayerPrefs.SetInt( PREF_ITEM, m_BtnItem.StateNum );

        if (m_BtnItem.StateNum != 0 ) {
            m_TextItem.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2103).pString;
        } else {
            m_TextItem.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2104).pString;
        }
        m_bNeedSave = true;
    }

    /// <summary>
    /// From here on, each toggle pairs with its own on/off strings, while the four toggles above
    /// share one pair.
    /// </summary>
    void SetTogBtnTrade() {
        PlayerPrefs.SetInt( PREF_TRADE, m_BtnTrade.StateNum );

        if (m_BtnTrade.StateNum != 0 ) {
            m_TextTrade.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2105).pString;
        } else {
            m_TextTrade.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2106).pString;
        }
        m_bNeedSave = true;
    }

    void SetTogBtnGroup() {
        PlayerPrefs.SetInt( PREF_GROUP, m_BtnGroup.StateNum );

        if (m_BtnGroup.StateNum != 0 ) {
            m_TextGroup.Text= _GAMEDATA_<uint, _STRINGDATA_>.GetData(2107).pString;
        } else {
            m_TextGroup.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2108).pString;
        }
        m_bNeedSave = true;
    }

    void SetTogBtnFriend() {
        PlayerPrefs.SetInt( PREF_FRIEND, m_BtnFriend.StateNum );

        if (m_BtnFriend.StateNum != 0 ) {
            m_TextFriend.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2109).pString;
        } else {
            m_TextFriend.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2110).pString;
        }
        m_bNeedSave = true;
    }

    public void SetTogBtnGuild() {
        PlayerPrefs.SetInt( PREF_GUILD, m_BtnGuild.StateNum );

        if (m_BtnGuild.StateNum != 0 ) {
            m_TextGuild.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2111).pString;
        } else {
            m_TextGuild.Text =_GAMEDATA_<uint, _STRINGDATA_>.GetData(2112).pString;
        }
        m_bNeedSave = true;
    }

    /// <summary>
    /// The default of 1 means a missing key reads as enabled; only a stored 0 disables the option.
    /// </summary>
    public static bool IsTitleNameMsgEnable() {
        return PlayerPrefs.GetInt( PREF_TITLE_NAME, 1 ) == 0 ? false : true;
    }
    public static bool IsExpMsgEnable() {
        return PlayerPrefs.GetInt( PREF_EXP, 1 ) == 0 ? false : true;
    }
    public static bool IsJobExpMsgEnable() {
        return PlayerPrefs.GetInt( PREF_JOB_EXP, 1 ) == 0 ? false : true;
    }
    public static bool IsItemMsgEnable() {
        return PlayerPrefs.GetInt( PREF_ITEM, 1 ) == 0 ? false : true;
    }
    public static bool IsTradeFuncEnable() {
        return PlayerPrefs.GetInt( PREF_TRADE, 1 ) == 0 ? false : true;
    }
    public static bool IsGroupFuncEnable() {
        return PlayerPrefs.GetInt( PREF_GROUP, 1 ) == 0 ? false : true;
    }
    public static bool IsFriendFuncEnable() {
        return PlayerPrefs.GetInt( PREF_FRIEND, 1 ) == 0 ? false : true;
    }
    public static bool IsGuildFuncEnable() {
        return PlayerPrefs.GetInt( PREF_GUILD, 1 ) == 0 ? false : true;
    }
    /// <summary>
    /// Both volumes default to full (1.0) when nothing has been saved.
    /// </summary>
    public static float GetBGMVolume() {
        return PlayerPrefs.GetFloat( PREF_BGM, 1.0f );
    }
    public static float GetSEVolume() {
        return PlayerPrefs.GetFloat( PREF_SOUND, 1.0f );
    }
    /// <summary>
    /// Returns the stored 1 to 8 value, not the 0 to 1 slider position. It defaults to 4 when
    /// nothing has been saved.
    /// </summary>
    public static float GetSimplifyVolume() {
        return PlayerPrefs.GetFloat(PREF_SIMPLIFY, 4.0f );
    }
    /// <summary>
    /// The square of the simplify value; the default of 4 gives 16. This is an instance method,
    /// although it reads only static state.
    /// </summary>
    public float GetSimplifyDistanceDouble(){
        return GetSimplifyVolume() * GetSimplifyVolume();
    }
    /// <summary>
    /// This hands control back to the parent's MainStatus through OpenSystemWnd; nothing is hidden
    /// or saved here directly.
    /// </summary>
    void CloseButton() {
        transform.parent.GetComponent<MainStatus>().OpenSystemWnd();
    }
};
