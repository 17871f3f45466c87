using System;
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
		/// Two fingers spread apart zoom the camera in by the ratio of their distances: two NPCs show
		/// farther apart on the screen by that ratio; pinched together they zoom out no further than
		/// the widest view, and show nearer.
		/// </summary>
		[Fact]
		public void PinchZoomsTheCameraWithinItsRange()
		{
			try
			{
				Camera camera = EnterField("Pia").FieldCamera.camera;
				Func<string, Vector2> shown = name => camera.WorldToScreenPoint(GameObject.Find(name).transform.position);
				Func<float> apart = () => Vector2.Distance(shown("Elder"), shown("Guard"));
				Assert.Equal(3f, camera.orthographicSize);
				float before = apart();
				FieldLogin.Touches(new[] { new Vector2(330, 320), new Vector2(630, 320) }, new[] { new Vector2(280, 320), new Vector2(680, 320) }, 5);
				Assert.Equal(2.25f, camera.orthographicSize, 3);
				Assert.Equal(3f / 2.25f, apart() / before, 2);
				FieldLogin.Touches(new[] { new Vector2(280, 320), new Vector2(680, 320) }, new[] { new Vector2(380, 320), new Vector2(580, 320) }, 5);
				Assert.Equal(3.7f, camera.orthographicSize, 3);
				Assert.Equal(3f / 3.7f, apart() / before, 2);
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
				Assert.Equal(_GAMEDATA_<uint, _EVENTDATA_>.GetData(1u).pSpeech, field.m_TalkWndObject.GetComponent<TalkWnd>().m_Msg.GetComponent<UIButton>().Text);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
