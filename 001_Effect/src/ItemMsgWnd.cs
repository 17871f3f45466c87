/*
 * Shows a modal message box with a confirm button and an optional cancel button. m_bShow mirrors
 * the object's active state, so the no-argument ObjShow can toggle it. ShowMsg sets the text,
 * activates the box and lays out the buttons; both button handlers just hide it again.
 */
using Oblefen.GameData;

using UnityEngine;
public class ItemMsgWnd : MonoBehaviour {
	public ItemWnd		m_ItemWnd;
	public UIButton	m_MsgConfirm;
	public UIButton	m_MsgCancel;
	public SpriteText	m_Msg;

	private bool		m_bShow;

	void Start () {

	}

	private void Update() {
	}

	public void ObjShow(bool bShow)
	{
		if ( bShow )
		{
			this.gameObject.SetActive(true);
			m_bShow = true;
		}
		else
		{
			this.gameObject.SetActive(false);
			m_bShow = false;
		}
	}

	/// <summary>
	/// Toggles using m_bShow rather than querying the GameObject, so the two stay correct only
	/// while visibility goes through ObjShow.
	/// </summary>
	public void ObjShow()
	{
		if ( m_bShow )
			ObjShow(false);
		else
			ObjShow(true);
	}

	// 字符串显示
	public void ShowMsg(string sMsg, object[] args, bool bBtnCancel)
	{	
		// sMsg is a format string whose placeholders are filled from args before the plain
		// overload runs.
		ShowMsg( string.Format(sMsg, args), bBtnCancel);
	}
	
	public void ShowMsg(string sMsg, bool bBtnCancel)
	{
		m_Msg.Text = sMsg;
		ObjShow(true);

		// With only one button, confirm sits centered below the box; with cancel shown, confirm
		// moves 50 units right, beside it.
		if ( bBtnCancel == false )
		{
			m_MsgConfirm.transform.position = this.transform.position + new Vector3(0,-45,-0.1f);
			m_MsgCancel.gameObject.SetActive(false);
		}
		else
		{
			m_MsgConfirm.transform.position = this.transform.position + new Vector3(50,-45,-0.1f);
			m_MsgCancel.gameObject.SetActive(true);
		}
	}

	public void On_Confirm()
	{
		ObjShow(false);
	}

	public void On_Cancel()
	{
		ObjShow(false);
	}

}
