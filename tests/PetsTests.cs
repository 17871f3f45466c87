using System.IO;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class PetsTests
	{
		public PetsTests() { PlayerLoop.Reset(); }

		const int BAG = (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL;
		const uint FOOD = 50002001, GOLD = GData.GALDID, WHISTLE = 50001001;

		static FieldTask Field { get { return (FieldTask)GData.GetTask(TaskType.FieldTask); } }

		/// <summary>The bag (from the menu unless open), the whistle's slot tapped, then the use button; the info window.</summary>
		static ItemInfoWnd UseWhistle(MainStatus status)
		{
			if (!status.m_ItemWnd.gameObject.activeInHierarchy) FieldLogin.OpenFromMenu(status, "OpenItemWnd");
			ItemWnd bag = status.m_ItemWnd;
			FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot(BAG + 2) != null);
			FieldLogin.Touch(bag.GetItemButtont(BAG + 2).GetComponent<UIButton>());
			Assert.Equal("Wolf Whistle", bag.m_ItemInfoWnd.m_ItemInfo.GetComponent<ItemInfoCollection>().m_ItemName.Text);
			FieldLogin.Touch(bag.m_ItemInfoWnd.m_UseButton);
			return bag.m_ItemInfoWnd;
		}

		/// <summary>
		/// The Wolf Whistle and three pet foods bought at the merchant: the whistle, used from the bag,
		/// summons the Little Wolf: its model comes into the field and the group window's pet row (which
		/// the relation bar folds away and back) opens the pet window. There the player feeds it (one pet
		/// food less, fuller), sets each AI and holds it back.
		/// </summary>
		[Fact]
		public void BoughtWhistleSummonsFeedsSetsAIAndHoldsThePet()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Pia");
				ItemsJobTests.BuyAtMerchant((WHISTLE, 1), (FOOD, 3));
				StringWriter errors = FieldLogin.KeepErrors();
				UseWhistle(status);
				FieldLogin.RunUntil(() => GData.PetParams != null && status.m_GroupWnd.m_PetWnd != null);
				uint uPet = GData.PetParams.id;
				FieldLogin.RunUntil(() => Field.NPCObjectList.FindById(uPet) is NPCCharacter);
				Assert.Equal("Little Wolf", ((NPCCharacter)Field.NPCObjectList.FindById(uPet)).DisplayName);

				// the relation bar folds the pet row away and back
				FieldLogin.Touch(status.m_GroupWnd.m_BtnShowRelation);
				Assert.False(status.m_GroupWnd.m_PetWnd.gameObject.activeSelf);
				FieldLogin.Touch(status.m_GroupWnd.m_BtnShowRelation);
				Assert.True(status.m_GroupWnd.m_PetWnd.gameObject.activeSelf);
				FieldLogin.Touch(status.m_GroupWnd.m_PetWnd.m_PartnerBtn);
				PetWnd pet = status.m_PetWnd;
				Assert.True(pet.gameObject.activeInHierarchy);
				Assert.Equal("Little Wolf", pet.m_PetName.Text);
				Assert.Equal("127", pet.m_Repletion.Text);
				Assert.Equal(1f, pet.m_MPBar.Value);

				FieldLogin.Touch(pet.transform.Find("m_RepletionBtn").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => pet.m_Repletion.Text == "147" && ItemWnd.GetItemTotalCount(FOOD) == 2);
				for (int ai = 2; ai >= 0; ai--)
				{
					FieldLogin.Touch(pet.m_AIBtn[ai]);
					FieldLogin.RunUntil(() => GData.PetParams.ai == ai);
					Assert.True(pet.m_AIBtn[ai].Value && !pet.m_AIBtn[(ai + 1) % 3].Value);
				}

				FieldLogin.Touch(pet.transform.Find("m_HoldBtn").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => GData.PetParams == null && Field.NPCObjectList.FindById(uPet) == null);
				Assert.False(pet.gameObject.activeInHierarchy);
				Assert.DoesNotContain("Exception", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>
		/// The pet of a whistle bought at the merchant fights for its owner (its AI as it comes, initiate):
		/// the wolf the player taps strikes the pet back until it falls. The whistle then asks for its
		/// rebirth; confirmed, its price is paid in gold and the pet comes out again in full health. The
		/// action window's catch then takes the wolf: its pet item, a Wolf Whistle, comes into the bag.
		/// </summary>
		[Fact]
		public void PetFallenInAFightIsRevivedForGold()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Rex");
				ItemsJobTests.BuyAtMerchant((WHISTLE, 1));
				StringWriter errors = FieldLogin.KeepErrors();
				FieldTask field = Field;
				FieldLogin.RunUntil(() => field.VirtualPadController.MainVirtualPad.Enable);
				UseWhistle(status);
				FieldLogin.RunUntil(() => GData.PetParams != null);
				// the bag closed again from the menu, the field in sight
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				Assert.False(status.m_ItemWnd.gameObject.activeInHierarchy);

				NPCCharacter wolf = FieldTests.Monster(field, 3);
				// the wolf's attack 60 (the pet's attributes give it no defence)
				FieldLogin.TapOn(() => wolf.GetPosition());
				FieldLogin.RunUntil(() => GData.PetParams.hp == GData.PetParams.max_hp - 60);
				FieldLogin.TapOn(() => wolf.GetPosition());
				FieldLogin.RunUntil(() => GData.PetParams == null);
				// the wolf lives on: no exp for it
				Assert.Equal(0, GData.PlayerParams.Exp);

				ItemInfoWnd info = UseWhistle(status);
				Assert.Equal("Revive", info.m_UseButton.Text);
				CommonWnd question = null;
				FieldLogin.RunUntil(() => (question = GData.gameMainObject.guiController.guiCamera.GetComponentInChildren<CommonWnd>()) != null);
				Assert.Equal("Revive the pet for 500 gold?", question.m_Text.Text);
				uint uGold = ItemWnd.GetItemTotalCount(GOLD);
				FieldLogin.Touch(question.m_ButtonConfirm);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(GOLD) == uGold - 500);

				UseWhistle(status);
				FieldLogin.RunUntil(() => GData.PetParams != null);
				Assert.Equal(GData.PetParams.max_hp, GData.PetParams.hp);

				// the action window's catch on the wolf: it leaves the field, its whistle comes into the bag
				FieldLogin.OpenFromMenu(status, "OpenActionWnd");
				FieldLogin.Touch(status.m_ActionWnd.transform.Find("BtnCatch").GetComponent<UIButton>());
				FieldLogin.TapOn(() => wolf.GetPosition());
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(WHISTLE) == 2 && field.NPCObjectList.FindById(wolf.Id) == null);
				Assert.DoesNotContain("Exception", errors.ToString());
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
