// Stand-in for the game's map server, the end of the beginner tutorial (BeginnerTutorial.Tutorial
// steps 7-13). Step 7 puts two items of the bag on quick keys: the answer that starts it gives the
// character those items (1013, 1014). Step 10 takes the beginner quest of the character's alignment
// (quest.xml 2 for alignment 1, on the quest window's first page; 1 for alignment 2, on its second)
// by the quest window's go-to, which leaves the training ground; step 11 follows the quest's goal
// back into the training ground and reports nothing: its entry starts the tutorial again, and the
// start's report is answered with step 12 (kept with the answer to 10), which goes to the quest's
// NPC again and ends the tutorial (13). Until then the HUD's status answer keeps the menu button
// and the quest recommend button off in the training ground (the stages turn the menu button on
// where they lead to it) and gives a job slot for each job held; at the end PushUISwitch turns
// everything on, for the character itself (the field looks the id up among its characters).
using System.Collections.Generic;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Session
	{
		/// <summary>The HUD's switches: in the training ground, before the tutorial's end, the menu and recommend buttons are off.</summary>
		private static byte UIFlag(Character chara)
		{
			if (InTraining(chara))
				return (byte)(chara.cUIFlag & ~(byte)(MainStatus.MainUI.Status | MainStatus.MainUI.Recommend));
			return chara.cUIFlag;
		}

		/// <summary>
		/// The job slots: in the training ground, before the tutorial's end, a slot for each job held
		/// (the job stage's window shows the own job alone beside the knight, and hides every entry
		/// after its first); else Character.JobSlots.
		/// </summary>
		private static byte JobSlots(Character chara)
		{
			if (InTraining(chara))
				return (byte)chara.Jobs().Count;
			return Character.JobSlots();
		}

		/// <summary>The items the tutorial's step 7 puts on the quick keys (its defaults).</summary>
		private static readonly uint[] BEGINNER_ITEMS = { 1013, 1014 };

		/// <summary>
		/// The answers of the tutorial's end to a finished step; false leaves the answer (the next
		/// step) to the caller.
		/// </summary>
		private bool TutorialEndStep(byte cStep)
		{
			switch (cStep)
			{
				case 6:
					{
						// step 7 finds the items in the bag
						List<PushItem> pushes = new List<PushItem>();
						foreach (uint uItemID in BEGINNER_ITEMS)
							GiveToBag(uItemID, 1, pushes);
						if (pushes.Count > 0) Send(new M2Cc_PushItems() { PushItems = pushes.ToArray() });
					}
					return false;
				case 10:
					// step 11 reports nothing: the entry into the training ground that it leads to goes on with step 12
					m_Character.cBeginnerStep = 12;
					Send(new ResponseBeginnerStepFin() { cNextStep = 11 });
					return true;
				case 12:
					m_Character.cBeginnerStep = BEGINNER_END;
					Send(new ResponseBeginnerStepFin() { cNextStep = BEGINNER_END });
					Send(new PushUISwitch()
					{
						id = m_Character.uID,
						OpenStatusMenu = true, OpenMapWnd = true, OpenQuestWnd = true, OpenQuestRecommendWnd = true,
						OpenChangeChannel = true, OpenAttribQuickBtn = true, OpenSkillQuickBtn = true
					});
					return true;
			}
			return false;
		}
	}
}
