// Stand-in for the widget library's button (UIButton) and the controls built on it: UIListItem,
// UIRadioBtn, UIStateToggleBtn and UIProgressBar. A tap (OnInput with TAP, the default
// whenToInvoke) calls the value-changed delegate and methodToInvoke on scriptWithMethodToInvoke
// (a radio button and a toggle too, after their change);
// each scriptWithMethod entry is called on its own event. Nothing draws.
using UnityEngine;

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE
	{
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED
	}

	/// <summary>A further method the button calls on its own event.</summary>
	[System.Serializable]
	public class ScriptWithMethod
	{
		public MonoBehaviour scriptWithMethodToInvoke;
		public string methodToInvoke = "";
		public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	}

	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	public ScriptWithMethod[] scriptWithMethod = new ScriptWithMethod[0];

	/// <summary>The icon now shown; one icon is kept for each control state.</summary>
	public uint m_nIcon;
	[SerializeField]
	protected uint[] m_stateIcons = new uint[4];
	/// <summary>The flag given with the last SetIcon(uint, bool).</summary>
	public bool m_bIconFlag;
	protected CONTROL_STATE m_ctrlState = CONTROL_STATE.NORMAL;

	public CONTROL_STATE controlState
	{
		get { return m_ctrlState; }
	}

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set
		{
			m_controlIsEnabled = value;
			SetControlState(value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED);
		}
	}

	public void SetIcon(uint icon)
	{
		SetIcon(icon, icon, icon, icon);
	}

	public void SetIcon(uint icon, bool flag)
	{
		m_bIconFlag = flag;
		SetIcon(icon);
	}

	/// <summary>One icon for each state: normal, over, active, disabled.</summary>
	public void SetIcon(uint normal, uint over, uint active, uint disabled)
	{
		m_stateIcons[(int)CONTROL_STATE.NORMAL] = normal;
		m_stateIcons[(int)CONTROL_STATE.OVER] = over;
		m_stateIcons[(int)CONTROL_STATE.ACTIVE] = active;
		m_stateIcons[(int)CONTROL_STATE.DISABLED] = disabled;
		m_nIcon = m_stateIcons[(int)m_ctrlState];
	}

	protected void SetControlState(CONTROL_STATE state)
	{
		m_ctrlState = state;
		m_nIcon = m_stateIcons[(int)state];
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!controlIsEnabled)
			return;
		base.OnInput(ref ptr);

		switch (ptr.evt)
		{
			case POINTER_INFO.INPUT_EVENT.PRESS:
			case POINTER_INFO.INPUT_EVENT.DRAG:
				SetControlState(CONTROL_STATE.ACTIVE);
				break;
			case POINTER_INFO.INPUT_EVENT.MOVE:
				SetControlState(CONTROL_STATE.OVER);
				break;
			case POINTER_INFO.INPUT_EVENT.TAP:
			case POINTER_INFO.INPUT_EVENT.RELEASE:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
			case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
				SetControlState(CONTROL_STATE.NORMAL);
				break;
		}

		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			OnTap();

		if (ptr.evt == whenToInvoke)
			InvokeMethod(scriptWithMethodToInvoke, methodToInvoke);
		if (scriptWithMethod != null)
		{
			foreach (ScriptWithMethod entry in scriptWithMethod)
			{
				if (entry != null && ptr.evt == entry.whenToInvoke)
					InvokeMethod(entry.scriptWithMethodToInvoke, entry.methodToInvoke);
			}
		}
	}

	/// <summary>What a tap does before the named methods are called; a plain button reports a
	/// change.</summary>
	protected virtual void OnTap()
	{
		CallChangeDelegate();
	}
}

/// <summary>A button that a UIScrollList holds as one of its items; a tap also selects it.</summary>
public class UIListItem : UIButton, IUIListObject
{
	int m_index;
	UIScrollList m_list;

	public int Index
	{
		get { return m_index; }
		set { m_index = value; }
	}

	public UIScrollList List
	{
		get { return m_list; }
		set { m_list = value; }
	}

	public SpriteText TextObj
	{
		get { return spriteText; }
	}

	protected override void OnTap()
	{
		if (m_list != null)
			m_list.DidSelect(this);
		base.OnTap();
	}
}

/// <summary>A button that is on or off; a tap turns it on and the others of its group off.</summary>
public class UIRadioBtn : AutoSpriteControlBase
{
	public bool defaultValue;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	protected bool m_value;
	protected bool m_started;
	/// <summary>The icons shown when off and when on.</summary>
	protected uint m_offIcon;
	protected uint m_onIcon;
	public uint m_nIcon;

	public virtual void Start()
	{
		if (m_started)
			return;
		m_started = true;
		m_value = defaultValue;
		m_nIcon = m_value ? m_onIcon : m_offIcon;
	}

	public bool Value
	{
		get { return m_value; }
		set
		{
			if (m_value == value)
				return;
			m_value = value;
			m_nIcon = m_value ? m_onIcon : m_offIcon;
			if (m_value)
				TurnOffSiblings();
			CallChangeDelegate();
		}
	}

	public void SetIcon(uint icon)
	{
		SetIcon(icon, icon);
	}

	public void SetIcon(uint offIcon, uint onIcon)
	{
		m_offIcon = offIcon;
		m_onIcon = onIcon;
		m_nIcon = m_value ? m_onIcon : m_offIcon;
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!controlIsEnabled)
			return;
		base.OnInput(ref ptr);
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			Value = true;
		if (ptr.evt == whenToInvoke)
			InvokeMethod(scriptWithMethodToInvoke, methodToInvoke);
	}

	/// <summary>The radio buttons under the same parent form one group.</summary>
	void TurnOffSiblings()
	{
		Transform parent = transform.parent;
		if (parent == null)
			return;
		foreach (UIRadioBtn other in parent.GetComponentsInChildren<UIRadioBtn>(true))
		{
			if (other != this && other.transform.parent == parent)
				other.Value = false;
		}
	}
}

/// <summary>A button that steps through a row of states, one a tap.</summary>
public class UIStateToggleBtn : AutoSpriteControlBase
{
	/// <summary>How many states the button has.</summary>
	public int stateCount = 2;
	protected int m_curState;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

	public int StateNum
	{
		get { return m_curState; }
	}

	public void SetToggleState(int s)
	{
		m_curState = s;
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!controlIsEnabled)
			return;
		base.OnInput(ref ptr);
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			m_curState = stateCount > 0 ? (m_curState + 1) % stateCount : 0;
			CallChangeDelegate();
		}
		if (ptr.evt == whenToInvoke)
			InvokeMethod(scriptWithMethodToInvoke, methodToInvoke);
	}
}

/// <summary>A bar filled to Value (0..1).</summary>
public class UIProgressBar : AutoSpriteControlBase
{
	protected float m_value;

	public float Value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}
