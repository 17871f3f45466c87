using Oblefen.GameData;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Fingers on the field's screen, played into the device's Input and read by the game's own Update code.</summary>
	[Collection("Engine")]
	public class FieldTouchTests
	{
		public FieldTouchTests() { PlayerLoop.Reset(); }

		static FieldTask EnterField(string name)
		{
			FieldLogin.StartInField(name);
			FieldTask field = (FieldTask)GData.GetTask(TaskType.FieldTask);
			FieldLogin.RunUntil(() => field.VirtualPadController.MainVirtualPad.Enable && GameObject.Find("Elder") != null);
			return field;
		}

		/// <summary>
		/// Two fingers spread apart zoom the camera in by the ratio of their distances; pinched
		/// together they zoom out no further than the widest view.
		/// </summary>
		[Fact]
		public void PinchZoomsTheCameraWithinItsRange()
		{
			try
			{
				Camera camera = EnterField("Pia").FieldCamera.camera;
				Assert.Equal(5f, camera.orthographicSize);
				FieldLogin.Touches(new[] { new Vector2(380, 320), new Vector2(580, 320) }, new[] { new Vector2(280, 320), new Vector2(680, 320) }, 5);
				Assert.Equal(2.5f, camera.orthographicSize, 3);
				FieldLogin.Touches(new[] { new Vector2(280, 320), new Vector2(680, 320) }, new[] { new Vector2(380, 320), new Vector2(580, 320) }, 5);
				Assert.Equal(3.7f, camera.orthographicSize, 3);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>A tap on an NPC on the screen starts its talk: its window opens on its speech.</summary>
		[Fact]
		public void TapOnAnNpcStartsItsTalk()
		{
			try
			{
				FieldTask field = EnterField("Tia");
				FieldLogin.TapOn("Elder");
				FieldLogin.RunUntil(() => field.m_TalkWndObject != null);
				PlayerLoop.RunFrame();
				Assert.Equal(_GAMEDATA_<uint, _EVENTDATA_>.GetData(1u).pSpeech, field.m_TalkWndObject.GetComponent<TalkWnd>().m_Msg.GetComponent<EZUIButton>().Text);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
