using System.Linq;
using Oblefen.GameData;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.Tasks.Base;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class ExchangeRefineTests
	{
		public ExchangeRefineTests() { PlayerLoop.Reset(); }

		const uint GOLD = GData.GALDID, SWORD = 10001001, POTION = 30001001, STONE = 34001001, RUBY = 33001001;

		static FieldTask Field { get { return (FieldTask)GData.GetTask(TaskType.FieldTask); } }

		const int BAG = (int)Solleren.Network.Protocols.GameClient.GameServer.RequestItemCommand.EQUIPTYPE.EQT_TOTAL;

		/// <summary>
		/// The player buys a refine stone and a ruby at the merchant. In the bag the player taps the stone and its refine
		/// button: the refine window opens with it; a tap on the sword (the window shows its name) and the stone puts them
		/// in, the window's refine button refines it to +1 for the stone and 535 gold. The ruby then put in asks 1000 gold
		/// for embedding, more than is left: the message box says so and its OK closes it; a tap on a gem slot takes the
		/// ruby out again. Closed by its cancel button, the bag shows the sword refined (its attack with the refine's),
		/// which the attribute window counts once it is worn.
		/// </summary>
		[Fact]
		public void RefineWindowRefinesTheSwordAndAsksGoldForTheGem()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Ref");
				ItemsJobTests.BuyAtMerchant((STONE, 1), (RUBY, 1));
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				ItemWnd bag = status.m_ItemWnd;
				// the ruby's details tell what it fits: weapons
				FieldLogin.Touch(bag.GetItemButtont(BAG + 3).GetComponent<UIButton>());
				Assert.Contains("Fits：Weapon\n", bag.m_ItemInfoWnd.m_NormalCommentsContainer.Text);
				FieldLogin.Touch(bag.GetItemButtont(BAG + 2).GetComponent<UIButton>());
				Assert.Equal("Refine", bag.m_ItemInfoWnd.m_RefineButton.Text);
				FieldLogin.Touch(bag.m_ItemInfoWnd.m_RefineButton);
				RefineWnd refine = bag.m_RefineWnd;
				Assert.True(refine.gameObject.activeInHierarchy);
				PlayerLoop.RunFrame();

				// the sword and the stone tapped put into the window
				FieldLogin.Touch(bag.GetItemButtont(BAG).GetComponent<UIButton>());
				FieldLogin.Touch(bag.GetItemButtont(BAG + 2).GetComponent<UIButton>());
				Assert.Equal("Short Sword", refine.m_ItemInfo.GetComponent<ItemInfoCollection>().m_ItemName.Text);
				Assert.Equal("Refine", refine.m_RefineButton.Text);
				Assert.Equal("535 G", refine.m_displayPrice.Text);
				// the clothes in its place show their own grade and price (equipment pays a fifth), then the sword again
				FieldLogin.Touch(bag.GetItemButtont(BAG + 1).GetComponent<UIButton>());
				Assert.Equal(("Common Outfit", "107 G"), (refine.m_ItemInfo.GetComponent<ItemInfoCollection>().m_ItemType.Text, refine.m_displayPrice.Text));
				FieldLogin.Touch(bag.GetItemButtont(BAG).GetComponent<UIButton>());
				FieldLogin.Touch(refine.m_RefineButton);
				FieldLogin.RunUntil(() => ItemWnd.GetItemBySlot(BAG).GetParam_Equip_Refine() == 1);
				Assert.Equal(315u, ItemWnd.GetItemTotalCount(GOLD));
				Assert.Null(ItemWnd.GetItemBySlot(BAG + 2));

				FieldLogin.Touch(bag.GetItemButtont(BAG + 3).GetComponent<UIButton>());
				Assert.Equal("Embed", refine.m_RefineButton.Text);
				FieldLogin.Touch(refine.m_RefineButton);
				Assert.True(bag.m_ItemMsgWnd.gameObject.activeInHierarchy);
				Assert.Equal("You need 1000 gold.", bag.m_ItemMsgWnd.m_Msg.Text);
				FieldLogin.Touch(bag.m_ItemMsgWnd.m_MsgConfirm);
				Assert.False(bag.m_ItemMsgWnd.gameObject.activeSelf);
				// a tap on the sword's first gem slot, which holds none, takes the ruby back out
				FieldLogin.Touch(refine.m_GemIcon[0]);
				Assert.Equal("", refine.m_RefineButton.Text);
				// closed by its cancel button: the bag's panel shows the first item, the sword, refined
				FieldLogin.Touch(refine.m_CancelButton);
				Assert.Equal("+1", bag.m_ItemInfoWnd.m_ItemInfo.GetComponent<ItemInfoCollection>().m_ItemRefine.Text);
				Assert.Contains("Attack +6", bag.m_ItemInfoWnd.m_EquipmentCommentsContainer.Text);
				// worn, it adds that attack in the attribute window
				int nAttack = ItemsJobTests.AttackAndDefence(status).Item1;
				FieldLogin.OpenFromMenu(status, "OpenItemWnd");
				FieldLogin.Touch(bag.GetItemButtont(BAG).GetComponent<UIButton>());
				FieldLogin.Touch(bag.m_ItemInfoWnd.m_UseButton);
				// the stats come in their own push after the looks
				FieldLogin.RunUntil(() => GData.Self.equips.MainHand == SWORD && status.m_Attack != nAttack.ToString());
				Assert.Equal(nAttack + 6, ItemsJobTests.AttackAndDefence(status).Item1);
			}
			finally { FieldLogin.Stop(); }
		}

		/// <summary>
		/// The player buys three potions at the merchant, whose second answer opens his exchange shop; the player taps the sword's trade, looks where
		/// its potions are found (and closes that by a tap on it), opens the slider and cancels it, then sets one by the slider's step button and exchanges: two
		/// potions and 50 gold leave the bag and a second sword joins it. Where potions are found, its go button takes the player to the Elder (map 1,
		/// tag 1: potions name no source) and talks to him.
		/// </summary>
		[Fact]
		public void ExchangeGivesTheSwordForPotionsAndGold()
		{
			try
			{
				FieldLogin.StartInField("Exa");
				ItemsJobTests.BuyAtMerchant((POTION, 3));
				TalkWnd talk = QuestsSettingsTests.TalkTo(Field, 3);
				FieldLogin.Touch(talk.m_Msg.GetComponent<UIButton>());
				FieldLogin.Touch((UIButton)talk.m_Select2);
				ExchangeWnd wnd = null;
				FieldLogin.RunUntil(() => Field.m_TalkWndObject != null && (wnd = Field.m_TalkWndObject.GetComponentInChildren<ExchangeWnd>()) != null);

				ExchangeItemContainer trade = wnd.m_ExchangeList.GetComponentsInChildren<ExchangeItemContainer>(true).Single();
				FieldLogin.Touch(trade.m_ExchangeItemIcon);
				Assert.Same(trade, wnd.m_SelectedItem);
				// the needed potion's button shows where potions are found; a tap on that closes it
				FieldLogin.Touch(wnd.m_NeedItems[0]);
				Assert.True(wnd.m_ExchangedMatrialInfo.gameObject.activeSelf);
				Assert.Equal("Red Potion", wnd.m_ExchangedMatrialName.Text);
				Assert.Single(wnd.m_NeedItemTargetList.GetComponentsInChildren<ExchangeNeedItemTargetContainer>(true));
				FieldLogin.Touch(wnd.m_ExchangedMatrialInfo.transform.Find("BtnBlock").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => !wnd.m_ExchangedMatrialInfo.gameObject.activeSelf);
				FieldLogin.Touch(trade.m_ExchangeCommandButton);
				FieldLogin.Touch(wnd.m_BuySlider.m_CancelButton);
				Assert.False(wnd.m_BuySlider.gameObject.activeSelf);
				FieldLogin.Touch(trade.m_ExchangeCommandButton);
				Assert.True(wnd.m_BuySlider.gameObject.activeSelf);
				PlayerLoop.RunFrame();
				FieldLogin.Touch(wnd.m_BuySlider.m_IncreaseButton);	// one, by the slider's step button
				PlayerLoop.RunFrame();
				FieldLogin.Touch(wnd.m_BuySlider.m_BuyButton);

				// the window's gold follows the exchange's reply, which may come a frame after the pushes
				FieldLogin.RunUntil(() => ItemWnd.GetItemTotalCount(SWORD) == 2 && wnd.m_SelfMoney.Text != "970G");
				Assert.Equal(1u, ItemWnd.GetItemTotalCount(POTION));
				Assert.Equal(920u, ItemWnd.GetItemTotalCount(GOLD));
				Assert.Equal("920G", wnd.m_SelfMoney.Text);

				FieldLogin.Touch(trade.m_ExchangeItemIcon);
				FieldLogin.Touch(wnd.m_NeedItems[0]);
				_OBJECTDATA_ elder = _OBJECTDATA_.GetData(1, 1);
				NPCCharacter before = GData.Self;
				FieldLogin.Touch(wnd.m_ExchangedMatrialInfo.transform.Find("BtnGo").GetComponent<UIButton>());
				FieldLogin.RunUntil(() => GData.Self != before && GData.Self.IsLoadEnd() && Field.m_TalkWndObject != null, 15000);
				Assert.Equal(elder.pos.x, GData.Self.GetPosition().x, 2);
				Assert.Equal(elder.pos.y, GData.Self.GetPosition().z, 2);
				PlayerLoop.RunFrame();
				Assert.Equal(_GAMEDATA_<uint, _EVENTDATA_>.GetData((uint)elder.nAction).pSpeech, Field.m_TalkWndObject.GetComponent<TalkWnd>().m_Msg.GetComponent<UIButton>().Text);
			}
			finally { FieldLogin.Stop(); }
		}
	}
}
