using GameServerStandIn;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class SkillsTests
	{
		public SkillsTests() { PlayerLoop.Reset(); }

		static int Shells()
		{
			return Object.FindObjectsOfType(typeof(SkillShell)).Length;
		}

		/// <summary>
		/// A Mage learns First Aid in the skill window with its job point, drags it onto the first
		/// quick key and taps the key in the field: the server keeps the level and the key, accepts
		/// the cast on the caster and heals it by the magic table's amount, and the cast and hit
		/// scripts run to their end on the avatar.
		/// </summary>
		[Fact]
		public void ALearnedSkillOnAQuickKeyCastsAndItsScriptsRun()
		{
			FieldLogin.Start();
			try
			{
				FieldLogin.EnterField("Sera");
				FieldTask field = (FieldTask)GData.GetTask(TaskType.FieldTask);
				FieldLogin.RunUntil(() => GData.Self != null && GData.Self.IsLoadEnd());
				Character sera = FieldLogin.Server.m_Characters[GData.Self.Id];
				MainStatus status = field.m_StatusObject;

				// the Mage's tree: Guard, First Aid; one point goes in with + and the point button
				FieldLogin.OpenFromMenu(status, "OpenSkillWnd");
				SkillWnd wnd = status.m_SkillWnd;
				wnd.m_SkillTree.GetComponentsInChildren<SkillButton>(true)[1].OnCheckMagic();
				FieldLogin.Touch(wnd.m_AddButton);
				FieldLogin.Touch(wnd.m_PointButton);
				// the level and the job's points come in two pushes
				FieldLogin.RunUntil(() => GData.PlayerParams.GetMagicLevel(3) == 1 && GData.PlayerParams.m_Jobs[2].point == 0);
				Assert.Equal(1, sera.MagicLevel(3));

				// the quick-key set opens; the skill is held, dragged over the first key and let go
				FieldLogin.Touch(wnd.m_OpenQuickWndButton);
				PlayerLoop.RunFrames(2);
				SkillButton firstAid = wnd.m_SkillTree.GetComponentsInChildren<SkillButton>(true)[1];
				firstAid.OnButtonPress();
				Vector3 key = wnd.m_QuickWndSet.m_QuickButton[0].transform.position;
				POINTER_INFO drag = new POINTER_INFO() { evt = POINTER_INFO.INPUT_EVENT.DRAG, ray = new Ray(key - Vector3.forward * 5, Vector3.forward) };
				firstAid.m_Button.OnInput(ref drag);
				firstAid.OnButtonReleaseOff();
				FieldLogin.RunUntil(() => sera.m_QuickKey.qQuickData[0] == GData.QuickKey.qQuickData[0]);
				ulong uGroup;
				Assert.Equal(Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.MAGIC_GROUP, GData.QuickKey.GetQuickKey(0, out uGroup));
				Assert.Equal(3ul, uGroup);

				// back on the field the first key of the bar is tapped
				FieldLogin.Touch(wnd.m_OpenQuickWndButton);
				PlayerLoop.RunFrames(2);
				QuickWnd bar = status.m_QuickWnd1;
				FieldLogin.Touch(bar.m_QuickButton[0]);
				FieldLogin.RunUntil(() => Shells() == 2);
				foreach (Object shell in Object.FindObjectsOfType(typeof(SkillShell)))
					Assert.Contains("_M3001_E1002_", shell.name);
				// the heal the server computed from the table jumps from the avatar
				FieldLogin.RunUntil(() => System.Array.Exists(Object.FindObjectsOfType(typeof(SpriteText)), text => ((SpriteText)text).text == "20"));
				FieldLogin.RunUntil(() => Shells() == 0, 6000);
				Assert.Equal(Character.MAX_HP, sera.nHP);
				Assert.Equal(sera.nHP, GData.PlayerParams.m_nHP);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
