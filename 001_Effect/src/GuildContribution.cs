/*
 * Shows one item that can be contributed to the guild: its icon, its name, how many items one
 * contribution takes and the exp it gives, with a slider for choosing how many contributions to
 * make. Set m_ItemData before calling InitItemData, which fills in the fixed text. UpdateItemCount
 * resets the slider and caps it at the number of whole contributions the player's stock allows.
 * UpdateSliderValue passes slider changes on to m_GuildWnd.
 */
using UnityEngine;
using Oblefen.GameData;
using Solleren;
using Solleren.Network;
using Solleren.FieldTasks;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;

public class GuildContribution : MonoBehaviour {

    public _ITEMDATA_ m_ItemData = null;

    public SimpleSprite m_Icon = null;
    public SpriteText m_ItemName = null;
    public SpriteText m_ContribNum = null;
    public SpriteText m_ContribExp = null;
    public SpriteText m_ContribLimit = null;
    public UISliderExSimple m_Slider = null;
    public GuildWnd m_GuildWnd = null;

    public void InitItemData()
    {
        m_Icon.SetIcon(m_ItemData.uIcons[0]);
        m_ItemName.Text = m_ItemData.pName;
        m_ContribNum.Text = string.Format(_STRINGDATA_.GetData(2026).pString, m_ItemData.uContribNum);
        m_ContribExp.Text = string.Format(_STRINGDATA_.GetData(2027).pString, m_ItemData.uContribExp);
        m_Slider.SmallValue = 0;
    }

    public void UpdateItemCount()
    {
        m_Slider.Value = 0f;
        m_Slider.Text = m_Slider.Value.ToString();
        m_Slider.CurrentNumberValue = m_Slider.SmallValue;
        uint ItemCount = 0;
        // If the item id is missing, TryGetValue leaves ItemCount at 0, so the slider's maximum
        // becomes 0.
        ItemWnd.g_ItemTotalCount.TryGetValue(m_ItemData.id, out ItemCount);
        // This is integer division, so partial contributions are dropped. For example, 23 items at
        // 5 per contribution gives 4.
        if (ItemCount / m_ItemData.uContribNum > 0)
        {
            m_Slider.LargeValue = (int)(ItemCount / m_ItemData.uContribNum);
        }
        else
        {
            m_Slider.LargeValue = 0;
        }
        // Shows the same whole-contribution count as the maximum, for example "/4".
        m_ContribLimit.Text = "/" + (int)(ItemCount / m_ItemData.uContribNum);
    }

    public void UpdateSliderValue()
    {
        if (m_GuildWnd != null)
        {
            m_GuildWnd.UpdateNowContributionExp();
        }
    }
}
