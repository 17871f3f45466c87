// Stand-in for the widget library's UIManager (the keyboard focus and which control called a
// method), UIPanelManager (shows one child panel at a time) and EZScreenPlacement (keeps an object
// at a place on the screen of its camera).
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
	static UIManager s_instance;
	static readonly Dictionary<string, IUIObject> s_invokers = new Dictionary<string, IUIObject>();

	/// <summary>The control that keyboard input goes to; null when none has it.</summary>
	public IUIObject FocusObject;

	public static UIManager instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new GameObject("UIManager").AddComponent<UIManager>();
			return s_instance;
		}
	}

	/// <summary>The control that last called the method of this name.</summary>
	public static IUIObject GetInvoker(string methodName)
	{
		IUIObject invoker;
		s_invokers.TryGetValue(methodName, out invoker);
		return invoker;
	}

	internal static void SetInvoker(string methodName, IUIObject control)
	{
		s_invokers[methodName] = control;
	}
}

public class UIPanelManager : MonoBehaviour
{
	GameObject m_curPanel;

	/// <summary>Shows the child panel of that name and hides the one shown before.</summary>
	public void BringIn(string panelName)
	{
		Transform panel = transform.Find(panelName);
		if (panel == null)
		{
			Debug.LogWarning("No panel " + panelName + " under " + name);
			return;
		}
		if (m_curPanel != null && m_curPanel != panel.gameObject)
			m_curPanel.SetActive(false);
		m_curPanel = panel.gameObject;
		m_curPanel.SetActive(true);
	}

	/// <summary>Hides the panel shown now.</summary>
	public void Dismiss()
	{
		if (m_curPanel != null)
			m_curPanel.SetActive(false);
		m_curPanel = null;
	}
}

public class EZScreenPlacement : MonoBehaviour
{
	public enum HORIZONTAL_ALIGN { SCREEN_LEFT, SCREEN_RIGHT, SCREEN_CENTER }
	public enum VERTICAL_ALIGN { SCREEN_TOP, SCREEN_BOTTOM, SCREEN_CENTER }

	public Camera renderCamera;
	/// <summary>Pixels from the aligned edges, and the distance from the camera.</summary>
	public Vector3 screenPos = new Vector3(0, 0, 1);
	public HORIZONTAL_ALIGN horizontal = HORIZONTAL_ALIGN.SCREEN_LEFT;
	public VERTICAL_ALIGN vertical = VERTICAL_ALIGN.SCREEN_BOTTOM;

	public void SetCamera(Camera c)
	{
		renderCamera = c;
		PositionOnScreen();
	}

	public void PositionOnScreen()
	{
		Camera cam = renderCamera != null ? renderCamera : Camera.main;
		if (cam == null)
			return;
		float x = screenPos.x;
		if (horizontal == HORIZONTAL_ALIGN.SCREEN_RIGHT)
			x = Screen.width - screenPos.x;
		else if (horizontal == HORIZONTAL_ALIGN.SCREEN_CENTER)
			x = Screen.width / 2f + screenPos.x;
		float y = screenPos.y;
		if (vertical == VERTICAL_ALIGN.SCREEN_TOP)
			y = Screen.height - screenPos.y;
		else if (vertical == VERTICAL_ALIGN.SCREEN_CENTER)
			y = Screen.height / 2f + screenPos.y;
		transform.position = cam.ScreenToWorldPoint(new Vector3(x, y, screenPos.z));
	}
}
