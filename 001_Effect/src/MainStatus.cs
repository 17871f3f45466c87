/*
 * Builds and drives the main in-game HUD: the status bar, the slide-out menu, the quick and emote
 * bars, the news badge and the full-screen windows opened from the menu. Awake swaps most window
 * prefab fields for instantiated copies parented under this object, shifts top and bottom elements
 * by a GUI alignment offset and hides nearly everything, and Start then links the copies and fills
 * the news badge. Most Open methods go through OpenWnd, which closes every shared window
 * (CloseWnd) and destroys the on-demand ones (DestroyWnd), then report whether the caller should
 * show its window and the dark backdrop m_MenuBlack. The attribute, map, monster library and help
 * windows are instead created on demand into the n_ fields and destroyed to close. Lock flags in
 * m_bWndOpen and m_bBtnOpen are set through SwitchUI and the switch properties, and the
 * target-player methods post CMD_RequestTargetAction packets for the stored focus player id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using Solleren.Network.Protocols;
using Solleren.NetworkTasks;
using Solleren.GUI.VirtualPad;
using Solleren.Tasks;
using Solleren.FieldTasks;
using Oblefen.GameData;

public class MainStatus : MonoBehaviour {
    public SelfStatus m_SelfStatus;
    /// <summary>
    /// Stays a prefab: OpenAttribWnd instantiates it into n_AttribWnd on each open, and the copy is
    /// destroyed to close it.
    /// </summary>
    public AttribWnd m_AttribWnd;
    public QuestWnd m_QuestWnd;
    /// <summary>
    /// Assigned a prefab in the Inspector, then replaced in Awake by its instantiated copy, as are
    /// most window fields here. After Awake they refer to scene objects parented under this
    /// transform, not to prefabs.
    /// </summary>
    public ItemWnd m_ItemWnd;
    /// <summary>
    /// Stays a prefab, instantiated into n_MapWnd by OpenMapWnd.
    /// </summary>
    public MapWnd m_MapWnd;
    public QuickWndSet m_QuickWndSet;
    public UIScrollList m_MenuScroll;
    public QuickWnd m_QuickWnd1;
    public QuickWnd m_QuickWnd2;
    public QuickWnd m_QuickWnd3;
    public SkillWnd m_SkillWnd;
    public EquipmentWnd m_EquipmentWnd;
    public GroupWnd m_GroupWnd;
    public PetWnd m_PetWnd;
    public SubsetWnd m_SubsetWnd;
    public ChatControllerScript m_ChatWnd;
    public FriendGroupWnd m_FriendGroupWnd;
    public GuildWnd m_GuildWnd;
    /// <summary>
    /// Stays a prefab, instantiated into n_MonsterLibraryWnd by OpenMonsterLibraryWnd.
    /// </summary>
    public MonsterLibrary m_MonsterLibraryWnd;
    public SystemWnd m_SystemWnd;
    /// <summary>
    /// Stays a prefab, instantiated into n_HelpWnd by OpenHelpWnd.
    /// </summary>
    public HelpWnd m_HelpWnd;
    public InstantMsgWnd m_InstantMsgWnd;
    public ChatWnd m_MiniChatWnd;
    public MallStore m_MallStore;
    public GameObject m_ActionWnd;
    public GameObject m_EmotWnd;
    public GameObject m_MenuWnd;
    public GameObject m_MenuBlack;
    public GameObject m_QuickEmotWnd;
    public GameObject m_QuickWnd;
    public GameObject m_EmotArrow;
    public GameObject m_MenuArrow;
    public GameObject m_JobArrow;
    public GameObject m_QuickArrow;
    public NewsWnd m_NewsWnd;
    public BeginnerTutorial m_Beginner;
    public JobMenu m_JobMenu;
    public TradeWnd m_TradeWnd;
    public ExInviteCollection m_ExInviteWnd;
    public QuestRecommendWnd m_QuestRecommendWnd;
    public BuffWnd m_BuffWnd;
    /// <summary>
    /// Not set from the Inspector; Awake loads a copy through the data load manager.
    /// </summary>
    VItemWnd m_VItemWnd;
    public QuestProgressWnd m_QuestProgress;
    public SpriteText m_QuestProgressText;
    public QuestP m_QuestP;

    /// <summary>
    /// These buttons are moved in Awake and toggled by UpdateInfoWnd and the menu methods, so each
    /// must be non-null by the time Awake runs.
    /// </summary>
    [HideInInspector]
    public UIButton	m_NewsBtn;
    [HideInInspector]
    public UIButton	m_NewsNumber;
    [HideInInspector]
    public UIButton	m_StatusMenuBtn;
    [HideInInspector]
    public UIButton	m_QuickEmotBtn;
    [HideInInspector]
    public UIButton	m_QuickWndBtn;

    public UIListItemContainer[]	m_BeginnerBtn;
    /// <summary>
    /// Index 0 belongs to the map entry and index 1 to the quest entry; MapWndSwitch and
    /// QuestWndSwitch grey them by swapping the shader.
    /// </summary>
    public UIButton[]		m_LockMenuBtn;
    /// <summary>
    /// Awake moves this by twice the alignment offset, not once.
    /// </summary>
    public GameObject		m_StatusLV;
    public GameObject		m_JobWnd;

    /// <summary>
    /// Fetched in Start; the cast and invite handlers use it, so they must not run before Start.
    /// </summary>
    public FieldTask m_Field;
    /// <summary>
    /// Starts false, so the first parameterless ObjShow call shows the HUD.
    /// </summary>
    bool m_bShow;
    /// <summary>
    /// Set during the monster scan in OpenQuestRecommendWnd and cleared again when that method acts
    /// on it.
    /// </summary>
    bool m_bQuestProgress;
    /// <summary>
    /// Passed to OpenWnd; it only matters when m_bDoubleClickClose is false, and then it lets a
    /// window that is already active be shown again.
    /// </summary>
    public bool m_bReOpen;
    /// <summary>
    /// Set to true in Start.
    /// </summary>
    public bool m_bOpenQP;

    void Awake()
    {
        // The offset is computed first because every shift below uses it. Elements that get it
        // added move up by it, subtracted ones move down; with an offset of 10, m_SelfStatus moves
        // to y+10 and m_StatusLV to y-20.
        alignUp = new Vector3(0,GData.gameMainObject.guiController.GetAlignOffset(),0);
        // The field now points to the clone, so the prefab reference is gone; InitializeItemSlots
        // runs on the clone at once, before anything else touches it.
        m_ItemWnd = (ItemWnd)Instantiate(m_ItemWnd);
        m_ItemWnd.InitializeItemSlots();
        m_QuestWnd = (QuestWnd)Instantiate(m_QuestWnd);
        m_SkillWnd = (SkillWnd)Instantiate(m_SkillWnd);
        m_EquipmentWnd = (EquipmentWnd)Instantiate(m_EquipmentWnd);
        m_PetWnd = (PetWnd)Instantiate(m_PetWnd);
        m_SubsetWnd = (SubsetWnd)Instantiate(m_SubsetWnd);
        m_FriendGroupWnd = (FriendGroupWnd)Instantiate(m_FriendGroupWnd);			
        m_GuildWnd = (GuildWnd)Instantiate(m_GuildWnd);
        m_SystemWnd = (SystemWnd)Instantiate(m_SystemWnd);
        m_InstantMsgWnd = (InstantMsgWnd)Instantiate(m_InstantMsgWnd);
        m_Beginner = (BeginnerTutorial)Instantiate(m_Beginner);
        m_MallStore = (MallStore)Instantiate(m_MallStore);
        // Replaces Unity's default "(Clone)" name on the copy with a fixed name.
        m_MallStore.name = "MallStoreWnd";
        // Links the store to the instantiated item window, not the prefab, because the field was
        // reassigned just above.
        m_MallStore.m_OwnerPackage = m_ItemWnd;
        m_TradeWnd = (TradeWnd)Instantiate(m_TradeWnd);
        // Loaded as a copy from the GUI data path, not from an Inspector prefab, so it exists only
        // from this point on.
        m_QuestRecommendWnd = 
            GData.dataLoadManager.LoadObjectWithCopy("QuestRecommendWnd", "Data/GUI/QuestWnd/").GetComponent<QuestRecommendWnd>();
        m_BuffWnd = (BuffWnd)Instantiate(m_BuffWnd);
        m_VItemWnd = GData.dataLoadManager.LoadObjectWithCopy("VItemWnd", "Data/GUI/ItemWnd/").GetComponent<VItemWnd>();
        // Parenting lets each window follow this transform, so ObjShow's depth change moves all of
        // them together. m_MiniChatWnd, m_QuestProgress and m_QuestP are scene objects that are
        // only reparented, not instantiated.
        m_ItemWnd.transform.parent = transform;
        m_QuestWnd.transform.parent = transform;
        m_SkillWnd.transform.parent = transform;
        m_EquipmentWnd.transform.parent = transform;
        m_PetWnd.transform.parent = transform;
        m_SubsetWnd.transform.parent = transform;
        m_FriendGroupWnd.transform.parent = transform;
        m_GuildWnd.transform.parent = transform;
        m_SystemWnd.transform.parent = transform;
        m_InstantMsgWnd.transform.parent = transform;
        m_MiniChatWnd.transform.parent = transform;
        m_Beginner.transform.parent = transform;
        m_MallStore.transform.parent = transform;
        m_TradeWnd.transform.parent = transform;
        m_QuestRecommendWnd.transform.parent = transform;
        m_BuffWnd.transform.parent = transform;
        m_VItemWnd.transform.parent = transform;
        m_QuestProgress.transform.parent = transform;
        m_QuestP.transform.parent = transform;

        // These elements are placed for the default layout, so each is shifted once by the
        // alignment offset, in the direction of the edge it sits near.
        m_SelfStatus.transform.position	+= alignUp;
        m_StatusLV.transform.position	-= alignUp*2;
        m_InstantMsgWnd.transform.position	-= alignUp;
        m_JobMenu.transform.position	-= alignUp;
        m_JobWnd.transform.position	+= alignUp;
        m_NewsWnd.transform.position	+= alignUp;
        m_StatusMenuBtn.transform.position	+= alignUp;
        m_NewsBtn.transform.position		+= alignUp;
        m_QuickEmotBtn.transform.position	-= alignUp;
        m_QuickWndBtn.transform.position	+= alignUp;
        m_BuffWnd.transform.position	+= alignUp;
        m_QuestProgress.transform.position += alignUp;
        m_GroupWnd.transform.position -= alignUp;

        Oblefen.Utilities.Utilities.setActive(m_SelfStatus.m_StaticVIP.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_SelfStatus.m_StaticSubset.gameObject,false);
        Oblefen.Utilities.Utilities.setActive(m_SelfStatus.m_QuestSimpleWnd.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_SelfStatus.m_QuestSimpleBtn.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_HelpBtn.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_FriendGroupWnd.gameObject, false);
        // Needs at least two entries in m_SwapBtn. Unity runs Destroy at the end of the frame, not
        // at once.
        Destroy(m_SwapBtn[1].gameObject);

        // Hides the shared windows before the remaining panels are deactivated one by one.
        CloseWnd();
        Oblefen.Utilities.Utilities.setActive(m_QuestProgress.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_QuestP.gameObject, true);
        Oblefen.Utilities.Utilities.setActive(m_MenuWnd.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_QuickEmotWnd.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_QuickWnd.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_NewsWnd.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_TradeWnd.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_ExInviteWnd.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_TargetPlayerWnd.gameObject, false);
        Oblefen.Utilities.Utilities.setActive(m_TargetPlayerBtn.gameObject, false);

        // New bool arrays start all false, so every window and quick button is unlocked here;
        // SwitchUI and the switch properties can lock them later.
        for (int i = 0; i < m_bWndOpen.Length; i++) {
            m_bWndOpen[i] = true;
        }
        for (int i = 0; i < m_bBtnOpen.Length; i++) {
            m_bBtnOpen[i] = true;
        }
    }

    /// <summary>
    /// Runs after every Awake, so m_EquipmentWnd already holds the instantiated copy when it is
    /// handed to the item window.
    /// </summary>
    void Start() {
        m_ItemWnd.m_EquipmentWnd = m_EquipmentWnd;
        Oblefen.Utilities.Utilities.setActive(m_BuffWnd.gameObject,false);
        // Every later use of m_Field, in casting, invites and focus changes, depends on this
        // lookup.
        m_Field = (FieldTask)GData.GetTask(TaskType.FieldTask);
        // Must come before UpdateInfoWnd, which reads m_ActivityQuest.Count from this window.
        m_QuestRecommendWnd.UpdateData();
        UpdateInfoWnd();
        m_NewsWnd.Load();
        m_bOpenQP = true;
    }

    /// <summary>
    /// Refreshes the news button and its number badge from three sources: unspent basic points,
    /// unspent points of the current job, and active recommended quests. A counter whose source is
    /// zero is reset, and the button is shown only while some source is positive and both
    /// quick-button locks are open. The badge shows the sum of the three counters as UpdateInfo
    /// leaves them; with counters 2, 0 and 1 it reads "3".
    /// </summary>
    public void UpdateInfoWnd()
    {
        if (GData.PlayerParams.m_uBasicPoint == 0) {
            m_NewsWnd.m_nAtt = 0;
        }
        // m_Jobs is indexed by the id of the player's current job.
        if (GData.PlayerParams.m_Jobs[GData.Self.JobData.id].point == 0) {
            m_NewsWnd.m_nSkill = 0;
        }
        if (m_QuestRecommendWnd.m_ActivityQuest.Count == 0) {
            m_NewsWnd.m_nQuest = 0;
        }
        // Either lock in m_bBtnOpen being off forces the hidden branch, even when points or quests
        // are pending.
        if ((GData.PlayerParams.m_uBasicPoint > 0 || GData.PlayerParams.m_Jobs[GData.Self.JobData.id].point > 0 || m_QuestRecommendWnd.m_ActivityQuest.Count > 0)
            && m_bBtnOpen[0] && m_bBtnOpen[1]) {
            Oblefen.Utilities.Utilities.setActive(m_NewsBtn.gameObject, true);
            m_NewsWnd.UpdateInfo();
        } else {
            Oblefen.Utilities.Utilities.setActive(m_NewsBtn.gameObject, false);
            Oblefen.Utilities.Utilities.setActive(m_NewsWnd.gameObject, false);
            Oblefen.Utilities.Utilities.setActive(m_NewsNumber.gameObject, false);
        }
        // Reads the button's state after the branch above, so when the else branch hid the button
        // the badge stays hidden whatever the counters hold.
        bool isOpen = Oblefen.Utilities.Utilities.isActive(m_NewsBtn.gameObject) && (m_NewsWnd.m_nAtt + m_NewsWnd.m_nSkill + m_NewsWnd.m_nQuest > 0);
        Oblefen.Utilities.Utilities.setActive(m_NewsNumber.gameObject, isOpen);
        if( isOpen ){
            m_NewsNumber.Text = ( m_NewsWnd.m_nAtt + m_NewsWnd.m_nSkill + m_NewsWnd.m_nQuest ).ToString();
        }
    }
    void Update() {

    }

    public void ObjShow()
    {
        ObjShow(!m_bShow);
    }

    /// <summary>
    /// Hides or shows the HUD by changing only its z position, to -80 when shown and -1000 when
    /// hidden, and keeps x and y. The GameObject stays active, so child scripts and coroutines keep
    /// running while it is hidden.
    /// </summary>
    public void ObjShow( bool bShow )
    {
        m_bShow = bShow;
        if(m_bShow)
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,-80.0f);
        }
        else
        {
            gameObject.transform.position = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,-1000.0f);
        }
    }
    /// <summary>
    /// CloseWnd runs at the end of this frame, not at once. The coroutine belongs to this
    /// MonoBehaviour, so Unity stops it if this object is disabled or destroyed before then.
    /// </summary>
    public void CloseWndUntilEndOfFrame()
    {
        StartCoroutine(CorotinueCloseWnd1());
    }

    System.Collections.IEnumerator CorotinueCloseWnd1()
    {
        yield return new WaitForEndOfFrame();
        CloseWnd();
        yield break;
    }

    /// <summary>
    /// Destroys whichever of the four on-demand windows exist. The fields are not cleared, but once
    /// Unity's deferred Destroy has taken effect its overloaded null check reports them as null,
    /// and the toggling Open methods rely on that check.
    /// </summary>
    public void DestroyWnd()
    {
        m_MenuBlack.SetActive(false);
        if (n_HelpWnd != null)
        {
            Destroy(n_HelpWnd.gameObject);
        }
        if (n_MapWnd != null) {
            Destroy(n_MapWnd.gameObject);
        }
        if (n_MonsterLibraryWnd != null) {
            Destroy(n_MonsterLibraryWnd.gameObject);
        }
        if (n_AttribWnd != null) {
            Destroy(n_AttribWnd.gameObject);
        }
    }
    /// <summary>
    /// Hides the pooled windows through their own ObjShow(false) and deactivates the action and
    /// emote panels and the backdrop. It destroys nothing except certain lock windows, so the
    /// pooled windows keep their state between opens.
    /// </summary>
    public void CloseWnd()
    {
        m_FriendGroupWnd.ObjShow(false);
        m_QuestWnd.ObjShow(false);
        m_ItemWnd.ObjShow(false);
        m_SkillWnd.ObjShow(false);
        m_EquipmentWnd.ObjShow(false);
        m_SubsetWnd.ObjShow(false);
        Oblefen.Utilities.Utilities.setActive(m_ActionWnd, false);
        Oblefen.Utilities.Utilities.setActive(m_EmotWnd, false);
        Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, false);
        m_GuildWnd.ObjShow(false);
        m_SystemWnd.ObjShow(false);
        m_Beginner.ObjShow(false);
        m_MallStore.ObjShow(false);
        m_QuestRecommendWnd.ObjShow(false);
        m_VItemWnd.ObjShow(false);

        if (m_GuildWnd.m_bEditBulletin) {
            m_GuildWnd.m_bEditBulletin = false;
        }
        if (m_AttribWnd.m_bPointPage) {
            m_AttribWnd.m_bPointPage = false;
        }
        CommonWnd com = null;

        // Uses Unity's object-to-bool conversion. Only lock windows of type 5, 2, 22 or 21 are
        // dismissed here, and others stay open; 5 is the type OpenGuildWnd gives its create-guild
        // dialog.
        if (CommonWnd.g_LockWnd) {
            com = CommonWnd.g_LockWnd.GetComponent<CommonWnd>();
            if (com) {
                if (com.m_cType == 5 || com.m_cType == 2 || com.m_cType == 22 || com.m_cType == 21) {
                    CommonWnd.DestroyLockWnd();
                }
            }
        }

    }
    /// <summary>
    /// Toggles the slide-out menu. Closing hides it, restores the menu and job arrows unless the
    /// job window is open, and closes and destroys every window. Opening clears the target-player
    /// window at the end of the frame, hides the job window and both arrows, and collapses the item
    /// and skill quick sets. If either set was visible, the standalone quick bar is shown in its
    /// place.
    /// </summary>
    public void OpenMenuWnd()
    {
        if( Oblefen.Utilities.Utilities.isActive( m_MenuWnd.gameObject ) )
        {
            Oblefen.Utilities.Utilities.setActive(m_MenuWnd.gameObject, false);
            if( !Oblefen.Utilities.Utilities.isActive( m_JobMenu.m_JobWnd.gameObject ) ) {
                Oblefen.Utilities.Utilities.setActive(m_MenuArrow.gameObject, true);
                Oblefen.Utilities.Utilities.setActive(m_JobArrow.gameObject, true);
            }
            CloseWnd();
            DestroyWnd();
        }
        else
        {
            CloseTargetPlayerWnd();
            // Read before the lines below deactivate both quick sets, since after that the check
            // would always fail.
            if (Oblefen.Utilities.Utilities.isActive(m_ItemWnd.m_QuickWndSet.gameObject) || Oblefen.Utilities.Utilities.isActive(m_SkillWnd.m_QuickWndSet.gameObject)) {
                Oblefen.Utilities.Utilities.setActive(m_QuickWnd.gameObject, true);
            }
            Oblefen.Utilities.Utilities.setActive(m_MenuWnd.gameObject, true);
            Oblefen.Utilities.Utilities.setActive(m_SkillWnd.m_QuickWndSet.gameObject, false);
            // The skill and item quick buttons both get icon 1014 and string 2513 from the game
            // data tables, so each button is reset to its collapsed look.
            m_SkillWnd.m_OpenQuickWndButton.SetIcon(1014);
            m_SkillWnd.m_OpenQuickWndButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2513).pString;
            Oblefen.Utilities.Utilities.setActive(m_ItemWnd.m_QuickWndSet.gameObject, false);
            m_ItemWnd.m_QuickButton.SetIcon(1014);
            m_ItemWnd.m_QuickButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2513).pString;
            Oblefen.Utilities.Utilities.setActive(m_JobMenu.m_JobWnd.gameObject, false);
            Oblefen.Utilities.Utilities.setActive(m_MenuArrow.gameObject, false);
            Oblefen.Utilities.Utilities.setActive(m_JobArrow.gameObject, false);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_StatusMenuBtn.gameObject, "hit016", 1);
    }
    /// <summary>
    /// Unlike OpenMenuWnd this only closes: when the menu is already hidden it does nothing and
    /// plays no sound.
    /// </summary>
    public void CloseMenuWnd() {

        if (Oblefen.Utilities.Utilities.isActive(m_MenuWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_MenuWnd.gameObject, false);
            CloseWnd();
            DestroyWnd();
            Effect.Function.Script_Functions.objPlaySoundEffect(m_StatusMenuBtn.gameObject, "hit016", 1);
        }
    }
    /// <summary>
    /// The emote bar and the quick bar are mutually exclusive. Opening either one hides the other
    /// and both arrows, and the arrows come back only when the last of the two closes. For example,
    /// with the emote bar open and the quick bar closed, a call closes the emote bar and shows both
    /// arrows.
    /// </summary>
    public void OpenQuickEmotWnd()
    {
        bool actived = Oblefen.Utilities.Utilities.isActive(m_QuickEmotWnd.gameObject);
        Oblefen.Utilities.Utilities.setActive(m_QuickEmotWnd.gameObject, !actived);
        if (actived && !Oblefen.Utilities.Utilities.isActive(m_QuickWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_QuickArrow.gameObject, true);
            Oblefen.Utilities.Utilities.setActive(m_EmotArrow.gameObject, true);
        } else if (!actived) {
            Oblefen.Utilities.Utilities.setActive(m_QuickWnd.gameObject, false);
            Oblefen.Utilities.Utilities.setActive(m_QuickArrow.gameObject, false);
            Oblefen.Utilities.Utilities.setActive(m_EmotArrow.gameObject, false);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_QuickEmotBtn.gameObject, "hit016", 1);
    }

    /// <summary>
    /// Mirror of OpenQuickEmotWnd with the two bars swapped.
    /// </summary>
    public void OpenQuickWnd() {
        bool bFlag = Oblefen.Utilities.Utilities.isActive(m_QuickWnd.gameObject);
        Oblefen.Utilities.Utilities.setActive(m_QuickWnd.gameObject, !bFlag);
        if (bFlag && !Oblefen.Utilities.Utilities.isActive(m_QuickEmotWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_QuickArrow.gameObject, true);
            Oblefen.Utilities.Utilities.setActive(m_EmotArrow.gameObject, true);
        } else if (!bFlag) {
            Oblefen.Utilities.Utilities.setActive(m_QuickEmotWnd.gameObject, false);
            Oblefen.Utilities.Utilities.setActive(m_QuickArrow.gameObject, false);
            Oblefen.Utilities.Utilities.setActive(m_EmotArrow.gameObject, false);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_QuickWndBtn.gameObject, "hit016", 1);
    }

    /// <summary>
    /// Opening the news window hides m_QuestProgress; OpenQuestRecommendWnd does the reverse when
    /// it shows progress, so the two are never shown together by these methods.
    /// </summary>
    public void OpenNewsWnd()
    {
        bool actived = Oblefen.Utilities.Utilities.isActive(m_NewsWnd.gameObject);
        Oblefen.Utilities.Utilities.setActive(m_NewsWnd.gameObject, !actived);
        if (!actived) {
            Oblefen.Utilities.Utilities.setActive(m_QuestProgress.gameObject, false);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_NewsBtn.gameObject, "hit016", 1);
    }

    /// <summary>
    /// Decides whether the caller should show obj and always closes and destroys every window
    /// first. bActived is true when obj is currently inactive. With double-click close on, the
    /// result is true only for an inactive window, so a second call on an open window just closes
    /// it. With it off, the result is true if the window is inactive or bReOpen is set. The state
    /// is read before CloseWnd changes it.
    /// </summary>
    bool OpenWnd(bool bDoubleClickClose, bool bReOpen, GameObject obj)
    {
        bool bActive = false;
        bool bActived = !Oblefen.Utilities.Utilities.isActive(obj) ;
        if (bDoubleClickClose && bActived || !bDoubleClickClose && (bReOpen || bActived)) {
			bActive = true;
        }
        CloseWnd();
        DestroyWnd();
        return bActive;
    }
    /// <summary>
    /// Only index 5 (quest, QuestWndSwitch) and index 6 (map, MapWndSwitch) are read by this class.
    /// </summary>
    bool[] m_bWndOpen = new bool[14];
    /// <summary>
    /// True by default, so the OpenWnd-based methods act as toggles.
    /// </summary>
    public bool m_bDoubleClickClose = true;

    /// <summary>
    /// Toggles by whether an instance exists, not through OpenWnd. Opening closes everything else,
    /// builds a fresh copy and fills it with UpdateAttribWnd before showing it. Closing only
    /// destroys the copy and hides the backdrop, and no sound plays either way.
    /// </summary>
    public void OpenAttribWnd() {
        if (n_AttribWnd == null) {
            CloseWnd();
            DestroyWnd();
            n_AttribWnd = (AttribWnd)Instantiate(m_AttribWnd);
            n_AttribWnd.transform.parent = transform;
            n_AttribWnd.UpdateAttribWnd();

            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject,true);
            n_AttribWnd.ObjShow(true);
        } else {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, false);
            Destroy(n_AttribWnd.gameObject);
        }
    }

    public void OpenQuestWnd()
    {
        // While QuestWndSwitch is off this returns before anything closes or plays.
        if (m_bWndOpen[5] == false) {
            return;
        }
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_QuestWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, true);
            m_QuestWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    
    public void OpenItemWnd()
    {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_ItemWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, true);
            // The item info sub-window may have been deactivated elsewhere, so it is turned back
            // on before the item window is shown.
            if (!m_ItemWnd.m_ItemInfoWnd.gameObject.activeSelf) {
                m_ItemWnd.m_ItemInfoWnd.gameObject.SetActive(true);
            }
            m_ItemWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }

    public void OpenEquipmentWnd()
    {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_EquipmentWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, true);
            m_EquipmentWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }

    /// <summary>
    /// Same toggle-by-instance scheme as OpenAttribWnd, gated by MapWndSwitch.
    /// </summary>
    public void OpenMapWnd() {
        if (m_bWndOpen[6] == false) {
            return;
        }
        if (n_MapWnd == null) {
            CloseWnd();
            DestroyWnd();
            n_MapWnd = (MapWnd)Instantiate(m_MapWnd);
            n_MapWnd.transform.parent = transform;
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, true);
            n_MapWnd.ObjShow(true);
        } else {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, false);
            Destroy(n_MapWnd.gameObject);
        }
    }

    public void OpenSkillWnd()
    {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_SkillWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, true);
            m_SkillWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    /// <summary>
    /// Closes the windows and then shows the subset window, and sets no backdrop.
    /// </summary>
    void OpenSubsetWnd()
    {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_SubsetWnd.gameObject)) {
            m_SubsetWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    public void OpenChatWnd()
    {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_ChatWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, true);
            m_ChatWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    public void OpenFriendGroupWnd() {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_FriendGroupWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, true);
            m_FriendGroupWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    /// <summary>
    /// The action and emote panels are plain GameObjects, so activation itself is the shown state
    /// that OpenWnd reads. They get no backdrop.
    /// </summary>
    void OpenActionWnd()
    {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_ActionWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_ActionWnd.gameObject, true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    void OpenEmotWnd()
    {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_EmotWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_EmotWnd.gameObject, true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    /// <summary>
    /// When the guild has no members the create-guild dialog is loaded under the GUI camera
    /// instead, tagged type 5 so CloseWnd can dismiss it, and the method returns without backdrop
    /// or sound. When OpenWnd declines, only the bulletin edit flag is cleared.
    /// </summary>
    public void OpenGuildWnd() {
        if( OpenWnd(m_bDoubleClickClose, m_bReOpen, m_GuildWnd.gameObject ) ){
            if (m_GuildWnd.m_Members == null || m_GuildWnd.m_Members.Count <= 0) {
                GameObject comWnd = GData.dataLoadManager.LoadObjectWithCopy("CreateGuild", "Data/GUI/Guild/");
                comWnd.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
                comWnd.GetComponent<CommonWnd>().m_cType = 5;
                return;
            }else {
                Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, true);
                m_GuildWnd.ObjShow(true);
            }

        }else{
            m_GuildWnd.m_bEditBulletin = false;
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    public void OpenMonsterLibraryWnd()
    {
        // Captured before DestroyWnd, which destroys the current instance; the same value then
        // drives the backdrop. Other windows are closed whether this call opens or closes the
        // library.
        bool bOpen = (n_MonsterLibraryWnd == null);
        CloseWnd();
        DestroyWnd();

        if (bOpen) {
            n_MonsterLibraryWnd = (MonsterLibrary)Instantiate(m_MonsterLibraryWnd);
            n_MonsterLibraryWnd.transform.parent = transform;
            n_MonsterLibraryWnd.ObjShow(true);
		}
        Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject,bOpen);
    }
    public void OpenSystemWnd()
    {
        if(OpenWnd(m_bDoubleClickClose, m_bReOpen, m_SystemWnd.gameObject))
        {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject,true);
            m_SystemWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    void OpenInstantMsgWnd()
    {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_InstantMsgWnd.gameObject)) {
            Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject,true);
            m_InstantMsgWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    /// <summary>
    /// Only makes the decision and closes the other windows; showing the store is left to the
    /// caller, which gets the decision as the return value.
    /// </summary>
    public bool OpenMallWnd()
    {
        bool bOpenMallWnd = OpenWnd(m_bDoubleClickClose, m_bReOpen, m_MallStore.gameObject);
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
        return bOpenMallWnd;
    }
    /// <summary>
    /// Shows the quest progress panel when the current map has a monster tied to an accepted,
    /// unfinished, flagged quest; otherwise it opens the recommendation window. Before its first
    /// use, the recommendation list is filled for the player's level.
    /// </summary>
    public void OpenQuestRecommendWnd() {
        if (m_QuestRecommendWnd.m_bInit == false) {
            m_QuestRecommendWnd.SelectByLevel(GData.PlayerParams.Level);
        }
        DB_QUEST_DATA pDbQuest;
        List<_OBJECTDATA_> objectDatas = new List<_OBJECTDATA_>();

        // Only the low 16 bits of the map id are kept; for example 3 × 65536 + 1201 = 197809 gives
        // map 1201.
        uint curMapID = (uint)(GData.PlayerParams.ulMapID % 65536);

        // Maps 6000 to 6300 inclusive skip the scan and always go to the recommendation window.
        if (curMapID < 6000 || curMapID > 6300) {
            // Object slots 21 to 49 of the map are checked. Each slot with data names a generated
            // monster whose hunt quests are matched against the player's quest records.
            for (byte i = 21; i < 50; ++i) {
                _OBJECTDATA_ pData = _OBJECTDATA_.GetData(curMapID, i);
                if (pData != null) {
                    objectDatas.Add(pData);
                    _MONSTERDATA_ monster = _GAMEDATA_<uint, _MONSTERDATA_>.GetData((uint)pData.GetParam_GenMonsterID());
                    foreach (uint uQuestID in monster.m_QuestHunt) {
                        if (QuestWnd.g_DbQuestData.TryGetValue(uQuestID, out pDbQuest)) {
                            // A match needs a nonzero quest flag, no finish time and the progress
                            // panel not already shown. So a second call while progress is visible
                            // finds nothing and falls through to the recommendation window, whose
                            // open path hides the panel.
                            if (_GAMEDATA_<uint, _QUESTDATA_>.GetData(uQuestID).uFlag != 0 && pDbQuest.lFinishTime == 0 && !Oblefen.Utilities.Utilities.isActive(m_QuestProgress.gameObject)) {

                                m_bQuestProgress = true;
                                break;
                            }
                        }
                    }
                }
                // Ends the slot loop too once a match is found; the inner break only leaves the
                // quest loop.
                if (m_bQuestProgress) {
                    break;
                }
            }
        }

        if (m_bQuestProgress) {
            Oblefen.Utilities.Utilities.setActive(m_QuestProgress.gameObject, true);
            Oblefen.Utilities.Utilities.setActive(m_NewsWnd.gameObject, false);
            m_QuestProgress.UpdateQuestProgressWnd(curMapID);
            // Cleared here so the next call starts a fresh scan. This path returns without playing
            // a sound.
            m_bQuestProgress = false;
            return;
        } else {
            if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_QuestRecommendWnd.gameObject)) {
                Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject, true);
                m_QuestProgress.gameObject.SetActive(false);
                m_QuestRecommendWnd.ObjShow(true);
                // Points the window's empty-list button at OpenQuestWnd on this component, called
                // by method name.
                m_QuestRecommendWnd.m_Btn_Empty.scriptWithMethodToInvoke = this;
                m_QuestRecommendWnd.m_Btn_Empty.methodToInvoke = "OpenQuestWnd";
            }
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }
    /// <summary>
    /// Set once in Awake and used again for each new help window.
    /// </summary>
    Vector3 alignUp;
    /// <summary>
    /// Awake destroys the object of entry 1.
    /// </summary>
    public UIButton[] m_SwapBtn;
    public UIButton	m_HelpBtn;

    public string m_SelfName;
    public string m_BirthDay;
    public string m_Level;
    public string m_BtnPoint;
    public string m_Align;
    public uint m_PicIcon;
    public string TotalSTR;
    public string TotalVIT;
    public string TotalINT;
    public string TotalFAI;
    public string TotalDEX;
    public string TotalAGI;
    public string m_Attack;
    public string m_Defend;
    public string m_MagicAttack;
    public string m_MagicDefend;
    public string m_Hit;
    public string m_Dodge;
    public string m_Critical;
    public string m_Guild;
    public string[] m_ElementDamage = new string[7];
    public string[] m_ElementResist = new string[7];

    /// <summary>
    /// Holds the live attribute window or null; the prefab stays in m_AttribWnd.
    /// </summary>
    public AttribWnd n_AttribWnd;
    MapWnd n_MapWnd;
    MonsterLibrary n_MonsterLibraryWnd;
    HelpWnd n_HelpWnd;

    /// <summary>
    /// Toggles by instance like OpenAttribWnd. The new copy is shifted by alignUp itself because
    /// Awake never saw it, and closing just destroys it without touching other windows.
    /// </summary>
    void OpenHelpWnd()
    {
		bool bOpen = (n_HelpWnd == null);
        if (bOpen) {
            CloseWnd();
            DestroyWnd();
            n_HelpWnd = (HelpWnd)Instantiate(m_HelpWnd);
            n_HelpWnd.transform.parent = transform;
            n_HelpWnd.transform.position += alignUp;
            n_HelpWnd.ObjShow(true);
        }else {
            Destroy(n_HelpWnd.gameObject);
		}
        Oblefen.Utilities.Utilities.setActive(m_MenuBlack.gameObject,bOpen);
    }
    /// <summary>
    /// Opens with no backdrop, like the subset window.
    /// </summary>
    void OpenVItemWnd() {
        if (OpenWnd(m_bDoubleClickClose, m_bReOpen, m_VItemWnd.gameObject)) {
            m_VItemWnd.ObjShow(true);
        }
        Effect.Function.Script_Functions.objPlaySoundEffect(m_MenuScroll.gameObject, "hit017", 1);
    }

    /// <summary>
    /// Looks up magic group 2901 at the player's guardian index as level and prepares that cast on
    /// the field task, so m_Field must be set by Start.
    /// </summary>
    void OnGuardianTap(){
        QuickWnd.PrepareCast(_MAGICDATA_.GetData(_MAGICDATA_.GetMagicGroupLevel((uint)2901,(byte)GData.PlayerParams.GetGuardianIndex()).id), m_Field);
    }
    /// <summary>
    /// Same as OnGuardianTap but for group 2911 at level 1.
    /// </summary>
    void OnCatchTap(){
        QuickWnd.PrepareCast(_MAGICDATA_.GetData(_MAGICDATA_.GetMagicGroupLevel((uint)2911,1).id), m_Field);
    }

    /// <summary>
    /// Steps the menu list up one item, with a 0.5 scroll time. Index 1 is the lowest target, and
    /// with nothing snapped it jumps to item 1, so item 0 is never scrolled to here.
    /// </summary>
    private void MenuScrollUp(){
        if( m_MenuScroll.SnappedItem == null ){
            m_MenuScroll.ScrollToItem(m_MenuScroll.GetItem(1), 0.5f);
        } else if ( m_MenuScroll.SnappedItem.Index > 1 ){
            m_MenuScroll.ScrollToItem(m_MenuScroll.SnappedItem.Index - 1, 0.5f);
        }
    }

    /// <summary>
    /// Mirror of MenuScrollUp: Count - 2 is the highest target, so with 10 items the list stops at
    /// index 8 and index 9 is never scrolled to.
    /// </summary>
    private void MenuScrollDown(){
        if( m_MenuScroll.SnappedItem == null ){
            m_MenuScroll.ScrollToItem(m_MenuScroll.GetItem(m_MenuScroll.Count - 2),
                0.5f);
        } else if ( m_MenuScroll.SnappedItem.Index < m_MenuScroll.Count - 2 ){
            m_MenuScroll.ScrollToItem(m_MenuScroll.SnappedItem.Index + 1, 0.5f);
        }
    }

    /// <summary>
    /// Posts the disconnect packet, then asks Unity to quit the application.
    /// </summary>
    private void ExitGame()
    {
        CMD_Disconnect cmd = new CMD_Disconnect();

        NetworkTask.PostPacket(cmd);
        Application.Quit();
    }

    /// <summary>
    /// Clears any focused magic and redirects the main virtual pad's move-vector callback to the
    /// field task's friend-invite handler. GroupInvite, GuildInvite and TradeInvite follow the same
    /// pattern with their own handlers.
    /// </summary>
    private void FriendInvite()
    {
        m_Field.FocusMagic = null;
        m_Field.VirtualPadController.MainVirtualPad.UpdatedMoveVector = m_Field.VirtualPadFriendInvite;
    }

    private void GroupInvite()
    {
        m_Field.FocusMagic = null;
        m_Field.VirtualPadController.MainVirtualPad.UpdatedMoveVector = m_Field.VirtualPadGroupInvite;
    }

    private void GuildInvite()
    {
        m_Field.FocusMagic = null;
        m_Field.VirtualPadController.MainVirtualPad.UpdatedMoveVector = m_Field.VirtualPadGuildInvite;
    }

    /// <summary>
    /// Locks or unlocks the quest window through m_bWndOpen[5] and shows the lock on
    /// m_LockMenuBtn[1] by switching its shader between transparent and gray. OpenQuestWnd returns
    /// at once while this is false.
    /// </summary>
    public bool QuestWndSwitch
    {
        get { return m_bWndOpen[5]; }
        set {
            m_bWndOpen[5] = value;
            if ( value == true) {
                m_LockMenuBtn[1].renderer.material.shader = Shader.Find("FY/GuiTransparent");
            } else {
                m_LockMenuBtn[1].renderer.material.shader = Shader.Find("FY/Gray");
            }
		}
    }

    /// <summary>
    /// Same as QuestWndSwitch for the map window: flag index 6 and lock button 0.
    /// </summary>
    public bool MapWndSwitch
    {
        get { return m_bWndOpen[6]; }
        set {
            m_bWndOpen[6] = value;
            if (value == true) {
                m_LockMenuBtn[0].renderer.material.shader = Shader.Find("FY/GuiTransparent");
            } else {
                m_LockMenuBtn[0].renderer.material.shader = Shader.Find("FY/Gray");
            }
        }
    }

    /// <summary>
    /// Index 0 gates OpenAttribPointQuick and index 1 gates OpenSkillPointQuick. UpdateInfoWnd also
    /// needs both true to show the news button.
    /// </summary>
    bool[] m_bBtnOpen = new bool[2];
    public bool AttribQuickBtnSwitch
    {
        get { return m_bBtnOpen[0]; }
        set {
            // The assignment inside the condition already stores value; the branches write the
            // same value again, so the net effect is m_bBtnOpen[0] = value.
            if ((m_bBtnOpen[0] = value) == true) {
                m_bBtnOpen[0] = true;
            } else {
                m_bBtnOpen[0] = false;
            }
        }
    }

    public bool SkillQuickBtnSwitch {
        get { return m_bBtnOpen[1]; }
        set {
            // Same as AttribQuickBtnSwitch, for index 1.
            if ((m_bBtnOpen[1] = value) == true) {
                m_bBtnOpen[1] = true;
            } else {
                m_bBtnOpen[1] = false;
            }
        }
    }

    /// <summary>
    /// Bits of the SwitchUI flag.
    /// </summary>
    public enum MainUI : byte {
        Status = 1,
        Map = 2,
        Recommend = 8,
    }

    /// <summary>
    /// Bit 1 shows the status menu button. Bit 2 drives all four switches: map, quest, attribute
    /// quick and skill quick. Bit 8 shows the quest recommend button. Any other bits are ignored.
    /// The menu and all windows are then closed. For example, flag 9 (1 | 8) shows both buttons but
    /// locks and greys map and quest and turns off the quick buttons. The news button keeps its
    /// state until UpdateInfoWnd runs again.
    /// </summary>
    public void SwitchUI( byte flag )
    {
        Oblefen.Utilities.Utilities.setActive(m_StatusMenuBtn.gameObject, !((flag & 1) == 0));
        MapWndSwitch = !((flag & 2) == 0);
        QuestWndSwitch = !((flag & 2) == 0);
        AttribQuickBtnSwitch = !((flag & 2) == 0);
        SkillQuickBtnSwitch = !((flag & 2) == 0);
        bool questSimpleWnd = !((flag & 8) == 0);
        Oblefen.Utilities.Utilities.setActive(m_SelfStatus.m_QuestRecommendBtn.gameObject, questSimpleWnd);
        Oblefen.Utilities.Utilities.setActive(m_MenuWnd.gameObject, false);
        CloseWnd();
        DestroyWnd();
    }
    private void TradeInvite()
    {
		m_Field.FocusMagic = null;
		m_Field.VirtualPadController.MainVirtualPad.UpdatedMoveVector = m_Field.VirtualPadTradeInvite;
	}

	public GameObject m_TargetPlayerWnd;
	
	public UIButton m_TargetPlayerBtn;
	
	/// <summary>
	/// Zero means no focused player, and every Target method returns early on it.
	/// </summary>
	public uint m_uFoucsPlayerID;
	
	/// <summary>
	/// Shows the target button and window only for a nonzero id with a non-empty name, storing
	/// both. Any other input hides them and clears the text and id, which is how
	/// CCloseTargetPlayerWnd closes them with (0, "").
	/// </summary>
	public void ShowTargetPlayerWnd(uint uFoucsPlayerID, string pTargetName)
	{
        bool show = (uFoucsPlayerID > 0 && !string.IsNullOrEmpty(pTargetName));
		Oblefen.Utilities.Utilities.setActive(m_TargetPlayerBtn.gameObject, show);
        Oblefen.Utilities.Utilities.setActive(m_TargetPlayerWnd.gameObject, show);
		if(show)
		{
			m_TargetPlayerBtn.Text = pTargetName;
            m_uFoucsPlayerID = uFoucsPlayerID;
		}
		else
		{
			m_TargetPlayerBtn.Text = string.Empty;
            m_uFoucsPlayerID = 0;
		}
	}
	
    /// <summary>
    /// Only acts when the window is active. It hides the button and window but keeps the stored id
    /// and button text.
    /// </summary>
    void OpenTargetPlayerWnd() {
        if(Oblefen.Utilities.Utilities.isActive(m_TargetPlayerWnd.gameObject))
        {
            Oblefen.Utilities.Utilities.setActive(m_TargetPlayerBtn.gameObject, false);
            Oblefen.Utilities.Utilities.setActive(m_TargetPlayerWnd.gameObject,false);
            Effect.Function.Script_Functions.objPlaySoundEffect(m_StatusMenuBtn.gameObject, "hit016", 1);
        }
    }
    
	/// <summary>
	/// The clear runs at the end of the frame, so code later in the same frame still sees the old
	/// id and name.
	/// </summary>
	void CloseTargetPlayerWnd()
	{
		StartCoroutine(CCloseTargetPlayerWnd());
    }
    
	System.Collections.IEnumerator CCloseTargetPlayerWnd()
	{
		yield return new WaitForEndOfFrame();
		ShowTargetPlayerWnd(0, string.Empty);
	}

    void TargetFriendInvite() {
        if (m_uFoucsPlayerID == 0) {
            return;
        }
        // Action type 3 for a friend invite; the sibling methods use 1 for group, 2 for guild and
        // 0 for trade.
        NetworkTask.PostPacket(new CMD_RequestTargetAction() {
            cType = 3,
            target = m_uFoucsPlayerID
        });
    }

    void TargetGroupInvite() {
        if (m_uFoucsPlayerID == 0) {
            return;
        }
        NetworkTask.PostPacket(new CMD_RequestTargetAction() {
            cType = 1,
            target = m_uFoucsPlayerID
        });
    }

    void TargetGuildInvite() {
        if (m_uFoucsPlayerID == 0) {
            return;
        }
        NetworkTask.PostPacket(new CMD_RequestTargetAction() {
            cType = 2,
            target = m_uFoucsPlayerID
        });
    }

    void TargetTradeInvite() {
        if (m_uFoucsPlayerID == 0) {
            return;
        }

        CMD_RequestTargetAction cmd = new CMD_RequestTargetAction();
        cmd.cType = 0;
        cmd.target = m_uFoucsPlayerID;

        NetworkTask.PostPacket(cmd);
    }

    void TargetSecretTalk() {
        if (m_uFoucsPlayerID == 0 || string.IsNullOrEmpty(m_TargetPlayerBtn.Text)) {
            return;
        }
        // The close is deferred, so the button text read below is still the target's name when it
        // is copied into the chat channel shortcut.
        CloseTargetPlayerWnd();
        m_InstantMsgWnd.ChannelSecret();
		m_ChatWnd.ChangeSpeakToSecret();
        m_ChatWnd.m_channelShortcut.spriteText.Text = m_TargetPlayerBtn.Text;
		m_ChatWnd.m_bSecrect		= true;
    }

    /// <summary>
    /// OpenAttribWnd toggles, so calling this while the attribute window is open destroys it. The
    /// point page of the window made is opened at the end of the frame.
    /// </summary>
    void OpenAttribPointQuick() {
        // Returns at once while AttribQuickBtnSwitch is off.
        if (!m_bBtnOpen[0]) {
            return;
        }
        // Opens the menu only when it is hidden, so the closing branch of OpenMenuWnd is never
        // taken from here.
        if (!Oblefen.Utilities.Utilities.isActive(m_MenuWnd.gameObject)) {
            OpenMenuWnd();
        }
        OpenAttribWnd();
        StartCoroutine(OOpenAttribWnd());
    }
    /// <summary>
    /// By the end of the frame a destroyed instance compares equal to null, so the point page is
    /// opened only when OpenAttribWnd created a window and did not destroy one.
    /// </summary>
    System.Collections.IEnumerator OOpenAttribWnd() {
        yield return new WaitForEndOfFrame();
        if (n_AttribWnd != null) n_AttribWnd.OpenPointWnd();
    }

    /// <summary>
    /// Gated by SkillQuickBtnSwitch. OpenSkillWnd goes through OpenWnd, so with double-click close
    /// on this closes the skill window if it is already showing.
    /// </summary>
    void OpenSkillPointQuick() {
        if (!m_bBtnOpen[1]) {
            return;
        }
        if (!Oblefen.Utilities.Utilities.isActive(m_MenuWnd.gameObject)) {
            OpenMenuWnd();
        }
        OpenSkillWnd();
    }

    /// <summary>
    /// Not gated by any lock flag; it opens the menu if needed, then toggles the help window.
    /// </summary>
    void OpenHelpQuick() {
        if (!Oblefen.Utilities.Utilities.isActive(m_MenuWnd.gameObject)) {
            OpenMenuWnd();
        }
        OpenHelpWnd();
    }

}
