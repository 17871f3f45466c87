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
				FieldLogin.DragKnob(slider, 0f);	// down to one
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

		/// <summary>The system notes the chat holds.</summary>
		static System.Collections.Generic.IEnumerable<string> Notes()
		{
			return GData.ChatGUIController.ChatObject.chatDataList.Cast<Solleren.Data.ChatInfo>().Select(i => i.main);
		}

		/// <summary>
		/// The V item window from the menu: the draw of a V item asks for its code in a text field dialog; the code typed
		/// and OK tapped, the server answers that it knows no such code.
		/// </summary>
		[Fact]
		public void VItemWindowDrawsByCode()
		{
			try
			{
				Enter("Vio");
				MainStatus status = Field.m_StatusObject;
				FieldLogin.OpenFromMenu(status, "OpenVItemWnd");
				VItemWnd wnd = status.GetComponentInChildren<VItemWnd>();
				FieldLogin.Touch(wnd.transform.Find("m_DrawVItem").GetComponent<EZUIButton>());
				CommonWnd dialog = Object.FindObjectsOfType(typeof(CommonWnd)).Cast<CommonWnd>().Single(w => w.m_cType == 24);
				Assert.Equal("Enter the V item code.", dialog.m_Text.Text);
				dialog.m_Field.Text = "ABC123";
				FieldLogin.Touch(dialog.m_ButtonConfirm);
				FieldLogin.RunUntil(() => Notes().Contains("Unknown code: ABC123"));
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>
		/// A second player enters the player's invite code at its title; the player's event-item draw in the V item
		/// window then brings the invite gift's items into the bag, and a second draw finds nothing left.
		/// </summary>
		[Fact]
		public void VItemWindowDrawsTheInviteGiftOnce()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Vera");
				InviteCodeTests.EnterCodeAtTitle(InviteCodeWnd.g_InviteCode);
				uint uPotions = ItemWnd.GetItemTotalCount(POTION);
				FieldLogin.OpenFromMenu(status, "OpenVItemWnd");
				VItemWnd wnd = status.GetComponentInChildren<VItemWnd>();
				FieldLogin.Touch(wnd.transform.Find("m_DrawEventItem").GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(POTION) == uPotions + 5);
				Assert.Contains("Event items drawn: 1", Notes());

				FieldLogin.OpenFromMenu(status, "OpenVItemWnd");
				FieldLogin.Touch(wnd.transform.Find("m_DrawEventItem").GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => Notes().Contains("There is no event item to draw."));
				Assert.Equal(uPotions + 5, ItemWnd.GetItemTotalCount(POTION));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>The shop's list line of that item tapped (it is selected and asks to buy it); the slider dragged to nCount of its range (all when -1).</summary>
		static void BuyAtShop(StoreWnd store, uint uItemID, int nCount)
		{
			StoreItem line = store.m_StoreList.GetComponentsInChildren<StoreItem>(true).Single(i => i.m_Item.GetItemID() == uItemID);
			FieldLogin.Touch(line.m_ItemButton);
			Assert.True(store.m_Confirm.gameObject.activeSelf);
			UISliderEx slider = store.m_Confirm.m_ConfirmSlider;
			FieldLogin.DragKnob(slider, nCount < 0 ? 1f : (float)nCount / slider.TotalContainer);
			TapShown(store.m_Confirm.m_BuyButton);
		}

		/// <summary>
		/// At the shop the merchant opens when asked for his wares, the player buys a sword and two potions on the
		/// slider, then as many potions as the gold pays for. A potion sold from the bag brings its recycle price, which
		/// the shop's gold label shows; the sword is then refused for want of gold.
		/// </summary>
		[Fact]
		public void ShopBuysTwoKindsSellsOneAndRefusesWithoutGold()
		{
			try
			{
				Enter("Sho");
				TalkAndPickFirst(3);
				StoreWnd store = null;
				FieldLogin.RunUntil(() => Field.m_TalkWndObject != null && (store = Field.m_TalkWndObject.GetComponentInChildren<StoreWnd>()) != null);
				Assert.Equal("1,000G", store.m_SelfMoney.GetComponent<SpriteText>().Text);

				BuyAtShop(store, SWORD, 1);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(SWORD) == 2);
				BuyAtShop(store, POTION, 2);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(POTION) == 5 && store.m_SelfMoney.GetComponent<SpriteText>().Text == "880G");
				BuyAtShop(store, POTION, -1);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(GOLD) == 0);
				Assert.Equal(93u, ItemWnd.GetItemTotalCount(POTION));

				// one potion sold from the bag while the shop is open
				MainStatus status = Field.m_StatusObject;
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				ItemWnd bag = status.m_ItemWnd;
				TapSlot(bag, BAG + 2);
				TapShown(bag.m_ItemInfoWnd.m_DeleteButton);
				FieldLogin.DragKnob(bag.m_ItemSellSlider.m_Slider, 0f);
				FieldLogin.Touch(bag.m_ItemSellSlider.transform.Find("m_OK").GetComponent<EZUIButton>());
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(GOLD) == 2);
				FieldLogin.RunUntil(() => store.m_SelfMoney.GetComponent<SpriteText>().Text == "2G");

				// the sword is refused: the confirm stays closed
				StoreItem sword = store.m_StoreList.GetComponentsInChildren<StoreItem>(true).Single(i => i.m_Item.GetItemID() == SWORD);
				FieldLogin.Touch(sword.m_ItemButton);
				Assert.False(store.m_Confirm.gameObject.activeSelf);
				Assert.Contains(GData.gameMainObject.guiController.guiCamera.GetComponentsInChildren<CommonWnd>(), w => w.GetComponent<EZUIButton>().Text == "You do not have enough gold.");
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>
		/// At the bank the banker opens, the player taps the sword's cell and the move button: it goes to the bank's
		/// first slot, and back the same way. The gold button's slider moves 300 gold in and 100 back: each side's label
		/// shows its own gold.
		/// </summary>
		[Fact]
		public void BankMovesTheSwordAndGoldByTaps()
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

				FieldLogin.Touch(bagCell.GetComponent<EZUIButton>());
				TapShown(bank.m_ItemInfoWnd.m_UseButton);
				FieldLogin.RunUntil(() => bankCell.m_Item.GetItemDBData() != null);
				Assert.Null(ItemWnd.GetItemBySlot(BAG));
				Assert.Equal(SWORD, FieldLogin.Server.FindByCharacter(session.m_Character.uID).m_Bank[3].uItemID);
				FieldLogin.Touch(bankCell.GetComponent<EZUIButton>());
				TapShown(bank.m_ItemInfoWnd.m_UseButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(SWORD) == 1 && bankCell.m_Item.GetItemDBData() == null);

				// the gold: the slider runs from minus the bank's gold to the bag's
				EZUIButton bagGold = bank.m_PackageContainer.GetComponent<EZUIButton>(), bankGold = bank.m_StorageContainer.GetComponent<EZUIButton>();
				TapShown(bank.m_StorageCashButton);
				UISliderEx slider = bank.m_BankConfirmWnd.m_Slider;
				FieldLogin.DragKnob(slider, (300f - slider.SmallValue) / slider.TotalContainer);
				Assert.Equal(300, slider.CurrentNumberValue);
				TapShown(bank.m_BankConfirmWnd.m_InTradeButton);
				FieldLogin.RunUntil(() => bagGold.Text == "700G" && bankGold.Text == "300G");
				TapShown(bank.m_StorageCashButton);
				FieldLogin.DragKnob(slider, (-100f - slider.SmallValue) / slider.TotalContainer);
				TapShown(bank.m_BankConfirmWnd.m_InTradeButton);
				FieldLogin.RunUntil(() => bagGold.Text == "800G" && bankGold.Text == "200G");
			}
			finally { FieldLogin.Stop(); }
		}
	}
}
