// The host's part: creates what the game's first scene holds, as the Unity editor would from the
// scene file, then runs the player loop until the game quits (or for the seconds given as argument;
// a second argument picks the login type, e.g. GUEST_LOGIN); with the argument "tests" it runs the
// in-game unit tests' scene instead.
using System;
using System.Globalization;
using UnityEngine;
using Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;

public static class Program
{
	public static void Main(string[] args)
	{
		Android.UnityPlayerActivity device = Android.Plugins.RegisterAll();
		if (args.Length > 0 && args[0] == "tests")
		{
			// the in-game unit tests' scene: the runner alone, whose Start runs them and logs the report
			new GameObject("TestRunner").AddComponent<Unity3D_TestRunner>();
			PlayerLoop.RunFrame();
			return;
		}
		GameMainObject gameMain = CreateFirstScene();
		new GameObject("DevicePrompt").AddComponent<DevicePrompt>().m_Device = device;
		// a second argument names the login type of the scene's PatchManager (GUEST_LOGIN: the guest sign-in)
		if (args.Length > 1)
			gameMain.GetComponent<PatchManager>().LoginType = (C2A_RequestOauthActive.LOGINTYPE)Enum.Parse(typeof(C2A_RequestOauthActive.LOGINTYPE), args[1]);
		double seconds = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : double.PositiveInfinity;
		int frames = PlayerLoop.Run(seconds);
		string tasks = "";
		if (GData.taskScheduler != null)
			foreach (TaskType type in Enum.GetValues(typeof(TaskType)))
				if (GData.TryGetTask(type)) tasks += " " + type;
		Debug.Log("Start: ran " + frames + " frames; tables loaded: " + GameData.Instance.m_bLoadXmlEnd + "; tasks:" + (tasks == "" ? " none" : tasks));
	}

	/// <summary>
	/// The first scene: the main camera (orthographic) with the sound manager, the GUI with its cameras and the
	/// debug console, the field's touch pad, the version-check background, and the GameMainObject
	/// with its DataLoadManager, PatchManager, the frame-rate, memory and vertex-count displays and
	/// the title's point store (InAppPurchaseManager).
	/// Inspector values are set before the objects wake, as a scene load does.
	/// </summary>
	public static GameMainObject CreateFirstScene()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		// orthographic, as the field's code treats it: the pinch scales its size from 2.0 to 3.7
		Camera mainCamera = camera.AddComponent<Camera>();
		mainCamera.orthographic = true;
		mainCamera.orthographicSize = 3f;
		camera.AddComponent<AudioListener>();
		camera.AddComponent<SoundManager>();
		camera.AddComponent<FieldCamera>();
		camera.AddComponent<CameraRayCheck>();
		new GameObject("Simplify Camera").AddComponent<Camera>().gameObject.AddComponent<SimplifyCamera>();

		GameObject gui = new GameObject("GUI");
		Camera guiCamera = NewChild(gui, "GUICamera").AddComponent<Camera>();
		guiCamera.gameObject.tag = "GUICamera";
		guiCamera.orthographic = true;
		guiCamera.orthographicSize = 5f;
		Camera fadeCamera = NewChild(gui, "GUIFadeCamera").AddComponent<Camera>();
		fadeCamera.orthographic = true;
		fadeCamera.orthographicSize = 5f;

		GameObject controller = NewChild(gui, "GUIController");
		controller.SetActive(false);
		GUIController guiController = controller.AddComponent<GUIController>();
		guiController.guiCamera = guiCamera;
		guiController.guiFadeCamera = fadeCamera;
		guiController.fieldGUIPanelManager = NewChild(guiCamera.gameObject, "FieldGUIPanelManager").AddComponent<UIPanelManager>();
		guiController.stateCommonGUIPanelManager = NewChild(guiCamera.gameObject, "StateCommonGUIPanelManager").AddComponent<UIPanelManager>();
		guiController.debugGUIPanelManager = NewChild(guiCamera.gameObject, "DebugGUIPanelManager").AddComponent<UIPanelManager>();
		NewChild(guiController.debugGUIPanelManager.gameObject, "DebugConsole");
		guiController.fadeGUIPanelManager = NewChild(fadeCamera.gameObject, "FadeGUIPanelManager").AddComponent<UIPanelManager>();
		GameObject fadeObject = NewChild(NewChild(guiController.fadeGUIPanelManager.gameObject, "FadePanel"), "FadeObject");
		fadeObject.tag = "FadeObject";
		fadeObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Transparent/Diffuse"));
		fadeObject.AddComponent<SimpleSprite>();
		ConsoleGUIController console = controller.AddComponent<ConsoleGUIController>();
		console.Console = NewTextField(guiCamera.gameObject, "DebugConsole");
		console.ConsoleInput = NewTextField(guiCamera.gameObject, "DebugConsoleInput");
		console.DebugButton = NewChild(guiCamera.gameObject, "DebugButton").AddComponent<UIButton>();

		GameObject pad = new GameObject("VirtualPad");
		pad.tag = "VirtualPad";
		// on the GUI layer (the tooltip's GUI ray cast passes over it by name), in front of the GUI
		// camera, from which the pad's hit test casts the touch
		pad.layer = LayerMask.NameToLayer("GUI");
		pad.transform.position = new Vector3(0f, 0f, 10f);
		pad.AddComponent<BoxCollider>();
		foreach (string name in new string[] { "VirtualPadGroundSprite", "VirtualPadMovableSprite" })
		{
			GameObject sprite = NewChild(pad, name);
			sprite.AddComponent<MeshRenderer>();
			sprite.AddComponent<SimpleSprite>();
		}

		GameObject checkBackground = new GameObject("CheckBackground");
		checkBackground.SetActive(false);

		GameObject main = new GameObject("GameMainObject");
		main.tag = "GameMainObject";
		main.SetActive(false);
		GameMainObject gameMain = main.AddComponent<GameMainObject>();
		DataLoadManager dataLoad = main.AddComponent<DataLoadManager>();
		dataLoad.usePatcherMainObject = ((GameObject)Resources.Load("PatchAndMaintenance/Prefabs/PatcherMainObject")).GetComponent<PatcherMainObject>();
		PatchManager patch = main.AddComponent<PatchManager>();
		patch.BeforePatch = PatchManager.BEFOREPATCH.SOLLEREN;
		patch.LoginType = C2A_RequestOauthActive.LOGINTYPE.STEP2_LOGIN;
		patch.m_ServerType = PatchManager.SERVERTYPE.NONE;
		main.AddComponent<FPSDisplay>();
		main.AddComponent<MemoryUsageDisplay>();
		main.AddComponent<VertexCountDisplay>();
		gameMain.CheckBackground = checkBackground;
		gameMain.inAppPurchaseManager = ((GameObject)GameObject.Instantiate(Resources.Load("Prefabs/GameMain/InAppPurchaseManager"))).GetComponent<InAppPurchaseManager>();
		gameMain.inAppPurchaseManager.name = "InAppPurchaseManager";
		gameMain.inAppPurchaseManager.transform.parent = guiCamera.transform;
		gameMain.guiController = guiController;
		guiController.gameMainObject = gameMain;

		controller.SetActive(true);
		main.SetActive(true);
		return gameMain;
	}

	static UITextField NewTextField(GameObject parent, string name)
	{
		UITextField field = NewChild(parent, name).AddComponent<UITextField>();
		field.spriteText = NewChild(field.gameObject, "Text").AddComponent<SpriteText>();
		return field;
	}

	static GameObject NewChild(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
