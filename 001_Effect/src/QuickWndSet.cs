/*
 * Shows one page of quick-key slots and lets the player rearrange them with a press-and-hold drag.
 * A slot's global number is m_nPage times the button count plus the button's position, and slot
 * contents are ulong values held in GData.QuickKey. An OnButtonPressN handler starts a hold,
 * ClickBtn notes whether the pointer dragged, and after half a second Update picks the slot up by
 * cloning its button in SetDrag. DragPosDelegate moves the clone and tracks the slot beneath it;
 * on release the slots are written, the three status quick windows are refreshed, and
 * RequestQuickKey packets are posted.
 */
using UnityEngine;

using System.Collections;

using Solleren.Tasks.Base;

using Solleren.FieldTasks;



public class QuickWndSet : MonoBehaviour
{
	/// <summary>
	/// Parallel arrays: m_QuickText[i] is the label on m_QuickButton[i].
	/// </summary>
	public UIButton[] m_QuickButton;
	public SpriteText[] m_QuickText;
	
	/// <summary>
	/// Page shown; with five buttons, page 1 covers global slots 5 to 9.
	/// </summary>
	public int m_nPage;
	protected Solleren.FieldTasks.FieldTask m_Field;

	
	/// <summary>
	/// m_bMove and m_Movetime record a hold started by an OnButtonPressN handler, and m_nBtn holds
	/// that button's position on the page.
	/// </summary>
	private float	m_Movetime;
	private bool	m_bMove;
	private bool	m_bShow;
	
	private bool	m_bStart;
	
	/// <summary>
	/// Set by a PRESS event and cleared by any DRAG, so moving the pointer cancels the hold
	/// pick-up.
	/// </summary>
	private bool	m_bClick;
	
	private int m_nBtn;
	
	/// <summary>
	/// Floating clone being dragged; this window creates it and destroys it when it is replaced or
	/// dropped.
	/// </summary>
	protected UIButton m_Drag;
	/// <summary>
	/// Slot value carried by the drag and written into the target slot on drop.
	/// </summary>
	protected ulong m_qDragData;
	/// <summary>
	/// Global slot under the clone, or -1 when it is over no button.
	/// </summary>
	protected int m_nFocusIndex = -1;
	/// <summary>
	/// Clone position when focus last changed, used as the start of its easing toward the focused
	/// button.
	/// </summary>
	private Vector3 m_LastDragPos = Vector3.zero;
	private float m_fLastDragTime;

	public delegate void QuickKeyNoneFunc(int index, int param);
	public delegate void QuickKeyMagicFunc(int index, int param, Oblefen.GameData._MAGICDATA_ magicdata, byte level);
	public delegate void QuickKeyItemProtoFunc(int index, int param, Oblefen.GameData._ITEMDATA_ itemdata);
	public delegate void QuickKeyEmotionFunc(int index, int param, uint emotion);
	public delegate void QuickKeyItemUniqueFunc(int index, int param, Oblefen.GameData._ITEMDATA_ itemdata, Solleren.Network.Protocols.Structure.DB_ITEM_DATA dbdata);
	
	/// <summary>
	/// Set by another window so that drag moves away from the quick buttons are passed on to it.
	/// </summary>
	private EZDragDropHelper.UpdateDragPositionDelegate DragDelegateOnItemWnd;

	// Use this for initialization
	void Start ()
	{
		foreach(UIButton btn in m_QuickButton)
		{
			btn.SetDragPosUpdater(DragPosDelegate);
		}

		m_Field = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

		// OnEnable does nothing until this flag is set, so slots are first drawn here and then
		// again on each later enable.
		m_bStart = true;
		OnEnable();

		foreach(UIButton btn in m_QuickButton)
		{
			btn.SetInputDelegate(ClickBtn);
		}
	}

	private void ClickBtn(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
		{
			m_bClick = true;
		}
		else if(ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
		{
			m_bClick = false;
		}
	}
	
	void Update()
	{
		// Picks up only after a hold of at least 0.5 seconds with no drag; a press at 10.0 fires
		// on the first frame at or after 10.5. Clearing m_bMove makes it fire once per press.
		if(m_bMove && m_bClick && Time.time >= (m_Movetime + 0.5f))
		{
			OnButtonPress( m_nBtn );

			m_bMove = false;
		}
			
	}
	
	public void ObjShow()
	{
		// Toggles on m_bShow, which only ObjShow(bool) updates; OnOpenQuickWnd and OnCloseQuickWnd
		// change activity without touching it.
		if(m_bShow)
			ObjShow(false);
		else
			ObjShow(true);
	}
	
	public void ObjShow( bool bShow )
	{
		if( bShow )
		{
			gameObject.SetActive( true );
			m_bShow = true;
		}
		else
		{
			gameObject.SetActive( false );
			m_bShow = false;
		}
	}
	
	void OnEnable()
	{
		if( !m_bStart )
			return;
		
		// Refreshes slots 0 to 14; UpdateQuickKey skips any that are not on this page.
		for(int i = 0; i < 15; ++i)
			UpdateQuickKey(i);
	}
	
	public void OnOpenQuickWnd()
	{
		gameObject.SetActive(true);
	}
	
	public void OnCloseQuickWnd()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Coroutine that slides the window to end. Duration is vertical distance over speed, so 100
	/// units at speed 200 takes 0.5 seconds, and zero distance jumps straight to end. With active
	/// false the object is deactivated on arrival.
	/// </summary>
	IEnumerator MoveQuickWnd(Vector3 end, float speed, bool active)
	{
		Vector3 begin = transform.localPosition;
		
		float now = Time.time;
		float time = Mathf.Abs(end.y - begin.y) / speed;
		if(time != 0.0f)
		for(;;)
		{
			// t goes from 0 to π/2 over the duration, so sin(t) moves fast at first and slows near
			// the end.
			float t = (Time.time - now) / time * Mathf.PI * 0.5f;
			if(t < 0.0f) t = 0.0f;
			else if(t >= (Mathf.PI * 0.5f))
				break;
			
			transform.localPosition = Vector3.Lerp(begin, end, Mathf.Sin(t));
			yield return new WaitForEndOfFrame();
		}
		transform.localPosition = end;
		
		if(!active)
			gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Reads a slot's type and value and calls the matching handler; when that handler is null or
	/// its data lookup fails, it calls none_func, which becomes a no-op when null.
	/// </summary>
	public static void ToDoQuickKey(int index, int param, QuickKeyNoneFunc none_func, QuickKeyMagicFunc magic_func, QuickKeyItemProtoFunc proto_func, QuickKeyEmotionFunc emo_func, QuickKeyItemUniqueFunc uid_func)
	{
		if(none_func == null)
			none_func = delegate(int i, int p) {};
		
		ulong uData;
		switch(GData.QuickKey.GetQuickKey(index, out uData))
		{
		case Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.NONE:
			none_func(index, param);
			break;
		case Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.MAGIC_GROUP:
			if(magic_func != null)
			{
				byte level;
				// Guardian magic uses the guardian index as its level and other magic the learned
				// level; the lookup uses at least level 1, but the handler still receives the raw
				// level, such as 0.
				if(Oblefen.GameData._MAGICDATA_.IsGuardianMagic((uint)uData))
					level = (byte)GData.PlayerParams.GetGuardianIndex();
				else
					level = (byte)GData.PlayerParams.GetMagicLevel((uint)uData);
				
				Oblefen.GameData._MAGICDATA_ maginfo = Oblefen.GameData._MAGICDATA_.GetMagicGroupLevel((uint)uData, level > 0 ? level : (byte)1);
				if(maginfo != null)
					magic_func(index, param, maginfo, level);
				else
					none_func(index, param);
			}
			else
				none_func(index, param);
			
			break;
		case Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.ITEM_PROTO:
			if(proto_func != null)
			{
				// For ITEM_PROTO the value is an item id; for ITEM_UNIQUE below it is a unique id
				// resolved through ItemWnd.
				Oblefen.GameData._ITEMDATA_ iteminfo = Oblefen.GameData._GAMEDATA_<uint,Oblefen.GameData._ITEMDATA_>.GetData((uint)uData);
				if(iteminfo != null)
					proto_func(index, param, iteminfo);
				else
					none_func(index, param);
			}
			else
				none_func(index, param);

			break;
		case Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.EMOTION:
			if(emo_func != null)
				emo_func(index, param, (uint)uData);
			else
				none_func(index, param);

			break;
		case Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.ITEM_UNIQUE:
			if(uid_func != null)
			{
				Solleren.Network.Protocols.Structure.DB_ITEM_DATA dbdata = ItemWnd.FindItemByUniqueID(uData);
				Oblefen.GameData._ITEMDATA_ iteminfo = dbdata != null ? Oblefen.GameData._GAMEDATA_<uint,Oblefen.GameData._ITEMDATA_>.GetData(dbdata.uItemID) : null;
				if(dbdata != null && iteminfo != null)
					uid_func(index, param, iteminfo, dbdata);
				else
					none_func(index, param);
			}
			else
				none_func(index, param);
			break;
		}
	}
	
	/// <summary>
	/// Redraws one global slot only if it is on this page; handlers get the button position as
	/// param, so slot 7 with five buttons on page 1 draws button 2.
	/// </summary>
	public void UpdateQuickKey(int idx)
	{
		if(idx / m_QuickButton.Length != m_nPage)
			return;
		
		ToDoQuickKey(idx, idx % m_QuickButton.Length,
		delegate(int index, int param)
		{
			// Icon 16 serves as the fallback for empty slots, emotions, and items with no icon.
			m_QuickButton[param].SetIcon(16);
			m_QuickText[param].Text = string.Empty;
		}, delegate(int index, int param, Oblefen.GameData._MAGICDATA_ magicdata, byte level)
		{
			m_QuickButton[param].SetIcon(magicdata.uIcon);
			if(Oblefen.GameData._MAGICDATA_.IsGuardianMagic(magicdata.uGroup))
				m_QuickText[param].Text = string.Empty;
			else
				m_QuickText[param].Text = "LV" + level.ToString();
		},
		StringActiveProcess, 
		delegate(int index, int param, uint emotion)
		{
			m_QuickButton[param].SetIcon(16);
			m_QuickText[param].Text = string.Empty;
		},
		delegate(int index, int param, Oblefen.GameData._ITEMDATA_ itemdata, Solleren.Network.Protocols.Structure.DB_ITEM_DATA dbdata)
		{
			// Refined equipment shows "+N" and pets show their level; other unique items show no
			// text.
			if(Oblefen.GameData._ITEMDATA_.IsEquipment(itemdata.cType) && dbdata.GetParam_Equip_Refine() > 0)
				m_QuickText[param].Text = "+" + dbdata.GetParam_Equip_Refine().ToString();
			else if(itemdata.cType == Oblefen.GameData._ITEMDATA_.ITEMTYPE_PET)
				m_QuickText[param].Text = "LV" + dbdata.GetParam_Pet_Level().ToString();
			else
				m_QuickText[param].Text = string.Empty;
		
			m_QuickButton[param].SetIcon(itemdata.uIcons.Length > 0 ? itemdata.uIcons[0] : 16);
		});
	}
	
	public bool  CheckTransform( Transform CheckResource )
	{
		// True only when the given transform is the current drag clone.
		if( m_Drag == null || m_Drag.transform != CheckResource)
			return false;
		
		return true;
	}
	
	public void SetDrag(UIButton drag, string name, Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type type, uint value)
	{
		// Puts the type in the high 32 bits and the value in the low 32; type 2 with value 5 gives
		// 0x0000000200000005.
		SetDrag(drag, name, (ulong)(int)type * 0x100000000ul + value);
		
	}
	
	public void SetDrag(UIButton drag, string name, ulong dragdata)
	{
		// A source that is not draggable leaves any current drag untouched.
		if(drag != null && !drag.IsDraggable)
			return;

		if(m_Drag != null)
		{
			// Only one clone exists at a time; the old one is destroyed before a new one is made
			// or a drop completes.
			Destroy(m_Drag.gameObject);
		}
		
		if(drag != null)
		{
			m_Drag = Instantiate(drag) as UIButton;
			m_Drag.gameObject.SetActive(true);
			m_Drag.transform.parent = transform;
			// The clone is enlarged slightly and offset -10 on z from the source button.
			m_Drag.transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
			m_Drag.transform.position = drag.transform.position + new Vector3(0, 0, -10.0f);

			m_qDragData = dragdata;
		}
		else
		{
			// A null drag means a drop: the carried value goes into the focused slot, if any,
			// which is redrawn here and in the three status quick windows (at slot modulo 5), then
			// sent to the server with a byte index.
			m_Drag = null;
			if(m_nFocusIndex != -1)
			{
				GData.QuickKey.SetQuickKey(m_nFocusIndex, m_qDragData);
				UpdateQuickKey(m_nFocusIndex);

				m_Field.m_StatusObject.m_QuickWnd1.UpdateQuickKey(m_nFocusIndex %5);
				m_Field.m_StatusObject.m_QuickWnd2.UpdateQuickKey(m_nFocusIndex %5);
				m_Field.m_StatusObject.m_QuickWnd3.UpdateQuickKey(m_nFocusIndex %5);

				Solleren.Network.Protocols.GameClient.GameServer.RequestQuickKey req = new Solleren.Network.Protocols.GameClient.GameServer.RequestQuickKey();
				req.index = (byte)m_nFocusIndex;
				req.value = m_qDragData;
				Solleren.NetworkTasks.NetworkTask.PostPacket(req);
			}
			// Focus and the carried value are cleared on every drop, including a cancel.
			m_nFocusIndex = -1;
			m_qDragData = 0;
		}
	}

	public void SetDragDelegate(EZDragDropHelper.UpdateDragPositionDelegate del)
	{
		DragDelegateOnItemWnd = del;
	}

	public EZDragDropHelper.UpdateDragPositionDelegate GetDragDelegate()
	{
		return DragDelegateOnItemWnd;
	}

	public void DragPosDelegate(POINTER_INFO ptr)
	{
		if(m_Drag == null)
			return;
		
		// When the pointer ray hits a button's collider, that slot becomes focus and the clone
		// eases onto the button instead of following the pointer.
		foreach(UIButton qw in m_QuickButton)
		{
			if(qw.gameObject.collider == null)
				continue;
			
			RaycastHit hit;
			if(qw.gameObject.collider.Raycast(ptr.ray, out hit, float.PositiveInfinity))
			{
				// The start point and time reset only when focus moves to a different slot, so the
				// easing does not restart every frame.
				if(m_nFocusIndex != (System.Array.IndexOf(m_QuickButton, qw) + m_nPage * m_QuickButton.Length))
				{
					m_nFocusIndex = System.Array.IndexOf(m_QuickButton, qw) + m_nPage * m_QuickButton.Length;

					m_LastDragPos = m_Drag.transform.position;
					m_fLastDragTime = Time.time;
				}
				// Eases over 0.3 seconds; 0.15 seconds in, t is π/4 and the clone is about 71% of
				// the way there.
				float t = (Time.time - m_fLastDragTime) / (0.3f) * Mathf.PI * 0.5f;
				if(t < 0.0f) t = 0.0f;
				else if(t > (Mathf.PI * 0.5f)) t = Mathf.PI * 0.5f;
				
				m_Drag.transform.position = Vector3.Lerp(m_LastDragPos, qw.transform.position, Mathf.Sin(t));
				m_Drag.transform.localPosition = new Vector3(m_Drag.transform.localPosition.x, m_Drag.transform.localPosition.y, -10.0f);
				
				return;
			}
		}
		
		// Away from all buttons, the clone follows the pointer across the source button's drag
		// plane at z -10, and focus is cleared so a drop writes nothing.
		float frac;
		UIButton owner = ptr.targetObj as UIButton;
		owner.GetDragPlane().Raycast(ptr.ray, out frac);
		m_Drag.transform.position = m_Drag.GetCompensationOffset() + ptr.ray.origin + ptr.ray.direction * (frac - owner.DragOffset);
		m_Drag.transform.localPosition = new Vector3(m_Drag.transform.localPosition.x, m_Drag.transform.localPosition.y, -10.0f);
		
		m_nFocusIndex = -1;

		if(DragDelegateOnItemWnd != null)
		{
			// The forwarded pointer names the clone as its target.
			POINTER_INFO newPtr = ptr;
			newPtr.targetObj = m_Drag;
			DragDelegateOnItemWnd(newPtr);
		}
	}
	
	void OnButtonPress(int idx)
	{
		ulong uDummy;
		// An empty slot cannot be picked up.
		if(GData.QuickKey.GetQuickKey(idx + m_nPage * m_QuickButton.Length, out uDummy) == Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.NONE)
			return;
		
		// Labels are detached because Instantiate copies children, so the clone carries no label;
		// they are reattached below by matching index.
		foreach(SpriteText txt in m_QuickText)
			txt.transform.parent = null;
		
		SetDrag(m_QuickButton[idx], string.Empty, GData.QuickKey.qQuickData[idx + m_nPage * m_QuickButton.Length]);
		
		// Rebuilds the drag through the type handlers; for emotions, or when a lookup fails, the
		// first clone stays.
		ToDoQuickKey(idx + m_nPage * m_QuickButton.Length, idx,
		null,
		delegate(int index, int param, Oblefen.GameData._MAGICDATA_ magicdata, byte level)
		{
			SetDrag(m_QuickButton[param], magicdata.pName, GData.QuickKey.qQuickData[index]);
			},
		delegate(int index, int param, Oblefen.GameData._ITEMDATA_ itemdata)
		{
			SetDrag(m_QuickButton[param], itemdata.pName, GData.QuickKey.qQuickData[index]);
		},
			null,
		delegate(int index, int param, Oblefen.GameData._ITEMDATA_ itemdata, Solleren.Network.Protocols.Structure.DB_ITEM_DATA dbdata)
		{
			SetDrag(m_QuickButton[param], itemdata.pName, GData.QuickKey.qQuickData[index]);
		});
		
		foreach(SpriteText txt in m_QuickText)
			txt.transform.parent = m_QuickButton[System.Array.IndexOf(m_QuickText, txt)].transform;
		
		if(m_Drag != null) m_Drag.transform.position = m_QuickButton[idx].transform.position;
	}
	
	/// <summary>
	/// With a drag active, the source slot takes the focused slot's value and SetDrag then writes
	/// the carried value into the focused slot, swapping them: dragging slot 2 onto 4 puts 4's
	/// value in 2 and 2's in 4. With no focus the source slot is emptied.
	/// </summary>
	void OnButtonReleaseOff(int index)
	{
		if(m_Drag != null)
		{
			ulong uDummy;
			if(GData.QuickKey.GetQuickKey(index + m_nPage * m_QuickButton.Length, out uDummy) == Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.NONE)
				return;
			
			if(m_nFocusIndex != -1)
			{
				GData.QuickKey.SetQuickKey(index + m_nPage * m_QuickButton.Length, GData.QuickKey.qQuickData[m_nFocusIndex]);
			}
			else
			{
				GData.QuickKey.SetQuickKey(index + m_nPage * m_QuickButton.Length, 0);
			}
			// Saved because SetDrag clears focus; SetDrag already posts the focused slot, so the
			// source slot is posted only when it differs.
			int oldFocusIndex = m_nFocusIndex;
			UpdateQuickKey(index + m_nPage * m_QuickButton.Length);
			m_Field.m_StatusObject.m_QuickWnd1.UpdateQuickKey((index + m_nPage * m_QuickButton.Length) % 5);
			m_Field.m_StatusObject.m_QuickWnd2.UpdateQuickKey((index + m_nPage * m_QuickButton.Length) % 5);
			m_Field.m_StatusObject.m_QuickWnd3.UpdateQuickKey((index + m_nPage * m_QuickButton.Length) % 5);
			SetDrag(null, string.Empty, 0);
			if(oldFocusIndex != (index + m_nPage * m_QuickButton.Length))
			{
				Solleren.Network.Protocols.GameClient.GameServer.RequestQuickKey req = new Solleren.Network.Protocols.GameClient.GameServer.RequestQuickKey();
				req.index = (byte)(index + m_nPage * m_QuickButton.Length);
				req.value = GData.QuickKey.qQuickData[req.index];
				Solleren.NetworkTasks.NetworkTask.PostPacket(req);
			}
		}
	}
	
	/// <summary>
	/// Each press handler starts the hold timer for its button; each release handler stops it and
	/// handles any drop.
	/// </summary>
	void OnButtonPress0()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 0;	}
	
	void OnButtonPress1()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 1;	}
	
	void OnButtonPress2()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 2;	}
	
	void OnButtonPress3()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 3;	}
	
	void OnButtonPress4()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 4;	}
	
	void OnButtonPress5()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 5;	}
	
	void OnButtonPress6()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 6;	}

	void OnButtonPress7()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 7;	}

	void OnButtonPress8()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 8;	}
	
	void OnButtonPress9()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 9;	}

	void OnButtonPress10()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 10;	}

	void OnButtonPress11()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 11;	}

	void OnButtonPress12()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 12;	}

	void OnButtonPress13()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 13;	}

	void OnButtonPress14()
	{	m_bMove = true;		m_Movetime = Time.time;		m_nBtn = 14;	}

	void OnButtonReleaseOff0()
	{	m_bMove = false;	OnButtonReleaseOff(0);	}
	
	void OnButtonReleaseOff1()
	{	m_bMove = false;	OnButtonReleaseOff(1);	}
	
	void OnButtonReleaseOff2()
	{	m_bMove = false;	OnButtonReleaseOff(2);	}
	
	void OnButtonReleaseOff3()
	{	m_bMove = false;	OnButtonReleaseOff(3);	}
	
	void OnButtonReleaseOff4()
	{	m_bMove = false;	OnButtonReleaseOff(4);	}
	
	void OnButtonReleaseOff5()
	{	m_bMove = false;	OnButtonReleaseOff(5);	}
	
	void OnButtonReleaseOff6()
	{	m_bMove = false;	OnButtonReleaseOff(6);	}

	void OnButtonReleaseOff7()
	{	m_bMove = false;	OnButtonReleaseOff(7);	}

	void OnButtonReleaseOff8()
	{	m_bMove = false;	OnButtonReleaseOff(8);	}

	void OnButtonReleaseOff9()
	{	m_bMove = false;	OnButtonReleaseOff(9);	}

	void OnButtonReleaseOff10()
	{	m_bMove = false;	OnButtonReleaseOff(10);	}

	void OnButtonReleaseOff11()
	{	m_bMove = false;	OnButtonReleaseOff(11);	}

	void OnButtonReleaseOff12()
	{	m_bMove = false;	OnButtonReleaseOff(12);	}

	void OnButtonReleaseOff13()
	{	m_bMove = false;	OnButtonReleaseOff(13);	}

	void OnButtonReleaseOff14()
	{	m_bMove = false;	OnButtonReleaseOff(14);	}
	
	/// <summary>
	/// A tap ends the hold, so nothing is picked up, and cancels any drag; it writes nothing, because
	/// focus is cleared first.
	/// </summary>
	void OnButtonTap()
	{	m_bMove = false;	m_nFocusIndex = -1;		SetDrag(null, string.Empty, 0);	}

	/// <summary>
	/// Draws an item-prototype slot with the item's first icon and the total count held, such as
	/// "x3".
	/// </summary>
	void StringActiveProcess(int index, int param, Oblefen.GameData._ITEMDATA_ itemdata)
	{
		m_QuickButton[param].SetIcon(itemdata.uIcons.Length > 0 ? itemdata.uIcons[0] : 16);
		m_QuickText[param].Text = "x" + ItemWnd.GetItemTotalCount(itemdata.id).ToString();
	}
}
