using System;
using System.IO;
using System.Linq;
using GameServerStandIn;
using Oblefen.GameData;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using Solleren.Title;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class StartTests
	{
		public StartTests() { PlayerLoop.Reset(); }

		/// <summary>
		/// The first scene against the servers' stand-in on the ports the client reads: version
		/// check, patch, tables, title; then a player logs in, creates a character and enters the
		/// field with it at its map's spot, on the screen, where a tap on the ground sends the move the
		/// server keeps.
		/// </summary>
		[Fact]
		public void StartLogsInCreatesACharacterAndEntersTheField()
		{
			TextWriter errors = Console.Error;
			StringWriter log = new StringWriter();
			try
			{
				FieldLogin.Start();
				Assert.True(GameData.Instance.m_bLoadXmlEnd);
				Assert.NotNull(GData.PlayerParams);
				TitleWnd title = FieldLogin.Title;
				Assert.Equal(8, title.m_IPList.Count);

				// from the login on, nothing faults (the character list, the creation, the field)
				Console.SetError(log);
				FieldLogin.Login("nia", "pw");
				Assert.Equal("pw", FieldLogin.Server.m_Accounts["nia"].pPwd);
				Assert.Equal("Create Character", title.m_CharName[0].Text);

				FieldLogin.CreateChar("Nia");
				Assert.Equal("Nia", title.m_CharName[0].Text);
				Assert.Equal("12 / 25", title.m_CharBirthDay[0].Text);

				FieldLogin.SelectChar();
				Assert.Single(FieldLogin.Server.m_MapSessions);

				// the field loads (the pad is on once it has): the status panel under the GUI
				// camera, the self avatar where the server has it
				FieldTask field = (FieldTask)GData.GetTask(TaskType.FieldTask);
				FieldLogin.RunUntil(() => field.VirtualPadController.MainVirtualPad.Enable);
				Assert.Equal("Nia", GData.Self.DisplayName);
				Assert.NotNull(GData.Self.prefabobject);
				Assert.Equal(GData.gameMainObject.guiController.guiCamera.transform, field.m_StatusObject.transform.parent);
				Assert.Equal(field.m_StatusObject.transform, field.m_StatusObject.m_ItemWnd.transform.parent);
				Character chara = FieldLogin.Server.m_Characters.Values.Single();
				chara.GetPosition(DateTime.Now, out float x, out float y);
				Assert.Equal(x, GData.Self.GetPosition().x, 2);
				Assert.Equal(y, GData.Self.GetPosition().z, 2);
				// a new character stands at its map's spot (where the map revives), on the screen
				_OBJECTDATA_ spot = _OBJECTDATA_.GetData(chara.uZone, _GAMEDATA_<uint, _STAGEDATA_>.GetData(chara.uZone).cRebornTag);
				Assert.Equal(spot.pos.x, GData.Self.GetPosition().x, 2);
				Assert.Equal(spot.pos.y, GData.Self.GetPosition().z, 2);
				Vector3 shown = field.FieldCamera.camera.WorldToScreenPoint(GData.Self.GetPosition());
				Assert.True(shown.x > 0 && shown.x < Screen.width && shown.y > 0 && shown.y < Screen.height, "self shown at " + shown);

				// the field runs frame after frame without faults
				PlayerLoop.RunFrames(30);
				Assert.DoesNotContain("Exception", log.ToString());

				// a finger taps the ground: the server walks the character to the point of the
				// ground under it
				Vector2 point = new Vector2(850, 450);
				Assert.True(Physics.Raycast(field.FieldCamera.camera.ScreenPointToRay(point), out RaycastHit ground, float.PositiveInfinity, 1 << LayerMask.NameToLayer("MapField")));
				FieldLogin.Tap(point);
				FieldLogin.RunUntil(() => chara.fToX != x || chara.fToY != y);
				Assert.Equal(ground.point.x, chara.fToX, 0.01f);
				Assert.Equal(ground.point.z, chara.fToY, 0.01f);
			}
			finally
			{
				Console.SetError(errors);
				FieldLogin.Stop();
			}
		}
	}
}
