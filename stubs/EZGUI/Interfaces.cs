// Stand-in for the widget library's shared types: the pointer record, the interfaces of controls,
// list items and keyboard-focusable fields, and the delegates the controls call.
using UnityEngine;

/// <summary>What the pointer did to a control; the controls route it to their delegates.</summary>
public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		PRESS,
		RELEASE,
		TAP,
		MOVE,
		MOVE_OFF,
		RELEASE_OFF,
		DRAG
	}

	public INPUT_EVENT evt;
	public Ray ray;
	public IUIObject targetObj;
	public RaycastHit hitInfo;
}

public delegate void EZValueChangedDelegate(IUIObject obj);
public delegate void EZInputDelegate(ref POINTER_INFO ptr);
public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);
public delegate void ItemSnappedDelegate(IUIListObject item);

public class EZDragDropHelper
{
	/// <summary>Moves a dragged control instead of the default drag along its drag plane.</summary>
	public delegate void UpdateDragPositionDelegate(POINTER_INFO ptr);
}

/// <summary>Any control that takes pointer input.</summary>
public interface IUIObject
{
	GameObject gameObject { get; }
	Transform transform { get; }
	object Data { get; set; }
	void OnInput(ref POINTER_INFO ptr);
}

/// <summary>A control that a UIScrollList holds.</summary>
public interface IUIListObject : IUIObject
{
	int Index { get; set; }
	string Text { get; set; }
	UIScrollList List { get; set; }
}

/// <summary>A control that keyboard input goes to while it has the focus.</summary>
public interface IKeyFocusable
{
	string Content { get; }
	string SetInputText(string inputText);
	void Commit();
}
