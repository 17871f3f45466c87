/*
 * Builds a button panel under the GUI camera and routes button presses to delegates supplied by
 * the caller. Create instantiates the root UI, positions its screen anchors, hides all four
 * buttons, and then shows and wires only the buttons the mode needs. Each wired button calls a
 * Button handler, which invokes the matching delegate field if one is set. DisablePanel clears
 * those delegates and destroys the root, so Create must run again before the panel can be used.
 */
using UnityEngine;

namespace Solleren.GUI {
public class ActionGUIController
{
		// Path of UI
		public const string GuiRootName = "EZGUI/01/ActionGUI";

	// Path of GUI
	public const string GUIPath_Top = "GUI/GUICamera/ActionGUI/UppercenterAnchor/";
	
		// GUI Item
		public const string GUI_Button1 = "1_1EquiplButton";
		public const string GUI_Button2 = "2_1CrystallizelButton";
		public const string GUI_Button3 = "3_2DeleteButton";
	public const string GUI_Cancel = "4_1CancelButton";
	
		// Tag
    public const string GuiTagName = "ActionGUI";
		public const string GuiTagSynthetic = "Action";

		// Panel
	public UIPanelManager UIPanelManager { get; set; }
	public ActionGUIMode ActionGUIMode { get; set; }

	// Delegate
    public delegateActionMethod button001;
    public delegateActionMethod button002;
    public delegateActionMethod button003;
	public delegateActionMethod cancelButton;

		GameObject MainObject;
    bool active;

    public void Create(string panelname , ActionGUIMode mode)
    {
		// Create
		UICreator uic = GameObject.FindWithTag("UICreator").GetComponent<UICreator>();
        GameObject cameraObj = GameObject.FindWithTag("GUICamera");
		MainObject = uic.CreateRootUI(ActionGUIController.GuiRootName);
		// The name ActionGUI matches the third segment of GUIPath_Top, so the button lookups below
		// depend on this rename.
		MainObject.name = ActionGUIController.GuiTagName;
		MainObject.transform.parent = cameraObj.transform;
		
		// Set Manager
		this.UIPanelManager = MainObject.GetComponent<UIPanelManager>();
			
		// Position
		EZScreenPlacement[] screens = 
			UIPanelManager.GetComponentsInChildren<EZScreenPlacement>(true);
		// Every placement, including inactive ones, is given the GUI camera and then positioned on
		// screen.
		foreach(EZScreenPlacement screen in screens)
		{
			screen.renderCamera = cameraObj.camera;
			screen.PositionOnScreen();
		}
	
	
		// Button
		UIButton equipButton = GameObject.Find(GUIPath_Top + GUI_Button1).GetComponent<UIButton>();
		// These lookups use GameObject.Find, which only returns active objects, so they run before
		// the default step below deactivates the buttons.
		UIButton compoundButton = GameObject.Find(GUIPath_Top + GUI_Button2).GetComponent<UIButton>();
		UIButton deleteButton = GameObject.Find(GUIPath_Top + GUI_Button3).GetComponent<UIButton>();
		UIButton cancelButton = GameObject.Find(GUIPath_Top + GUI_Cancel).GetComponent<UIButton>();
		//Default
		equipButton.gameObject.SetActive(false);
		compoundButton.gameObject.SetActive(false);
		deleteButton.gameObject.SetActive(false);
		cancelButton.gameObject.SetActive(false);
		
		// Set Mode
		switch (mode)
		{
		// Button001 and Button002 go to the equip and crystallize buttons, and Button003 goes to
		// delete. A mode not listed here leaves every button hidden.
		case ActionGUIMode.Cansel:
			cancelButton.SetValueChangedDelegate (CancelButton);
			cancelButton.gameObject.SetActive(true);
			break;
		case ActionGUIMode.YesNo:
			equipButton.SetValueChangedDelegate(Button001);
			equipButton.gameObject.SetActive(true);
			compoundButton.SetValueChangedDelegate(Button002);
			compoundButton.gameObject.SetActive(true);
			break;
		case ActionGUIMode.YesNoCancel:
			equipButton.SetValueChangedDelegate(Button001);
			equipButton.gameObject.SetActive(true);
			compoundButton.SetValueChangedDelegate(Button002);
			compoundButton.gameObject.SetActive(true);
			cancelButton.SetValueChangedDelegate (CancelButton);
			cancelButton.gameObject.SetActive(true);
			break;
		case ActionGUIMode.AllType:
			equipButton.SetValueChangedDelegate(Button001);
			equipButton.gameObject.SetActive(true);
			compoundButton.SetValueChangedDelegate(Button002);
			compoundButton.gameObject.SetActive(true);
			deleteButton.SetValueChangedDelegate(Button003);
			deleteButton.gameObject.SetActive(true);
			cancelButton.SetValueChangedDelegate (CancelButton);
			cancelButton.gameObject.SetActive(true);
			break;
		default:
			break;
		}
        
	}
	
	public void ChangeText(string str)
    {
    }   

    public void EnableBackground(bool flag)
    {
    }


    /// <summary>
    /// Uses the UIPanelManager taken from the root in Create, so Create must come first.
    /// </summary>
    public void EnablePanel(string name)
    {
		// Bring on
		this.UIPanelManager.BringIn(name);
    }
	
    /// <summary>
    /// Clears all four delegates first, so a Button handler run after this invokes nothing, then
    /// deactivates and destroys the root.
    /// </summary>
    public void DisablePanel()
    {
		// Delegate Clear
		button001 = null;
		button002 = null;
		button003 = null;
		cancelButton = null;
		
		//Deactive
		MainObject.SetActive(false) ;
		EnableBackground(false);
		
		// Destroy
		GameObject.Destroy(MainObject);
		MainObject = null;
    }

	#region Button Action
	/// <summary>
	/// Each handler ignores the IUIObject it receives and only forwards to its delegate, doing
	/// nothing when no delegate is set.
	/// </summary>
	public void Button001(IUIObject obj)
	{
		if (button001 != null)
		{
			button001();
		}
	}
	
	public void Button002(IUIObject obj)
	{
		if (button002 != null)
		{
			button002();
		}
	}
	
	public void Button003(IUIObject obj)
	{
		if (button003 != null)
		{
			button003();
		}
	}
	
	public void CancelButton(IUIObject obj)
	{
		if (cancelButton != null)
		{
			cancelButton();
		}
	}
	#endregion
}
}
