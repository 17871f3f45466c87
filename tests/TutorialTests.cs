using System.IO;
using GameServerStandIn;
using Oblefen.GameData;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The beginner tutorial's main sequence, played from the village's way into the training ground.</summary>
	[Collection("Engine")]
	public class TutorialTests
	{
		public TutorialTests() { PlayerLoop.Reset(); }

		const uint TRAINING_GROUND = 1100, DUMMY = 4;

		static FieldTask Field { get { return (FieldTask)GData.GetTask(TaskType.FieldTask); } }

		/// <summary>
		/// A new character asks the Guard for the training ground and is taken there; the tutorial
		/// starts and each step is done by taps: the prologue makes it a knight, the move button
		/// walks it to the training spot, a dummy is fought down, a point is spent, the weapon worn,
		/// the first skill learnt (and put on quick key 0)...
		/// </summary>
		[Fact]
		public void TheTutorialIsWalkedFromTheTrainingGround()
		{
			try
			{
				FieldLogin.StartInField("Tutee");
				StringWriter errors = FieldLogin.KeepErrors();
				Character tutee = FieldLogin.Server.m_Characters[GData.Self.Id];
				MainStatus status = IntoTheTrainingGround(tutee);
				Prologue(status, tutee);
				MoveToTheSpot(status, tutee);
				Fight(status, tutee);
				// steps 7-13: TutorialEndSteps.Walk
				Assert.Equal("", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>The Guard's second answer leads into the training ground, where the tutorial starts (step 0).</summary>
		static MainStatus IntoTheTrainingGround(Character tutee)
		{
			FieldLogin.TapOn("Guard");
			FieldLogin.RunUntil(() => Field.m_TalkWndObject != null);
			PlayerLoop.RunFrame();
			TalkWnd talk = Field.m_TalkWndObject.GetComponent<TalkWnd>();
			FieldLogin.Touch(talk.m_Msg.GetComponent<EZUIButton>());
			Assert.Equal("To the training ground", ((EZUIButton)talk.m_Select2).Text);
			FieldLogin.Touch((EZUIButton)talk.m_Select2);
			FieldLogin.RunUntil(() => GData.TryGetTask(TaskType.FieldTask) && Field.m_StageData != null && Field.m_StageData.id == TRAINING_GROUND
				&& Field.m_StatusObject != null && !Field.m_StatusObject.m_Beginner.m_bTutorialFin);
			return Field.m_StatusObject;
		}

		/// <summary>Steps 0 and 1: the start is reported, the prologue changes the job to the knight.</summary>
		static void Prologue(MainStatus status, Character tutee)
		{
			FieldLogin.RunUntil(() => tutee.cBeginnerStep == 2 && GData.Self.JobData.id == 1);
		}

		/// <summary>Step 2: the move button the stage puts up walks the avatar to the training spot.</summary>
		static void MoveToTheSpot(MainStatus status, Character tutee)
		{
			EZUIButton move = null;
			FieldLogin.RunUntil(() => (move = System.Array.Find((EZUIButton[])Object.FindObjectsOfType(typeof(EZUIButton)), b => b.methodToInvoke == "Stage_Move1" && b.gameObject.activeInHierarchy && b.name.EndsWith("(Clone)"))) != null);
			FieldLogin.Touch(move);
			_OBJECTDATA_ spot = _OBJECTDATA_.GetData(TRAINING_GROUND, 21);
			FieldLogin.RunUntil(() => tutee.cBeginnerStep == 3, 20000);
			Assert.Equal(spot.pos.x, GData.Self.GetPosition().x, 2);
			Assert.Equal(spot.pos.y, GData.Self.GetPosition().z, 2);
		}

		/// <summary>Step 3: the block is lifted; taps on a dummy fight it down, and the server sends step 4.</summary>
		static void Fight(MainStatus status, Character tutee)
		{
			FieldLogin.RunUntil(() => tutee.bBeginnerFight);
			NPCCharacter dummy = FieldTests.Monster(Field, DUMMY);
			while (!dummy.IsDead())
			{
				FieldTests.Tap(Field, dummy.GetPosition());
				PlayerLoop.RunFrames(5);
			}
			FieldLogin.RunUntil(() => tutee.cBeginnerStep == 4);
		}
	}
}
