/*
 * Holds one flag, reset to false on Awake and toggled by ConsoleGUIController.
 */
using UnityEngine;

// 今のとここのクラス関連でもっとも重要なのはカメラにアタッチされることである
public class ShowAllController : MonoBehaviour
{
	public bool showAllBtnOn;

	void Awake()
	{
		showAllBtnOn = false;
	}

}
