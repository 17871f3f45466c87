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
		const uint GOLD = GData.GALDID, SWORD = 10001001, CLOTHES = 40001001, POTION = 30001001, RUBY = 33001001, STONE = 34001001;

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
			UIButton speech = talk.m_Msg.GetComponent<UIButton>();
			FieldLogin.Touch(speech);
			FieldLogin.Touch((UIButton)talk.m_Select1);
		}

		/// <summary>The merchant's shop, which his first answer opens in the talk.</summary>
		static StoreWnd OpenMerchantShop()
		{
			TalkAndPickFirst(3);
			StoreWnd store = null;
			FieldLogin.RunUntil(() => Field.m_TalkWndObject != null && (store = Field.m_TalkWndObject.GetComponentInChildren<StoreWnd>()) != null);
			return store;
		}

		/// <summary>At the merchant's shop the player buys each item, that many on the slider, then leaves the talk.</summary>
		internal static void BuyAtMerchant(params (uint uItemID, int nCount)[] buys)
		{
			StoreWnd store = OpenMerchantShop();
			foreach ((uint uItemID, int nCount) in buys)
			{
				uint uHad = ItemWnd.GetItemTotalCount(uItemID);
				BuyAtShop(store, uItemID, nCount);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(uItemID) == uHad + nCount);
			}
			FieldLogin.Touch(Field.m_TalkWndObject.GetComponent<TalkWnd>().m_ExitBtn.GetComponent<UIButton>());
			FieldLogin.RunUntil(() => Field.m_TalkWndObject == null);
		}

		/// <summary>A tap on the bag's slot of that server slot.</summary>
		static void TapSlot(ItemWnd bag, int nSlot)
		{
			FieldLogin.Touch(bag.GetItemButtont(nSlot).GetComponent<UIButton>());
		}


		/// <summary>
		/// A new character buys three potions at the merchant and opens the bag from the menu: gold, the
		/// job's kit and the potions are there. The player taps the clothes and the sword and wears each
		/// with the use button (the detail says the job can), drinks a potion (its note shows in the message box), drags
		/// the potions to another slot, sorts the bag and sells one potion on the slider (its step button takes one off) for the
		/// gold it shows.
		/// </summary>
		[Fact]
		public void BagWearsUsesSortsAndDiscardsByTaps()
		{
			try
			{
				Session session = Enter("Ito");
				BuyAtMerchant((POTION, 3));
				MainStatus status = Field.m_StatusObject;
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				ItemWnd bag = status.m_ItemWnd;
				ItemInfoWnd info = bag.m_ItemInfoWnd;
				Assert.Equal("970 G", bag.m_SelfMoney.GetComponent<SpriteText>().Text);

				TapSlot(bag, BAG + 1);
				Assert.Equal("Novice Clothes", info.m_ItemInfo.GetComponent<ItemInfoCollection>().m_ItemName.Text);
				Assert.Equal("Your job can Equip", info.m_ItemInfoDetail.Text);
				FieldLogin.Touch(info.m_UseButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot((int)RequestItemCommand.EQUIPTYPE.EQT_SUIT) != null);
				TapSlot(bag, BAG);
				Assert.Equal("Equip", info.m_UseButton.Text);
				FieldLogin.Touch(info.m_UseButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot((int)RequestItemCommand.EQUIPTYPE.EQT_MAIN) != null);
				Assert.Equal(SWORD, session.m_Character.Pack()[(int)RequestItemCommand.EQUIPTYPE.EQT_MAIN].uItemID);

				TapSlot(bag, BAG + 2);
				FieldLogin.Touch(info.m_UseButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(POTION) == 2 && bag.m_ItemMsgWnd.gameObject.activeSelf);
				Assert.Equal("Red Potion: HP +50", bag.m_ItemMsgWnd.m_Msg.Text);

				// the potion's use closed the menu's windows
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				FieldLogin.Drag(bag.GetItemButtont(BAG + 2).GetComponent<UIButton>(), bag.GetItemButtont(BAG + 5).transform.position);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot(BAG + 5) != null && ItemWnd.GetItemBySlot(BAG + 2) == null);
				TapSlot(bag, BAG + 5);
				FieldLogin.Touch(info.m_SortButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot(BAG) != null && ItemWnd.GetItemBySlot(BAG).uItemID == POTION);
				TapSlot(bag, BAG);
				Assert.Equal("Sell", info.m_DeleteButton.Text);
				FieldLogin.Touch(info.m_DeleteButton);
				UISliderEx slider = bag.m_ItemSellSlider.m_Slider;
				PlayerLoop.RunFrame();
				FieldLogin.Touch(bag.m_ItemSellSlider.m_pDecreaseButton);	// one less: down to one
				PlayerLoop.RunFrame();
				Assert.Equal(1, slider.CurrentNumberValue);
				Assert.Equal("2", bag.m_ItemSellSlider.m_Sprite1.Text);
				FieldLogin.Touch(bag.m_ItemSellSlider.transform.Find("m_OK").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(POTION) == 1 && ItemWnd.GetItemTotalCount(GOLD) == 972);
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>The attribute window from the menu: its attack and defence.</summary>
		internal static (int, int) AttackAndDefence(MainStatus status)
		{
			FieldLogin.OpenFromMenu(status, "OpenAttribWnd");
			PlayerLoop.RunFrames(3);
			return (int.Parse(status.n_AttribWnd.m_Attack.Text), int.Parse(status.n_AttribWnd.m_Defend.Text));
		}

		/// <summary>
		/// The equipment window from the menu lists the gear; the player taps the sword and wears it
		/// with the command button (the avatar's looks are pushed), then the clothes: the attribute
		/// window shows the attack and defence their rows of the item table add; entered again, the avatar wears them. Each tapped again,
		/// now worn, is taken off back into the bag, and the attribute window shows them as before.
		/// </summary>
		[Fact]
		public void EquipmentWindowWearsAndTakesOffTheSwordAndClothes()
		{
			try
			{
				Enter("Eqa");
				MainStatus status = Field.m_StatusObject;
				(int nAttack, int nDefence) = AttackAndDefence(status);
				FieldLogin.OpenFromMenu(status, "OpenEquipmentWnd");
				EquipmentWnd wnd = status.m_EquipmentWnd;
				System.Func<uint, EquipmentButton> gear = id => wnd.m_EquipmentSelectList.GetComponentsInChildren<EquipmentButton>(true).SingleOrDefault(b => b.m_Item.GetItemID() == id);
				void Command(uint uItemID, string pLabel, int nWorn, bool bWorn)
				{
					FieldLogin.RunUntil(() => gear(uItemID) != null);
					FieldLogin.Touch(gear(uItemID).m_Icon);
					Assert.Equal(pLabel, wnd.m_CommandButton.Text);
					FieldLogin.Touch(wnd.m_CommandButton);
					FieldLogin.RunUntil(() => (ItemWnd.GetItemBySlot(nWorn) != null) == bWorn && gear(uItemID) != null);
				}
				Command(SWORD, "Equip", (int)RequestItemCommand.EQUIPTYPE.EQT_MAIN, true);
				FieldLogin.RunUntil(() => GData.Self.equips.MainHand == SWORD);
				ItemObject mainHand = wnd.m_AvatarPreviewRoom.m_EquipmentSlots[(int)EquipmentWnd.EQUIPMENTTYPE.EQUIPMENTTYPE_MAINHAND].m_Item;
				FieldLogin.RunUntil(() => mainHand.GetItemDBData() != null && mainHand.GetItemID() == SWORD);
				Command(CLOTHES, "Equip", (int)RequestItemCommand.EQUIPTYPE.EQT_SUIT, true);
				FieldLogin.RunUntil(() => status.m_Defend != nDefence.ToString());	// the stats come in their own push after the items
				Oblefen.GameData._ATTRIBDATA_ sword = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._ITEMDATA_>.GetData(SWORD).Attr;
				Oblefen.GameData._ATTRIBDATA_ clothes = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._ITEMDATA_>.GetData(CLOTHES).Attr;
				Assert.Equal((nAttack + sword.Get((uint)Oblefen.GameData._ATTRIBDATA_.Index.ATTACK), nDefence + clothes.Get((uint)Oblefen.GameData._ATTRIBDATA_.Index.DEFEND)), AttackAndDefence(status));
				// entered again, the avatar wears them
				status = FieldLogin.EnterAgain(status);
				FieldLogin.RunUntil(() => GData.Self.equips.MainHand == SWORD && GData.Self.equips.Suit == CLOTHES);
				wnd = status.m_EquipmentWnd;

				FieldLogin.OpenFromMenu(status, "OpenEquipmentWnd");
				Command(SWORD, "Take off", (int)RequestItemCommand.EQUIPTYPE.EQT_MAIN, false);
				Assert.Equal(1u, ItemWnd.GetItemTotalCount(SWORD));
				FieldLogin.RunUntil(() => GData.Self.equips.MainHand == 0);
				Command(CLOTHES, "Take off", (int)RequestItemCommand.EQUIPTYPE.EQT_SUIT, false);
				FieldLogin.RunUntil(() => status.m_Defend == nDefence.ToString());
				Assert.Equal((nAttack, nDefence), AttackAndDefence(status));
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>The system notes the chat holds.</summary>
		static System.Collections.Generic.IEnumerable<string> Notes()
		{
			return GData.ChatGUIController.ChatObject.chatDataList.Cast<Solleren.Data.ChatInfo>().Select(i => i.main);
		}

		/// <summary>The V item window from the menu, its draw of a V item: the code typed into its dialog and OK tapped (no code: its cancel).</summary>
		static void DrawVItem(MainStatus status, string pCode)
		{
			FieldLogin.OpenFromMenu(status, "OpenVItemWnd");
			VItemWnd wnd = status.GetComponentInChildren<VItemWnd>();
			FieldLogin.Touch(wnd.transform.Find("m_DrawVItem").GetComponent<UIButton>());
			CommonWnd dialog = Object.FindObjectsOfType(typeof(CommonWnd)).Cast<CommonWnd>().Single(w => w.m_cType == 24);
			Assert.Equal("Enter the V item code.", dialog.m_Text.Text);
			if (pCode == null)
			{
				FieldLogin.Touch(dialog.m_ButtonCancel);
				PlayerLoop.RunFrame();
				Assert.True(dialog == null);
				return;
			}
			dialog.m_Field.Text = pCode;
			FieldLogin.Touch(dialog.m_ButtonConfirm);
		}

		/// <summary>
		/// The V item window's code draw: its dialog closes by its cancel button; a code the servers hold gives its ruby into the bag; the same code
		/// again is refused as used, and a code they don't know as unknown.
		/// </summary>
		[Fact]
		public void VItemWindowDrawsAKnownCodeOnce()
		{
			try
			{
				Enter("Vio");
				MainStatus status = Field.m_StatusObject;
				DrawVItem(status, null);
				DrawVItem(status, "RUBY-7Q2K-M4XD");
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(RUBY) == 1 && Notes().Contains("V item drawn: Ruby"));
				DrawVItem(status, "RUBY-7Q2K-M4XD");
				FieldLogin.RunUntil(() => Notes().Contains("The code has been used: RUBY-7Q2K-M4XD"));
				DrawVItem(status, "ABC123");
				FieldLogin.RunUntil(() => Notes().Contains("Unknown code: ABC123"));
				Assert.Equal(1u, ItemWnd.GetItemTotalCount(RUBY));
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>The V item window's reward draw brings the account's reward item, a refine stone, once.</summary>
		[Fact]
		public void VItemWindowDrawsTheRewardsOnce()
		{
			try
			{
				Enter("Rho");
				MainStatus status = Field.m_StatusObject;
				for (int i = 0; i < 2; i++)
				{
					FieldLogin.OpenFromMenu(status, "OpenVItemWnd");
					FieldLogin.Touch(status.GetComponentInChildren<VItemWnd>().transform.Find("m_DrawRItem").GetComponent<UIButton>());
					FieldLogin.RunUntil(() => Notes().Contains(i == 0 ? "Reward items drawn: 1" : "There is no reward item to draw."));
				}
				Assert.Equal(1u, ItemWnd.GetItemTotalCount(STONE));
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
				FieldLogin.Touch(wnd.transform.Find("m_DrawEventItem").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(POTION) == uPotions + 5);
				Assert.Contains("Event items drawn: 1", Notes());

				FieldLogin.OpenFromMenu(status, "OpenVItemWnd");
				FieldLogin.Touch(wnd.transform.Find("m_DrawEventItem").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => Notes().Contains("There is no event item to draw."));
				Assert.Equal(uPotions + 5, ItemWnd.GetItemTotalCount(POTION));
			}
			finally
			{
				FieldLogin.Stop();
			}
		}

		/// <summary>The shop's list line of that item tapped (it is selected and asks to buy it); the slider dragged to nCount of its range (all when -1); then the panel's buy (or other) button.</summary>
		static void BuyAtShop(StoreWnd store, uint uItemID, int nCount, string pButton = "m_BuyButton")
		{
			StoreItem line = store.m_StoreList.GetComponentsInChildren<StoreItem>(true).Single(i => i.m_Item.GetItemID() == uItemID);
			FieldLogin.Touch(line.m_ItemButton);
			Assert.True(store.m_Confirm.gameObject.activeSelf);
			UISliderEx slider = store.m_Confirm.m_ConfirmSlider;
			FieldLogin.DragKnob(slider, nCount < 0 ? 1f : (float)nCount / slider.TotalContainer);
			FieldLogin.Touch(store.m_Confirm.transform.Find(pButton).GetComponent<UIButton>());
		}

		/// <summary>
		/// At the shop the merchant opens when asked for his wares, the player sets five swords on the slider and cancels
		/// (the panel closes with nothing bought), then buys five swords and two potions on the
		/// slider (one of them by its step button), then as many potions as the gold pays for: each sword takes a slot of its own (a weapon doesn't
		/// stack). Two swords sold from the bag go one by one, each for its recycle price, which the shop's gold label
		/// shows; a sword is then refused for want of gold.
		/// </summary>
		[Fact]
		public void ShopBuysTwoKindsSellsOneByOneAndRefusesWithoutGold()
		{
			try
			{
				Enter("Sho");
				StoreWnd store = OpenMerchantShop();
				Assert.Equal("1,000G", store.m_SelfMoney.GetComponent<SpriteText>().Text);

				BuyAtShop(store, SWORD, 5, "m_CancelButton");
				Assert.False(store.m_Confirm.gameObject.activeSelf);
				BuyAtShop(store, SWORD, 5);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(SWORD) == 6);
				Assert.Equal(6, ItemWnd.g_ItemPackage.Values.Count(i => i.uItemID == SWORD && i.uItemCount == 1));
				// one on the slider, one more by its step button
				BuyAtShop(store, POTION, 1, "m_IncreaseButton");
				FieldLogin.Touch(store.m_Confirm.m_BuyButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(POTION) == 2 && store.m_SelfMoney.GetComponent<SpriteText>().Text == "480G");
				BuyAtShop(store, POTION, -1);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(GOLD) == 0);
				Assert.Equal(50u, ItemWnd.GetItemTotalCount(POTION));

				// two of the bought swords sold from the bag while the shop is open, one at a time
				MainStatus status = Field.m_StatusObject;
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				ItemWnd bag = status.m_ItemWnd;
				for (int i = 1; i <= 2; i++)
				{
					TapSlot(bag, BAG + 1 + i);
					Assert.Equal(SWORD, ItemWnd.GetItemBySlot(BAG + 1 + i).uItemID);
					FieldLogin.Touch(bag.m_ItemInfoWnd.m_DeleteButton);
					Assert.Equal(1, bag.m_ItemSellSlider.m_Slider.CurrentNumberValue);
					FieldLogin.Touch(bag.m_ItemSellSlider.transform.Find("m_OK").GetComponent<UIButton>());
					FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(SWORD) == 6 - i && store.m_SelfMoney.GetComponent<SpriteText>().Text == 20 * i + "G");
				}

				// the sword is refused: the confirm stays closed
				StoreItem sword = store.m_StoreList.GetComponentsInChildren<StoreItem>(true).Single(i => i.m_Item.GetItemID() == SWORD);
				FieldLogin.Touch(sword.m_ItemButton);
				Assert.False(store.m_Confirm.gameObject.activeSelf);
				Assert.Contains(GData.gameMainObject.guiController.guiCamera.GetComponentsInChildren<CommonWnd>(), w => w.GetComponent<UIButton>().Text == "You do not have enough gold.");
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>
		/// At the bank the banker opens, the player taps the sword's cell and the move button: it goes to the bank's
		/// first slot, and back the same way. The gold button's slider moves 300 gold in and 100 back (the last one by its step button): its labels and
		/// each side's label show that side's gold; all of the bank's gold taken out, its label reads none.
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

				FieldLogin.Touch(bagCell.GetComponent<UIButton>());
				FieldLogin.Touch(bank.m_ItemInfoWnd.m_UseButton);
				FieldLogin.RunUntil(() => bankCell.m_Item.GetItemDBData() != null);
				Assert.Null(ItemWnd.GetItemBySlot(BAG));
				Assert.Equal(SWORD, FieldLogin.Server.FindByCharacter(session.m_Character.uID).m_Bank[3].uItemID);
				FieldLogin.Touch(bankCell.GetComponent<UIButton>());
				FieldLogin.Touch(bank.m_ItemInfoWnd.m_UseButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(SWORD) == 1 && bankCell.m_Item.GetItemDBData() == null);

				// the gold: the slider runs from minus the bag's gold (into the bank) to the bank's (out of it);
				// its labels show each side's gold after the move
				UIButton bagGold = bank.m_PackageContainer.GetComponent<UIButton>(), bankGold = bank.m_StorageContainer.GetComponent<UIButton>();
				BankConfirm confirm = bank.m_BankConfirmWnd;
				FieldLogin.Touch(bank.m_StorageCashButton);
				UISliderEx slider = confirm.m_Slider;
				FieldLogin.DragKnob(slider, (-300f - slider.SmallValue) / slider.TotalContainer);
				Assert.Equal(-300, slider.CurrentNumberValue);
				Assert.Equal(("Bank / 300G", "Bag / 700G"), (confirm.m_BankStorageValue.Text, confirm.m_PackStorageValue.Text));
				FieldLogin.Touch(confirm.m_InTradeButton);
				FieldLogin.RunUntil(() => bagGold.Text == "700G" && bankGold.Text == "300G");
				FieldLogin.Touch(bank.m_StorageCashButton);
				FieldLogin.DragKnob(slider, (99f - slider.SmallValue) / slider.TotalContainer);
				FieldLogin.Touch(confirm.m_IncreaseButton);	// one more by the step button
				PlayerLoop.RunFrame();
				Assert.Equal(("Bank / 200G", "Bag / 800G"), (confirm.m_BankStorageValue.Text, confirm.m_PackStorageValue.Text));
				FieldLogin.Touch(confirm.m_InTradeButton);
				FieldLogin.RunUntil(() => bagGold.Text == "800G" && bankGold.Text == "200G");
				// all of the bank's gold out: its label reads none
				FieldLogin.Touch(bank.m_StorageCashButton);
				FieldLogin.DragKnob(slider, 1f);
				FieldLogin.Touch(confirm.m_InTradeButton);
				FieldLogin.RunUntil(() => bagGold.Text == "1,000G");
				Assert.Equal("0G", bankGold.Text);
			}
			finally { FieldLogin.Stop(); }
		}
	}
}
