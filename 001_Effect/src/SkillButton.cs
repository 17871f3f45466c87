/*
 * Makes a skill icon draggable into the quick-key set. A press starts a drag of the button's magic
 * group. A check asks the skill window to handle the magic, and both a check and a release clear
 * the drag.
 */
using System;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Oblefen.GameData;
using UnityEngine;

public class SkillButton : MonoBehaviour
{
	public UIButton m_Button;
	public SimpleSprite m_BaseFrame;

	public SkillWnd m_SkillWnd;

	// Use this for initialization
	void Start ()
	{
		// m_SkillWnd and its quick set must be assigned before Start.
		m_Button.SetDragPosUpdater(m_SkillWnd.m_QuickWndSet.DragPosDelegate);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void OnCheckMagic()
	{
		_MAGICDATA_ Data = m_Button.m_AppData as _MAGICDATA_;
		if(Data != null)
		{
			m_SkillWnd.OnCheckMagic(Data, true);
		}

		m_SkillWnd.m_QuickWndSet.SetDrag(null, string.Empty, 0);
	}

	public void OnButtonPress()
	{
		// Frame and label are unparented for the SetDrag call and put back under the button after
		// it.
		m_BaseFrame.transform.parent = null;
		m_Button.spriteText.transform.parent = null;

		_MAGICDATA_ Data = m_Button.m_AppData as _MAGICDATA_;
		if(Data != null)
		{
			m_SkillWnd.m_QuickWndSet.SetDrag(m_Button, Data.pName, DB_QUICK_KEY_DATA.Type.MAGIC_GROUP, Data.uGroup);
		}

		m_BaseFrame.transform.parent = m_Button.transform;
		m_Button.spriteText.transform.parent = m_Button.transform;
	}

	public void OnButtonReleaseOff()
	{
		m_SkillWnd.m_QuickWndSet.SetDrag(null, string.Empty, 0);
	}
}
