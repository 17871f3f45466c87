// Stand-in for the widget library's text field (UITextField). Keyboard text arrives through
// SetInputText, which reports the change; Commit (the return key) calls methodToInvoke on
// scriptWithMethodToInvoke, then the commit delegate.
// A tap gives the field the keyboard focus. Nothing draws.
using UnityEngine;

public class UITextField : AutoSpriteControlBase, IKeyFocusable
{
	/// <summary>Longest text the field takes; 0 takes any length.</summary>
	public int maxLength;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	protected EZKeyboardCommitDelegate commitDelegate;

	public string Content
	{
		get { return Text; }
	}

	public void SetCommitDelegate(EZKeyboardCommitDelegate del)
	{
		commitDelegate = del;
	}

	/// <summary>The text typed into the field; returns the text the field now holds.</summary>
	public string SetInputText(string inputText)
	{
		if (inputText == null)
			inputText = "";
		if (maxLength > 0 && inputText.Length > maxLength)
			inputText = inputText.Substring(0, maxLength);
		if (inputText != Text)
		{
			Text = inputText;
			CallChangeDelegate();
		}
		return Text;
	}

	public void Commit()
	{
		InvokeMethod(scriptWithMethodToInvoke, methodToInvoke);
		if (commitDelegate != null)
			commitDelegate(this);
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!controlIsEnabled)
			return;
		base.OnInput(ref ptr);
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			UIManager.instance.FocusObject = this;
	}
}
