using System.IO;
using System.Linq;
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

		const uint TRAINING_GROUND = 1100, DUMMY = 4, SWORD = 10001001;

		static FieldTask Field { get { return (FieldTask)GData.GetTask(TaskType.FieldTask); } }

		/// <summary>
		/// A new character asks the Guard for the training ground and is taken there; the tutorial
		/// starts and each step is done by taps: the prologue makes it a knight, the move button
		/// walks it to the training spot, a dummy is fought down, a point is spent, the weapon worn,
		/// the first skill learnt (and put on quick key 0), and the steps after (TutorialEndSteps) to
		/// the tutorial's end, whose beginner quest is its alignment's; back in the village, a talk
		/// with the Tutor plays the tutorial's stat stage again, whose end opens the Tutor's next
		/// event; no fault is logged on the way.
		/// </summary>
		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		public void TheTutorialIsWalkedFromTheTrainingGround(int nAlign)
		{
			try
			{
				FieldLogin.StartInField("Tutee", nAlign);
				Assert.Equal(nAlign, GData.PlayerParams.cAlign);
				StringWriter errors = FieldLogin.KeepErrors();
				Character tutee = FieldLogin.Server.m_Characters[GData.Self.Id];
				MainStatus status = IntoTheTrainingGround(tutee);
				Prologue(tutee);
				MoveToTheSpot(tutee);
				Fight(tutee);
				SpendAPoint(status, tutee);
				WearTheWeapon(status, tutee);
				LearnTheFirstSkill(status, tutee);
				TutorialEndSteps.Walk(status);
				if (nAlign == 1) TheTutorsStage(status);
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
			FieldLogin.Touch(talk.m_Msg.GetComponent<UIButton>());
			Assert.Equal("To the training ground", ((UIButton)talk.m_Select2).Text);
			FieldLogin.Touch((UIButton)talk.m_Select2);
			FieldLogin.RunUntil(() => GData.TryGetTask(TaskType.FieldTask) && Field.m_StageData != null && Field.m_StageData.id == TRAINING_GROUND
				&& Field.m_StatusObject != null && !Field.m_StatusObject.m_Beginner.m_bTutorialFin);
			return Field.m_StatusObject;
		}

		/// <summary>Steps 0 and 1: the start is reported, the prologue changes the job to the knight.</summary>
		static void Prologue(Character tutee)
		{
			FieldLogin.RunUntil(() => tutee.cBeginnerStep == 2 && GData.Self.JobData.id == 1);
		}

		/// <summary>Step 2: the move button the stage puts up walks the avatar to the training spot.</summary>
		static void MoveToTheSpot(Character tutee)
		{
			System.Func<UIButton> move = () => System.Array.Find((UIButton[])Object.FindObjectsOfType(typeof(UIButton)), b => b.methodToInvoke == "Stage_Move1" && b.gameObject.activeInHierarchy && b.name.EndsWith("(Clone)"));
			FieldLogin.RunUntil(() => move() != null);
			FieldLogin.Touch(move());
			_OBJECTDATA_ spot = _OBJECTDATA_.GetData(TRAINING_GROUND, 21);
			FieldLogin.RunUntil(() => tutee.cBeginnerStep == 3);
			Assert.Equal(spot.pos.x, GData.Self.GetPosition().x, 2);
			Assert.Equal(spot.pos.y, GData.Self.GetPosition().z, 2);
			PlayerLoop.RunFrame();
			Assert.Null(move());
		}

		/// <summary>Step 3: the block is lifted; taps on a dummy fight it down, and the server sends step 4.</summary>
		static void Fight(Character tutee)
		{
			FieldLogin.RunUntil(() => tutee.bBeginnerFight);
			NPCCharacter dummy = FieldTests.Monster(Field, DUMMY);
			// each hit is seen (a dummy's HP bar drops) before the next tap, and the taps stop once a
			// dummy lies dead: the one hit may be the other dummy of the spot, in front of this one
			System.Func<NPCCharacter[]> dummies = () => Field.NPCObjectList.Cast<NPCCharacter>().Where(n => n.m_bEnemy && n.MonsterData.id == DUMMY).ToArray();
			System.Func<bool> felled = () => dummies().Any(n => n.IsDead());
			System.Func<float> life = () => dummies().Sum(n => n.m_AttachWnd == null ? 1f : n.m_AttachWnd.GetComponentInChildren<UIProgressBar>().Value);
			for (int nTaps = 0; nTaps < 10 && !felled(); nTaps++)
			{
				float fLife = life();
				FieldLogin.TapOn(() => dummy.GetPosition());
				FieldLogin.RunUntil(() => felled() || life() < fLife);
			}
			FieldLogin.RunUntil(() => felled() && tutee.cBeginnerStep == 4);
			Assert.Equal(_GAMEDATA_<uint, _MONSTERDATA_>.GetData(DUMMY).uExp, (uint)GData.PlayerParams.Exp);
		}

		/// <summary>Step 4: the pointer leads to the menu, the attribute entry, the point button and OK; a point goes on STR.</summary>
		static void SpendAPoint(MainStatus status, Character tutee)
		{
			FieldLogin.RunUntil(() => status.m_StatusMenuBtn.gameObject.activeInHierarchy && TutorialEndSteps.Pointed(status.m_StatusMenuBtn));
			GrowthTests.SpendAPointAsLed(status);
			FieldLogin.RunUntil(() => tutee.cBeginnerStep == 5 && GData.PlayerParams.m_uBasicPoint < Character.START_BASIC_POINT);
			Assert.Equal(Character.START_BASIC_POINT - 1, GData.PlayerParams.m_uBasicPoint);
		}

		/// <summary>Step 5: the equipment window from the menu; the sword is worn by the command button, and the window closed.</summary>
		static void WearTheWeapon(MainStatus status, Character tutee)
		{
			FieldLogin.RunUntil(() => TutorialEndSteps.Pointed(status.m_StatusMenuBtn));
			FieldLogin.OpenFromMenu(status, "OpenEquipmentWnd");
			EquipmentWnd wnd = status.m_EquipmentWnd;
			EquipmentButton sword = null;
			FieldLogin.RunUntil(() => (sword = System.Array.Find(wnd.m_EquipmentSelectList.GetComponentsInChildren<EquipmentButton>(true), b => b.m_Item.GetItemID() == SWORD)) != null);
			FieldLogin.RunUntil(() => TutorialEndSteps.Pointed(sword));
			FieldLogin.Touch(sword.m_Icon);
			FieldLogin.RunUntil(() => TutorialEndSteps.Pointed(wnd.m_CommandButton));
			FieldLogin.Touch(wnd.m_CommandButton);
			FieldLogin.RunUntil(() => GData.Self.equips.MainHand == SWORD);
			GrowthTests.Tap(wnd, "BtnClose");
			FieldLogin.RunUntil(() => tutee.cBeginnerStep == 6);
		}

		/// <summary>
		/// The Tutor's talk (a beginner event) starts the stat stage: the pointer leads to a point
		/// spent, which ends the stage, and the event after it opens.
		/// </summary>
		static void TheTutorsStage(MainStatus status)
		{
			FieldLogin.TapOn("Tutor");
			FieldLogin.RunUntil(() => !status.m_Beginner.m_bTutorialFin && Field.m_TalkWndObject == null && TutorialEndSteps.Pointed(status.m_StatusMenuBtn));
			GrowthTests.SpendAPointAsLed(status);
			FieldLogin.RunUntil(() => status.m_Beginner.m_bTutorialFin && Field.m_TalkWndObject != null);
			PlayerLoop.RunFrame();
			Assert.Equal(_GAMEDATA_<uint, _EVENTDATA_>.GetData(2200502u).pSpeech, Field.m_TalkWndObject.GetComponent<TalkWnd>().m_Msg.GetComponent<UIButton>().Text);
			Assert.Equal(Character.START_BASIC_POINT - 2, GData.PlayerParams.m_uBasicPoint);
		}

		/// <summary>Step 6: the skill window from the menu; the sword's first skill is learnt with the job's point and lands on quick key 0, which the quick bars show.</summary>
		static void LearnTheFirstSkill(MainStatus status, Character tutee)
		{
			FieldLogin.RunUntil(() => TutorialEndSteps.Pointed(status.m_StatusMenuBtn));
			FieldLogin.OpenFromMenu(status, "OpenSkillWnd");
			SkillWnd wnd = status.m_SkillWnd;
			PlayerLoop.RunFrames(3);
			SkillButton first = wnd.m_SkillTree.GetComponentsInChildren<SkillButton>(true)[0];
			uint uGroup = ((_MAGICDATA_)first.m_Button.m_AppData).uGroup;
			FieldLogin.Touch(first.m_Button);
			PlayerLoop.RunFrames(2);
			FieldLogin.Touch(wnd.m_AddButton);
			FieldLogin.Touch(wnd.m_PointButton);
			FieldLogin.RunUntil(() => tutee.cBeginnerStep == 7);
			Assert.Equal(1, GData.PlayerParams.GetMagicLevel(uGroup));
			ulong uKey;
			Assert.Equal(Solleren.Network.Protocols.GameClient.GameServer.DB_QUICK_KEY_DATA.Type.MAGIC_GROUP, GData.QuickKey.GetQuickKey(0, out uKey));
			Assert.Equal(uGroup, uKey);
			FieldLogin.RunUntil(() => tutee.m_QuickKey.qQuickData[0] == GData.QuickKey.qQuickData[0]);
			Assert.True(status.m_QuickWnd1.m_QuickButton[0].gameObject.activeInHierarchy);
		}
	}
}
