using UnityEngine;
using Oblefen.GameData;
using Solleren.NetworkTasks;
using Solleren.Tasks.Base;

namespace Solleren.FieldTasks
{
	public partial class FieldTask : Task
	{
		/// <summary>
		/// Jobs that SetLateUpdateHandler can arm from outside the field task.
		/// </summary>
		public enum LateUpdateTask : uint
		{
			GameToSelect,
		}

		public void SetLateUpdateHandler(uint uTask)
		{
			switch ((LateUpdateTask)uTask)
			{
				case LateUpdateTask.GameToSelect:
					lateUpdateHandler = GameToSelect;
					break;
			}
		}

		/// <summary>
		/// Opens the common message window under the GUI camera with string uStringID as its text.
		/// </summary>
		public static void ShowMessageBox(uint uStringID)
		{
			GameObject l_Wnd = GData.dataLoadManager.LoadObjectWithCopy("CommonWnd", "Data/GUI/");
			l_Wnd.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
			l_Wnd.GetComponent<UIButton>().Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(uStringID).pString;
		}

		/// <summary>
		/// Waits until the network task has dropped the link, then leaves the field for a new title,
		/// whose window asks for the account's character list back (GData.bTryChangeCharacter).
		/// The dropped link is no longer watched, as its restart would release the title again.
		/// </summary>
		void GameToSelect()
		{
			if(nettask == null){nettask = (NetworkTask) GData.GetTask (TaskType.NetworkTask);}
			if (nettask.ConnectStatus == ConnectStatus.Connected || nettask.ConnectStatus == ConnectStatus.Connecting)
			{
				return;
			}
			PreExit();
			nettask = null;
			GData.ReleaseAllTask();
			GData.gameMainObject.AddTitle();
			GData.bTryChangeCharacter = true;
		}
	}
}
