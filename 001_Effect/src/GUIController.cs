/*
 * Fits the GUI camera to the screen and sends the result to the widgets that depend on it, then
 * switches the panel managers in and out. When the GUI camera's aspect is below 1.666, Start
 * enlarges its orthographic size and stores the growth as the align offset. It then repositions
 * screen placements, rebinds pixel-perfect sprites to the camera and hands the final size to the
 * debug console. The remaining public methods bring in or dismiss the debug, field and fade
 * panels.
 */
using UnityEngine;

using Solleren.Utils;
using Solleren.Tasks.Base;

public class GUIController : MonoBehaviour
{
	public Camera guiCamera ;
	public Camera guiFadeCamera ;
	public GameMainObject gameMainObject;
	public UIPanelManager fieldGUIPanelManager;
	public UIPanelManager stateCommonGUIPanelManager;
	public UIPanelManager debugGUIPanelManager;
	public UIPanelManager fadeGUIPanelManager;
	
	private float m_fAlignOffset;
	
	public float GetAlignOffset()
	{
		return m_fAlignOffset;
	}

	private void Start()
	{
		// Example: size 10 at aspect 1.333 gives 10 * 1.666 / 1.333 ≈ 12.5, so the offset becomes
		// 2.5. At aspect 1.666 or wider the size is unchanged and the offset is 0.
		m_fAlignOffset = guiCamera.orthographicSize;
		if( guiCamera.aspect < 1.666f )
		{
			guiCamera.orthographicSize = guiCamera.orthographicSize * 1.666f / guiCamera.aspect;
		}
		m_fAlignOffset = guiCamera.orthographicSize - m_fAlignOffset;
		
		if( guiFadeCamera.aspect < 1.666f )
			guiFadeCamera.orthographicSize = guiFadeCamera.orthographicSize * 1.666f / guiCamera.aspect;
		
		// These steps run after the size change so that each one sees the final orthographic size.
		RepositionAllContainers();
		ResizeAllPixelPerfectComponents();
		ResizeDebugGUI();
	}

	private void RepositionAllContainers()
	{
		EZScreenPlacement[] screenPlacements = guiCamera.gameObject.GetComponentsInChildren<EZScreenPlacement>(true);
		foreach (EZScreenPlacement placement in screenPlacements)
		{
			placement.PositionOnScreen() ;
		}
	}

	private void ResizeAllPixelPerfectComponents()
	{
		AutoSpriteBase[] autoSpritesInScene = guiCamera.gameObject.GetComponentsInChildren<AutoSpriteBase>(true) ;

		foreach (AutoSpriteBase autoSprite in autoSpritesInScene)
		{
			if (autoSprite.pixelPerfect)
			{
				autoSprite.SetCamera(guiCamera);
			}
		}
	}

	private void ResizeDebugGUI()
	{
		ConsoleGUIController consoleController = GetComponent<ConsoleGUIController>();

		if (consoleController != null)
		{
			consoleController.GUICameraOrthographicSize = guiCamera.orthographicSize;
		}
	}

	/// <summary>
	/// The uiname argument is ignored. The only effect is to bring in the debug console panel.
	/// </summary>
	public void SwitchGUIByCurrentState(string uiname)
	{
		EnableDebugGUI();
	}
	
	public void EnableDebugGUI()
	{
		//Debug GUI 有効化
		debugGUIPanelManager.BringIn("DebugConsole");	
	}

	public void DismissCurrentStateGUIPanel()
	{
		// FieldTask is told to hide its button before the field panel is dismissed.
		GData.SendMessage(TaskType.FieldTask,(int)Solleren.First.Task.FieldStandbyTask.MESSAGE.FIELD_UNDISPLAY_BUTTON,null);
		fieldGUIPanelManager.Dismiss();
	}
	
	public void EnableFadeGUIPanel(bool flag)
	{
		if(flag)
			fadeGUIPanelManager.BringIn("FadePanel");
		else
			fadeGUIPanelManager.Dismiss();
	}
}
