/*
 * Shows a scrolling row of buff icons, plus a tooltip for whichever icon is pressed. UpdateBuffWnd
 * sorts the buffs and rebuilds the list from the hidden m_Container template. It wires each icon's
 * press to OnBuffButtonPress, which stores the buff's magic data and timestamp in m_FocusMagic and
 * m_fFocusTime. LateUpdate rewrites the tooltip text every frame from those two fields, so the
 * remaining time counts down while the tooltip is visible. UpdateListButton hides the scroll
 * arrows whenever the list holds four items or fewer.
 */
using UnityEngine;
using System.Collections;
using System;
using Oblefen.GameData;
using Solleren.Characters;

public class BuffWnd : MonoBehaviour {
    public UIListItemContainer m_Container;
    public UIScrollList m_List;

    public TooltipWnd m_Tooltip;
    private float m_fBuffTime;
    /// <summary>
    /// float.MaxValue marks that there is no timestamp, and FormatTooltip then skips the
    /// remaining-time line.
    /// </summary>
    private float m_fFocusTime = float.MaxValue;
    private _MAGICDATA_ m_FocusMagic;

    void Awake() {
        // Awake loads a copy of the tooltip prefab, so it replaces whatever m_Tooltip held from
        // the inspector before Start uses it.
        m_Tooltip = GData.dataLoadManager.LoadObjectWithCopy("TooltipWnd", "Data/GUI/").GetComponent<TooltipWnd>();
    }

    void Start() {
        // Moves the tooltip under the window's parent, so it sits beside the list rather than
        // inside it.
        m_Tooltip.transform.parent = transform.parent;
        m_Container.gameObject.SetActive(false);
        m_Tooltip.gameObject.SetActive(false);

        m_List.AddItemSnappedDelegate(SnappedItemActive);
        UpdateListButton();
    }

    void OnEnable() {
        m_Container.gameObject.SetActive(false);
        m_Tooltip.gameObject.SetActive(false);
        UpdateListButton();
    }

    void LateUpdate() {
        if (m_FocusMagic != null && m_Tooltip.gameObject.activeInHierarchy) {
            m_Tooltip.m_Text.Text = FormatTooltip();
        }
    }

    void SnappedItemActive(IUIListObject SnappedItem) {      
        UISliderEx scroll = m_List.slider as UISliderEx;
        if(scroll == null)
            return;
        scroll.Setup();
        UpdateListButton();
    }

    public void UpdateBuffWnd(NPCCharacter.Buff[] buffs) {
        // An empty buff array hides the whole window and leaves the old list items in place.
        if (buffs.Length <= 0) {
            gameObject.SetActive(false);
            return;
        }

        // Buffs flagged Magic_Important come first. Among important buffs the larger time comes
        // first; among the rest the smaller time comes first. Times are scaled by 1024 before
        // truncating so fractions still order, e.g. 10.5 and 10.25 compare as 10752 and 10496.
        Comparison<NPCCharacter.Buff> comparer = delegate(NPCCharacter.Buff x, NPCCharacter.Buff y) {
            uint xFlagImportant = x.magicdata.uFlag & (uint)MAGIC_FLAG.Magic_Important;
            uint yFlagImportant = y.magicdata.uFlag & (uint)MAGIC_FLAG.Magic_Important;
            if (xFlagImportant > yFlagImportant)
                return -1;
            if (xFlagImportant < yFlagImportant)
                return 1;
            if (xFlagImportant != 0)
                return (int)(y.time * 1024) - (int)(x.time * 1024);
            else
                return (int)(x.time * 1024) - (int)(y.time * 1024);
        };
        System.Array.Sort(buffs, comparer);

        UISliderEx scroll = m_List.slider as UISliderEx;
        // The scroll position is kept only when the window was already showing; a hidden window
        // restarts at the first item.
        int lastIndex = gameObject.activeInHierarchy ? scroll.CurrentNumberValue : 0;

        gameObject.SetActive(true);
        m_Container.gameObject.SetActive(false);
        m_List.ClearList(true);
        int BuffButtonIndex = 0;
        foreach(NPCCharacter.Buff buff in buffs) {
            // Magic_NoShow buffs get no icon, and BuffButtonIndex counts only the icons actually
            // added.
            if ((buff.magicdata.uFlag & (uint)MAGIC_FLAG.Magic_NoShow) != 0)
                continue;
            UIListItemContainer i = (UIListItemContainer)Instantiate(m_Container);
            i.gameObject.SetActive(true);

            BuffButton b = i.GetComponentInChildren<BuffButton>();
            b.m_Btn = BuffButtonIndex;
            b.m_fTime = buff.total_time;
            // The item's Data carries buff.time, which OnBuffButtonPress reads back as the
            // timestamp the countdown is measured against.
            i.Data = buff.time;

            UIButton o = i.GetComponentInChildren<UIButton>();
            o.SetIcon(buff.magicdata.uIcon);

            o.m_AppData = buff.magicdata;
            o.scriptWithMethodToInvoke = this;
            o.methodToInvoke = "OnBuffButtonPress";
            o.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
            // A second invoke entry calls OnBuffButtonNoChange on NO_CHANGE pointer events, so the
            // tooltip's Keep is renewed while the press lasts.
            o.scriptWithMethod = new UIButton.ScriptWithMethod[1];
            o.scriptWithMethod[0] = new UIButton.ScriptWithMethod();
            o.scriptWithMethod[0].scriptWithMethodToInvoke = this;
            o.scriptWithMethod[0].methodToInvoke = "OnBuffButtonNoChange";
            o.scriptWithMethod[0].whenToInvoke = POINTER_INFO.INPUT_EVENT.NO_CHANGE;

            m_List.AddItem(i);
            ++BuffButtonIndex;
        }
        scroll.LargeValue = buffs.Length - 1;
        scroll.SmallValue = 0;
        // Clamps the saved position so a shorter list doesn't scroll past its end.
        if (lastIndex > scroll.LargeValue)
            lastIndex = scroll.LargeValue;
        m_List.ScrollToItem(lastIndex, float.MaxValue);
        scroll.ReSetup();

        UpdateListButton();
    }

    void UpdateListButton() {
        // With four or fewer items, list dragging is turned off and both arrows are hidden. The
        // else branch re-enables the collider but does not reactivate the arrows here.
        if (m_List.Count <= 4) {
            if (m_List.collider != null)
                m_List.collider.enabled = false;
            UISliderEx slider = m_List.slider as UISliderEx;
            slider.m_IncreaseButton.gameObject.SetActive(false);
            slider.m_DecreaseButton.gameObject.SetActive(false);
        } else {
            if (m_List.collider != null)
                m_List.collider.enabled = true;        
        }
    }

    void OnBuffButtonPress() {
        UIButton btn = UIManager.GetInvoker("OnBuffButtonPress") as UIButton;
        if (btn == null)
            return;

        m_FocusMagic = btn.m_AppData as _MAGICDATA_;
        if (m_FocusMagic == null)
            return;

        // The parent container's Data holds the buff time set in UpdateBuffWnd, and this value
        // becomes the countdown target.
        m_fFocusTime = (float)(btn.transform.parent.GetComponent<UIListItemContainer>().Data);

        Vector3 dst = btn.transform.position + new Vector3(0, -48, -100);
        // A visible tooltip glides to the new icon, while a hidden one jumps straight there.
        // StopAllCoroutines cancels any glide still running.
        if (m_Tooltip.gameObject.activeInHierarchy) {
            StopAllCoroutines();
            StartCoroutine(MoveTooltip(dst));
        } else {
            m_Tooltip.transform.position = dst;
        }
        m_Tooltip.OpenTooltip();        
        m_Tooltip.m_Text.Text = FormatTooltip();
        m_Tooltip.Keep();
        m_Tooltip.m_List.RepositionItems();
    }

    /// <summary>
    /// Eases the tooltip into dst over one second along a sine curve. src is the point 200 units
    /// from dst in the current direction, and beginTime is set back so that sin(theta) already
    /// matches the present distance. At len 100, 1 - 100/200 = 0.5 and asin gives pi/6, so 1/3 s
    /// counts as elapsed and 2/3 s remain.
    /// </summary>
    IEnumerator MoveTooltip(Vector3 dst) {
        float len = (m_Tooltip.transform.position - dst).magnitude;
        Vector3 src = dst + (m_Tooltip.transform.position - dst) / len * 200;
        float beginTime = Time.time - Mathf.Asin(1 - len / 200) / Mathf.PI * 2 * 1;
        while (Time.time < beginTime + 1) {
            float theta = (Time.time - beginTime) / 1 * Mathf.PI / 2;
            m_Tooltip.transform.position = Vector3.Lerp(src, dst, Mathf.Sin(theta));
            yield return null;
        }
    }

    string FormatTooltip() {
        string str = m_FocusMagic.pName + "\n";
        if (m_fFocusTime != float.MaxValue) {
            // Remaining seconds are rounded up and split into days, hours, minutes and seconds,
            // each passed through a string-table format entry; 90061 gives 1 day, 1 hour, 1 minute
            // and 1 second. Zero days, hours or minutes are left out, but the seconds part is
            // always appended.
            int lefttime = (int)Mathf.Ceil(m_fFocusTime - Time.time);
            if (lefttime >= 60 * 60 * 24) {
                str += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(319).pString, lefttime / (60 * 60 * 24));
            }
            lefttime %= 60 * 60 * 24;

            if (lefttime >= 60 * 60) {
                str += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(318).pString, lefttime / (60 * 60));
            }
            lefttime %= 60 * 60;

            if (lefttime >= 60) {
                str += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(317).pString, lefttime / (60));
            }

            str += string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(316).pString, lefttime % 60);
            str += "\n";
        }
        str += m_FocusMagic.pComment;

        return str;
    }

    void OnBuffButtonNoChange() {
        m_Tooltip.Keep();
    }
}
