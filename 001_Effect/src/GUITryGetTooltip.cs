/*
 * Shows a tooltip for the GUI object under the mouse. A per-frame state machine moves one step
 * each frame. Initialize raycasts through the GUI layer on every fifth frame to find an object
 * with a TooltipAdder, Getstring builds its text with ProcessTooltipString, Setposition places the
 * text label above the object's collider, and Drawtooltip shows the bubble. The hovered object is
 * kept in a static field, so the text is rebuilt only when the mouse moves onto a different
 * object. Moving off every tooltip object hides both the label and the bubble.
 */
using UnityEngine;
using Oblefen;
using Oblefen.GameData;
using Solleren.Title;
using Solleren.Tasks.Base;
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols;
using Solleren.Network;

public class GUITryGetTooltip : MonoBehaviour
{
    /// <summary>
    /// Each state lasts one frame: Initialize, then Getstring, Setposition, Drawtooltip, and back
    /// to Initialize.
    /// </summary>
    enum TooltipState
    {
        Initialize,
        Getstring,
        Setposition,
        Drawtooltip
    };
    
    private TooltipState m_TooltipState = TooltipState.Initialize;
    private Camera guiCamera;
    private int m_nGUIMask;
    /// <summary>
    /// Screen-space area from the origin. A mouse outside it skips the raycast and leaves the
    /// current tooltip as it is.
    /// </summary>
    private Rect rect = new Rect(0, 0, 1280, 720);
    /// <summary>
    /// Initialize returns early on four frames and raycasts on the fifth.
    /// </summary>
    private const int nCycleMax = 4;

    public SpriteText           TextTemp;
    public TooltipBubble        m_TooltipBubble;
    private TooltipStringProcessor pTooltipStringProcessor;
    
    void Awake()
    {
        guiCamera = GData.gameMainObject.guiController.guiCamera;
        // A layer mask holding only the GUI layer, used to restrict the raycast.
        m_nGUIMask = 1 << LayerMask.NameToLayer("GUI");

        TextTemp.gameObject.SetActive(false);
        m_TooltipBubble.gameObject.SetActive(false);

        if (pTooltipStringProcessor == null)
        {
            pTooltipStringProcessor = new TooltipStringProcessor();
        }
    }

    void Update()
    {
        switch(m_TooltipState) 
        {
            case TooltipState.Initialize:
                // Throttles the raycast. nCycle counts 1 to 4 on the skipped frames and is reset
                // to 0 on the frame that casts.
                if (nCycle < nCycleMax)
                {
                    nCycle++;
                    return;
                }
                nCycle = 0;
                ray = guiCamera.camera.ScreenPointToRay(Input.mousePosition);
                if (!rect.Contains(Input.mousePosition))
                {
                    return;
                }
                // Each hit that is not a tooltip object, VirtualPad included, moves the ray origin
                // 0.001 past the hit point, so the next cast finds the collider behind it. The
                // else-if assigns m_LastToolTipAdder and tests it as a Unity object.
                while (Physics.Raycast(ray, out hit, float.PositiveInfinity, m_nGUIMask))
                {
                    if (hit.collider.gameObject.name == "VirtualPad")
                    {
                        
                    }
                    else if (m_LastToolTipAdder = hit.collider.gameObject.GetComponent<TooltipAdder>())
                    {
                        // Hovering the same object again returns at once, so the shown tooltip
                        // stays without being rebuilt.
                        if (pLastHitObj != hit.collider.gameObject)
                        {
                            pLastHitObj = hit.collider.gameObject;
                            m_TooltipState = TooltipState.Getstring;
                        }
                        return;
                    }
                    ray.origin = hit.point + 0.001f * ray.direction;
                }
                // Nothing under the mouse has a TooltipAdder, so the remembered object is cleared
                // and both visuals are hidden.
                if (pLastHitObj != null)
                {
                    pLastHitObj = null;
                    TextTemp.gameObject.SetActive(false);
                    m_TooltipBubble.gameObject.SetActive(false);
                }
                break;
            case TooltipState.Getstring:
                TextTemp.Text = ProcessTooltipString();
                // An empty string means nothing to show. Both visuals are hidden and the machine
                // goes back to raycasting.
                if (TextTemp.Text == string.Empty)
                {
                    TextTemp.gameObject.SetActive(false);
                    m_TooltipBubble.gameObject.SetActive(false);
                    m_TooltipState = TooltipState.Initialize;
                    break;
                }
                m_TooltipState = TooltipState.Setposition;
                break;
            case TooltipState.Setposition:

                switch (m_LastToolTipAdder.pType)
                {
                    case TooltipAdder.Type.NORMAL_STRING:
                        
                        break;
                    case TooltipAdder.Type.HP:

                        break;
                    case TooltipAdder.Type.MP:

                        break;
                    case TooltipAdder.Type.OCP:

                        break;
                    case TooltipAdder.Type.EXP:

                        break;
                    case TooltipAdder.Type.JEXP:

                        break;
                    case TooltipAdder.Type.QUICK_BTN1:

                        break;
                    case TooltipAdder.Type.QUICK_BTN2:

                        break;
                    case TooltipAdder.Type.QUICK_BTN3:

                        break;
                    case TooltipAdder.Type.QUICK_BTN4:

                        break;
                    case TooltipAdder.Type.QUICK_BTN5:

                        break;
                    case TooltipAdder.Type.QUICK_BTN6:

                        break;
                    case TooltipAdder.Type.QUICK_BTN7:

                        break;
                    case TooltipAdder.Type.QUICK_BTN8:

                        break;
                    case TooltipAdder.Type.ITEM_STORE_ITEMWND:

                        break;
                    case TooltipAdder.Type.QUICK_WND:

                        break;
                }

                // The label must be sized before GetDisplayLineCount can report its wrapped line
                // count.
                TextTemp.CalcSize();

                int wordCount = TextTemp.GetDisplayLineCount();

                //Set tooltip transform
                Vector3 LeftSide = new Vector3(pLastHitObj.GetComponent<BoxCollider>().size.x / 2, 0, 0);
                // Lifts the label above the collider by half its height plus one line span per
                // line, plus one more. For a 100×40 collider, a span of 20 and 2 lines, it moves
                // 50 left and 20 + 60 = 80 up, and z drops by 5.
                Vector3 topSide = new Vector3(0, pLastHitObj.GetComponent<BoxCollider>().size.y / 2 + TextTemp.LineSpan * (wordCount + 1), 0);
                Vector3 offSet = new Vector3(0, 0, 5);

                TextTemp.gameObject.transform.position = pLastHitObj.transform.position - LeftSide + topSide - offSet;

                // Adds one trailing newline per full seven display lines, by integer division. 14
                // lines add 2, and fewer than 7 add none.
                for (int i = 0; i < wordCount / 7; i++)
                {
                    TextTemp.Text += "\n";
                }

                TextTemp.gameObject.SetActive(true);

                m_TooltipState = TooltipState.Drawtooltip;

                break;
            case TooltipState.Drawtooltip:

                // After the bubble is drawn, the state returns to Initialize. The tooltip stays
                // visible while later raycasts hit the same object.
                m_TooltipBubble.DrawTooltipWnd();
                m_TooltipBubble.gameObject.SetActive(true);

                m_TooltipState = TooltipState.Initialize;

                break;
        }
    }

    #region  Get String

    private TooltipAdder m_LastToolTipAdder;
    /// <summary>
    /// Static, so every instance shares the remembered hover target.
    /// </summary>
    private static GameObject pLastHitObj = null;

    /// <summary>
    /// Frame counter for the Initialize throttle. It is compared against nCycleMax.
    /// </summary>
    int nCycle = 0;

    Ray ray;
    RaycastHit hit;

    public string ProcessTooltipString()
    {
        // Without a FieldTask every type yields an empty string, and the Getstring state then
        // hides the tooltip.
        FieldTask FT = (FieldTask)GData.GetTask(TaskType.FieldTask);

        if (FT == null)
            return string.Empty;

        switch (m_LastToolTipAdder.pType)
        {
            case TooltipAdder.Type.NORMAL_STRING:

                return _GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString;

            case TooltipAdder.Type.HP:
                object[] HpParams = { GData.PlayerParams.m_nHP, GData.PlayerParams.m_nMaxHP };
                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, HpParams);
            case TooltipAdder.Type.MP:
                object[] MpParams = { GData.PlayerParams.m_nMP, GData.PlayerParams.m_nMaxMP };
                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, MpParams);
            case TooltipAdder.Type.OCP:
                // The bar's 0..1 value is scaled to thousandths. A bar at 0.25 formats as 250 and
                // 1000.
                object[] OCPParams = { FT.m_StatusObject.m_SelfStatus.m_BarOCP.Value * 1000, 1000 };
                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, OCPParams);
            case TooltipAdder.Type.EXP:
                // Progress within the current level. With Exp 1500, LastExp 1000 and NextExp 3000,
                // it formats 500, 2000 and the bar value as a percentage.
                object[] EXPParams = { GData.PlayerParams.Exp - GData.PlayerParams.LastExp, GData.PlayerParams.NextExp - GData.PlayerParams.LastExp, FT.m_StatusObject.m_SelfStatus.m_BarEXP.Value * 100 };
                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, EXPParams);
            case TooltipAdder.Type.JEXP:
                // The same scheme as EXP, using the exp of the job selected by the player's
                // current job ID.
                object[] JEXPParams = { GData.PlayerParams.m_Jobs[GData.Self.JobData.id].exp - GData.PlayerParams.m_qLastJobExp, GData.PlayerParams.m_qNextJobExp - GData.PlayerParams.m_qLastJobExp, FT.m_StatusObject.m_SelfStatus.m_BarCEXP.Value * 100 };
                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, JEXPParams);
            case TooltipAdder.Type.QUICK_BTN1:

                // Each quick button passes its own number as the single format argument.
                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, "1");

            case TooltipAdder.Type.QUICK_BTN2:

                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, "2");

            case TooltipAdder.Type.QUICK_BTN3:

                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, "3");

            case TooltipAdder.Type.QUICK_BTN4:

                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, "4");

            case TooltipAdder.Type.QUICK_BTN5:

                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, "5");

            case TooltipAdder.Type.QUICK_BTN6:

                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, "6");

            case TooltipAdder.Type.QUICK_BTN7:

                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, "7");

            case TooltipAdder.Type.QUICK_BTN8:

                return string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData((uint)m_LastToolTipAdder.nStringID).pString, "8");

            case TooltipAdder.Type.ITEM_STORE_ITEMWND:
                
                //處理itemwnd的tooltip
                if (pLastHitObj.transform.parent == null)
                    return string.Empty;

                StoreItem lastHitStoreItem = pLastHitObj.transform.parent.GetComponent<StoreItem>();

                //判斷是否為空
                if (lastHitStoreItem == null || lastHitStoreItem.m_Item == null || lastHitStoreItem.m_Item.GetItemData() == null)
                    return string.Empty;

                return pTooltipStringProcessor.GetStoreItemTooltip(lastHitStoreItem);
            case TooltipAdder.Type.QUICK_WND:

                // Only the hotkeys bound to ObjUseMagic1–4 are handled. They map to quick key
                // slots 0–3, and any other method name returns an empty string.
                UIButton HotKey = pLastHitObj.GetComponent<UIButton>();
                int key = 0;

                if(!HotKey)
                    return string.Empty;

                switch (HotKey.methodToInvoke)
                {

                    case "ObjUseMagic1":
                        key = 0;
                        break;
                    case "ObjUseMagic2":
                        key = 1;
                        break;
                    case "ObjUseMagic3":
                        key = 2;
                        break;
                    case "ObjUseMagic4":
                        key = 3;
                        break;
                    default:
                        return string.Empty;
                }

                ulong ID;

                DB_QUICK_KEY_DATA.Type QKData = GData.QuickKey.GetQuickKey(key, out ID);

                switch (QKData)
                {
                    case DB_QUICK_KEY_DATA.Type.ACT_RUN_QUEST:
                        break;
                    case DB_QUICK_KEY_DATA.Type.ACT_SUMMON_PET:
                        break;
                    case DB_QUICK_KEY_DATA.Type.ACT_USE_MAGIC:
                        break;
                    case DB_QUICK_KEY_DATA.Type.GAME_SETTING:
                        break;
                }
                
                return string.Empty;
            default:
                return string.Empty;
        }
    }
    #endregion
}
