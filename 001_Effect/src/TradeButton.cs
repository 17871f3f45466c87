/*
 * Drives one item slot of a trade window: it draws an item record as an icon with count and refine
 * labels, and forwards tap, press and release to the TradeWnd on m_ParentObject. A press on one of
 * the player's own filled slots records that slot as the drag source on the window. A release over
 * any slot then validates that source, asks the window to push it into the trade and clears the
 * drag.
 */
using UnityEngine;
using Oblefen.GameData;
using Solleren.Network.Protocols.Structure;

public class TradeButton : MonoBehaviour
{
    /// <summary>
    /// Which side of the trade owns the slot; TARGETWND slots can still be tapped for info but
    /// never start a drag.
    /// </summary>
    public enum OWNERWND
    {
        NONOWNER,
        ITEMWND,
        SELFWND,
        TARGETWND,
    }

	[HideInInspector] public GameObject m_ParentObject;
	public OWNERWND m_OwnerType;

	public SpriteText m_Text_Embed;
	public SpriteText m_Text_Refine;
	public SpriteText m_Text_Count;

	[HideInInspector] public ItemObject m_Item = null;
	[HideInInspector] public UIButton m_Icon;
	/// <summary>
	/// Stays -1 until assigned; a press copies it to the window as the slot the drag starts from.
	/// </summary>
	[HideInInspector] public int m_Slot = -1;

	/// <summary>
	/// Cleared by ButtonDisable; when it is false and no parent is set, SelfUpdate returns before
	/// touching the slot.
	/// </summary>
	protected bool m_bActive = true;

	// Use this for initialization
	private void Awake()
	{
		m_Icon = GetComponent<UIButton>();
	}

	private void Start()
	{
		if( m_ParentObject == null )
			return;

		TradeWnd tradeWnd = m_ParentObject.GetComponent<TradeWnd>();
		if( tradeWnd == null )
			return;

		m_Icon.SetDragPosUpdater( tradeWnd.DragPosDelegate );
	}

	public void ButtonDisable()
	{
		m_bActive = false;

		// With m_bActive already false, this call still empties the slot when a parent is set, and
		// does nothing when none is.
		SelfUpdate( null );
		m_Icon.SetIcon( 10 ); // Null아이콘!
	}

	public void SelfUpdate( DB_ITEM_DATA ItemDBData )
	{
		// Draggability is revoked first and granted again only at the end of a successful fill.
		m_Icon.IsDraggable = false;

		if( m_ParentObject == null && m_bActive == false )
			return;

		if (m_Item == null)
			m_Item = new ItemObject();

		uint dwItemIconID = 16; // 기본공백 아이콘
		
		// The item and labels are wiped before the new record is read, so null or a count of 0
		// leaves an empty slot with icon 16.
		m_Item.SetItemDBData( null );
		m_Item.SetItemData( null );

		m_Text_Embed.Text = string.Empty;
		m_Text_Refine.Text = string.Empty;
		m_Text_Count.Text = string.Empty;

		if( ItemDBData != null && ItemDBData.uItemCount > 0)
		{
			_ITEMDATA_ data = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemDBData.uItemID);
			if (data == null)
				return;

			m_Item.SetItemDBData( ItemDBData );
			if (data == null)
				return;

			m_Item.SetItemData( data );
			int nSex = (int)(_ITEMDATA_.GENDER.MALE);
			int nJob = (int)(EQUIP_JOB.EQUIP_JOB_NOT_TAKE);
			int nLevel = 0;
			int nPoint = 0;


			// Fills the limit values from the item table; the returned flag gates the refine
			// label, and nSex feeds the icon choice below.
			bool bCanRefin = _ITEMDATA_.LimitReturn(data, ref nPoint, ref nJob, ref nSex, ref nLevel );

			// 개수
			if(m_Item.GetMaxCount() > 1)
				m_Text_Count.Text = m_Item.GetItemCount().ToString();

			// With two or more icons, one is picked by player gender only when the gender limit is
			// BOTH; a single icon is used as it is; otherwise icon 16 stays.
			if (data.uIcons != null && data.uIcons.Length >= 2 && nSex == (int)(_ITEMDATA_.GENDER.BOTH))
				dwItemIconID = data.uIcons[GData.PlayerParams.Gender];
			else if(data.uIcons != null && data.uIcons.Length == 1)
				dwItemIconID = data.uIcons[0];

			if(bCanRefin)
			{
				// 인챈
				int nRefine = m_Item.GetItemRefine();
				if (nRefine > 0)
					m_Text_Refine.Text = "+" + nRefine.ToString();
			}

			// 공백은 16번
			if(dwItemIconID == 0)
				dwItemIconID = 16;

			// 드래그 할수 있음.
			m_Icon.IsDraggable = true;
		}
				
		m_Icon.SetIcon( dwItemIconID );
	}

	public void OnButtonTap()
	{
		if( m_ParentObject == null )
			return;

		if( m_Item == null )
			return;

		if( m_Item.GetItemDBData() == null )
			return;

		TradeWnd parent = m_ParentObject.GetComponent<TradeWnd>();

		// A tap cancels any drag in progress before it selects this slot and refreshes the info
		// panel.
		parent.SetDrag(null, null);

		parent.m_SelectedItem = this;

		parent.GetItemInfo();
		
		parent.InfoUpdate();
	}

	public void OnButtonPress()
	{
		if( m_ParentObject == null )
			return;

		if( m_Item == null || m_Item.GetItemDBData() == null )
			return;

		if( m_Icon == null || m_Icon.IsDraggable == false )
			return;

		if( m_OwnerType == OWNERWND.TARGETWND )
			return;

		TradeWnd parent = m_ParentObject.GetComponent<TradeWnd>();
		if( !parent )
			return;

		// The three labels are detached from the icon while SetDrag runs and are then put back
		// under the icon, so they play no part in what SetDrag does to the icon's hierarchy.
		m_Text_Count.transform.parent = null;
		m_Text_Embed.transform.parent = null;
		m_Text_Refine.transform.parent = null;

		parent.m_SelectedItem = this;
		parent.m_DragSlotFrom = m_Slot;
		parent.m_DragTypeFrom = m_OwnerType;

		parent.SetDrag( m_Icon, m_Item );

		m_Text_Count.transform.parent = m_Icon.transform;
		m_Text_Embed.transform.parent = m_Icon.transform;
		m_Text_Refine.transform.parent = m_Icon.transform;
	}

	public void OnButtonReleaseOff()
	{
		if( m_ParentObject == null )
			return;

		TradeWnd parent = m_ParentObject.GetComponent<TradeWnd>();
		if( parent == null )
			return;

		// 안 시작위치 즉 m_SelectedItem 이 NULL 이면,
		// 아이템 입력체크를 무시한다.
		if( parent.m_SelectedItem == null )
			return;

		// The drag source, not this button, is checked here: a source that no longer holds an item
		// or is no longer draggable pushes nothing.
		if( parent.m_SelectedItem.m_Item == null || parent.m_SelectedItem.m_Item.GetItemDBData() == null )
			return;

		if( parent.m_SelectedItem.m_Icon == null || parent.m_SelectedItem.m_Icon.IsDraggable == false )
			return;

		// The window pushes its recorded drag source; the drag is cleared only after this request.
		parent.CommandSendPushIn();

		parent.SetDrag( null, null );
	}
}
