// Stand-in for the widget library's AutoSpriteControlBase: the base of every control. It keeps
// the text, the enabled state and the application data, and takes pointer input through OnInput:
// the input delegates see every event, a draggable control follows DRAG events along its drag
// plane (or through the drag updater the code sets), and subclasses act on the event after that.
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class AutoSpriteControlBase : AutoSpriteBase, IUIObject
{
	public SpriteText spriteText;
	/// <summary>Anything the game stores on the control.</summary>
	public object m_AppData;
	/// <summary>How far toward the camera a dragged control is lifted.</summary>
	public float dragOffset;

	[SerializeField]
	protected string m_text = "";
	[SerializeField]
	protected bool m_controlIsEnabled = true;
	[SerializeField]
	protected bool m_isDraggable;
	protected object m_data;
	protected EZValueChangedDelegate changeDelegate;
	protected EZInputDelegate inputDelegate;
	protected EZDragDropHelper.UpdateDragPositionDelegate dragPosUpdater;
	protected Vector3 m_dragCompensation;

	public virtual string Text
	{
		get { return spriteText != null ? spriteText.Text : m_text; }
		set
		{
			m_text = value ?? "";
			if (spriteText != null)
				spriteText.Text = m_text;
		}
	}

	public object Data
	{
		get { return m_data; }
		set { m_data = value; }
	}

	public virtual bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}

	public bool IsDraggable
	{
		get { return m_isDraggable; }
		set { m_isDraggable = value; }
	}

	public float DragOffset
	{
		get { return dragOffset; }
		set { dragOffset = value; }
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate = del;
	}

	public void AddValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate += del;
	}

	public void SetInputDelegate(EZInputDelegate del)
	{
		inputDelegate = del;
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegate += del;
	}

	public void SetDragPosUpdater(EZDragDropHelper.UpdateDragPositionDelegate del)
	{
		dragPosUpdater = del;
	}

	/// <summary>The plane a dragged control moves in: through the control, facing the camera.</summary>
	public Plane GetDragPlane()
	{
		return new Plane(-transform.forward, transform.position);
	}

	/// <summary>Where the control lies from the point the pointer took it at.</summary>
	public Vector3 GetCompensationOffset()
	{
		return m_dragCompensation;
	}

	/// <summary>Pointer input for this control (a tap is a click).</summary>
	public virtual void OnInput(ref POINTER_INFO ptr)
	{
		if (!controlIsEnabled)
			return;
		if (ptr.targetObj == null)
			ptr.targetObj = this;

		if (inputDelegate != null)
			inputDelegate(ref ptr);

		if (m_isDraggable)
		{
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
			{
				float dist;
				if (GetDragPlane().Raycast(ptr.ray, out dist))
					m_dragCompensation = transform.position - (ptr.ray.origin + ptr.ray.direction * dist);
			}
			else if (ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
			{
				DragUpdatePosition(ptr);
			}
		}
	}

	public void OnInput(POINTER_INFO ptr)
	{
		OnInput(ref ptr);
	}

	protected void DragUpdatePosition(POINTER_INFO ptr)
	{
		if (dragPosUpdater != null)
		{
			dragPosUpdater(ptr);
			return;
		}
		float dist;
		GetDragPlane().Raycast(ptr.ray, out dist);
		transform.position = GetCompensationOffset() + ptr.ray.origin + ptr.ray.direction * (dist - DragOffset);
	}

	protected void CallChangeDelegate()
	{
		if (changeDelegate != null)
			changeDelegate(this);
	}

	/// <summary>Calls the method of that name on that one script now, public or not and with no
	/// argument (a one-parameter method gets null), as Unity's SendMessage calls a receiver, and
	/// records this control as its invoker for UIManager.GetInvoker.</summary>
	protected void InvokeMethod(MonoBehaviour script, string method)
	{
		if (script == null || string.IsNullOrEmpty(method))
			return;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		for (System.Type type = script.GetType(); type != null; type = type.BaseType)
		{
			foreach (MethodInfo info in type.GetMethods(flags | BindingFlags.DeclaredOnly))
			{
				int count = info.GetParameters().Length;
				if (info.Name != method || count > 1)
					continue;
				UIManager.SetInvoker(method, this);
				try
				{
					info.Invoke(script, count == 0 ? null : new object[] { null });
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				return;
			}
		}
		Debug.LogWarning("Method " + method + " not found on " + script.name);
	}
}
