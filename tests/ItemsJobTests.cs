using System.Linq;
using GameServerStandIn;
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class ItemsJobTests
	{
		public ItemsJobTests() { PlayerLoop.Reset(); }

		const int BAG = (int)RequestItemCommand.EQUIPTYPE.EQT_TOTAL;
		const uint GOLD = 256, SWORD = 10001001, CLOTHES = 40001001, POTION = 30001001;

		/// <summary>Into the field with a new character; its map session on the server.</summary>
		static Session Enter(string name)
		{
			FieldLogin.Start();
			FieldLogin.EnterField(name);
			FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot(BAG) != null);
			return FieldLogin.Server.m_MapSessions.Single();
		}

		static FieldTask Field { get { return (FieldTask)GData.GetTask(TaskType.FieldTask); } }

		/// <summary>The player talks to the NPC of that tag, taps its speech (NextPage) for the answers and picks the first.</summary>
		static void TalkAndPickFirst(byte cTag)
		{
			TalkWnd talk = QuestsSettingsTests.TalkTo(Field, cTag);
			EZUIButton speech = talk.m_Msg.GetComponent<EZUIButton>();
			FieldLogin.Touch(speech);
			FieldLogin.Touch((EZUIButton)talk.m_Select1);
		}

		/// <summary>A tap on the bag's slot of that server slot.</summary>
		static void TapSlot(ItemWnd bag, int nSlot)
		{
			FieldLogin.Touch(bag.GetItemButtont(nSlot).GetComponent<EZUIButton>());
		}

		/// <summary>A tap on a button the window shows.</summary>
		static void TapShown(EZUIButton button)
		{
			Assert.True(button.gameObject.activeInHierarchy, button.name + " is not shown");
			FieldLogin.Touch(button);
		}

		/// <summary>
		/// A new character opens the bag from the menu: gold and kit are there. The player taps the
		/// clothes and the sword and wears each with the use button, drinks a potion (its note shows
		/// in the message box), sorts the bag and discards one potion on the slider.
		/// </summary>
		[Fact]
		public void BagWearsUsesSortsAndDiscardsByTaps()
		{
			try
			{
				Session session = Enter("Ito");
				MainStatus status = Field.m_StatusObject;
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				ItemWnd bag = status.m_ItemWnd;
				ItemInfoWnd info = bag.m_ItemInfoWnd;
				Assert.Equal("1,000 G", bag.m_SelfMoney.GetComponent<SpriteText>().Text);

				TapSlot(bag, BAG + 1);
				Assert.Equal("Novice Clothes", info.m_ItemInfo.GetComponent<ItemInfoCollection>().m_ItemName.Text);
				TapShown(info.m_UseButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot((int)RequestItemCommand.EQUIPTYPE.EQT_SUIT) != null);
				TapSlot(bag, BAG);
				Assert.Equal("Equip", info.m_UseButton.Text);
				TapShown(info.m_UseButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot((int)RequestItemCommand.EQUIPTYPE.EQT_MAIN) != null);
				Assert.Equal(SWORD, session.m_Character.Pack()[(int)RequestItemCommand.EQUIPTYPE.EQT_MAIN].uItemID);

				TapSlot(bag, BAG + 2);
				TapShown(info.m_UseButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(POTION) == 2 && bag.m_ItemMsgWnd.gameObject.activeSelf);
				Assert.Equal("Red Potion: HP +50", bag.m_ItemMsgWnd.m_Msg.Text);

				// the potion's use closed the menu's windows
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				TapShown(info.m_SortButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot(BAG) != null && ItemWnd.GetItemBySlot(BAG).uItemID == POTION);
				TapSlot(bag, BAG);
				Assert.Equal("Sell", info.m_DeleteButton.Text);
				TapShown(info.m_DeleteButton);
				UISliderEx slider = bag.m_ItemSellSlider.m_Slider;
				slider.Value = 0f;	// the knob dragged down to one
				Assert.Equal(1, slider.CurrentNumberValue);
				FieldLogin.Touch(bag.m_ItemSellSlider.transform.Find("m_OK").GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(POTION) == 1);
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>
		/// The equipment window from the menu lists the gear; the player taps the sword and wears it
		/// with the command button (the avatar's looks are pushed), then taps it again, now worn,
		/// and takes it off: it goes back to the bag.
		/// </summary>
		[Fact]
		public void EquipmentWindowWearsAndTakesOffTheSword()
		{
			try
			{
				Enter("Eqa");
				MainStatus status = Field.m_StatusObject;
				FieldLogin.OpenFromMenu(status, "OpenEquipmentWnd");
				EquipmentWnd wnd = status.m_EquipmentWnd;
				System.Func<EquipmentButton> sword = () => wnd.m_EquipmentSelectList.GetComponentsInChildren<EquipmentButton>(true).SingleOrDefault(b => b.m_Item.GetItemID() == SWORD);
				FieldLogin.RunUntil(() => sword() != null);
				FieldLogin.Touch(sword().m_Icon);
				Assert.Equal("Equip", wnd.m_CommandButton.Text);
				TapShown(wnd.m_CommandButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot((int)RequestItemCommand.EQUIPTYPE.EQT_MAIN) != null && sword() != null);
				FieldLogin.RunUntil(() => GData.Self.equips.MainHand == SWORD);
				ItemObject mainHand = wnd.m_AvatarPreviewRoom.m_EquipmentSlots[(int)EquipmentWnd.EQUIPMENTTYPE.EQUIPMENTTYPE_MAINHAND].m_Item;
				FieldLogin.RunUntil(() => mainHand.GetItemDBData() != null && mainHand.GetItemID() == SWORD);

				FieldLogin.Touch(sword().m_Icon);
				Assert.Equal("Take off", wnd.m_CommandButton.Text);
				TapShown(wnd.m_CommandButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot((int)RequestItemCommand.EQUIPTYPE.EQT_MAIN) == null);
				Assert.Equal(1u, ItemWnd.GetItemTotalCount(SWORD));
				FieldLogin.RunUntil(() => GData.Self.equips.MainHand == 0);
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>
		/// At the shop the merchant opens when asked for his wares, the player picks the potion, sets two on the slider and buys:
		/// the gold goes down by their price and they join the bag's potions.
		/// </summary>
		[Fact]
		public void ShopSellsTwoPotionsForTheirPrice()
		{
			try
			{
				Enter("Sho");
				TalkAndPickFirst(3);
				StoreWnd store = null;
				FieldLogin.RunUntil(() => Field.m_TalkWndObject != null && (store = Field.m_TalkWndObject.GetComponentInChildren<StoreWnd>()) != null);
				Assert.Equal("1,000G", store.m_SelfMoney.GetComponent<SpriteText>().Text);

				StoreItem potion = store.m_StoreList.GetComponentsInChildren<StoreItem>(true).Single(i => i.m_Item.GetItemID() == POTION);
				potion.OnButtonTap();
				FieldLogin.Touch(potion.m_ItemButton);
				Assert.True(store.m_Confirm.gameObject.activeSelf);
				// the knob dragged to two, then the buy button
				UISliderEx slider = store.m_Confirm.m_ConfirmSlider;
				slider.Value = 2f / slider.TotalContainer;
				store.m_Confirm.OnConfirmSlider();
				FieldLogin.Touch(store.m_Confirm.m_BuyButton);

				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(POTION) == 5);
				Assert.Equal(980u, ItemWnd.GetItemTotalCount(GOLD));
				Assert.Equal("980G", store.m_SelfMoney.GetComponent<SpriteText>().Text);
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>
		/// At the bank the banker opens, the player puts the sword from the bag into the bank, and takes it out
		/// again: it goes to the bank's first slot and back into the bag.
		/// </summary>
		[Fact]
		public void BankTakesTheSwordInAndGivesItBack()
		{
			try
			{
				Session session = Enter("Bea");
				TalkAndPickFirst(4);
				BankWnd bank = null;
				FieldLogin.RunUntil(() => Field.m_TalkWndObject != null && (bank = Field.m_TalkWndObject.GetComponentInChildren<BankWnd>()) != null);
				BankItem bagCell = bank.m_PackageContainer.m_ListData.GetComponentsInChildren<BankItem>(true).First(c => c.m_Slot == 0);
				BankItem bankCell = bank.m_StorageContainer.m_ListData.GetComponentsInChildren<BankItem>(true).First(c => c.m_Slot == 0);
				Assert.Equal(SWORD, bagCell.m_Item.GetItemID());

				bagCell.OnButtonTap();
				bank.UseItem();
				FieldLogin.RunUntil(() => bankCell.m_Item.GetItemDBData() != null);
				Assert.Null(ItemWnd.GetItemBySlot(BAG));
				Assert.Equal(SWORD, FieldLogin.Server.FindByCharacter(session.m_Character.uID).m_Bank[3].uItemID);

				bankCell.OnButtonTap();
				bank.UseItem();
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(SWORD) == 1);
				Assert.Null(bankCell.m_Item.GetItemDBData());
				Assert.Empty(FieldLogin.Server.FindByCharacter(session.m_Character.uID).m_Bank);
			}
			finally { FieldLogin.Stop(); }
		}
	}
}
