using Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Solleren.NetworkTasks;
using UnityEngine;
using Xunit;

namespace Tests
{
	[Collection("Engine")]
	public class PetsTests
	{
		public PetsTests() { PlayerLoop.Reset(); }

		/// <summary>
		/// A pet item in the bag is used as the item window uses it: the pet of its data is summoned
		/// and the pet window shows it; holding it calls it back.
		/// </summary>
		[Fact]
		public void PetItemSummonsThePetIntoPetWnd()
		{
			try
			{
				MainStatus status = FieldLogin.StartInField("Pia");
				GameServerStandIn.Session session = FieldLogin.Server.m_MapSessions[0];
				DB_ITEM_DATA item = GameServerStandIn.Session.NewItem(session.m_Character.uID, DB_ITEM_DATA.STORAGETYPE.ITEM_CHARPACKAGE, 40, 50001001, 1);
				lock (FieldLogin.Server.m_Lock)
				{
					session.m_Character.Pack().Add(item.nSlot, item);
					session.Send(new M2Cc_PushItems() { PushItems = new[] { new PushItem() { cUpdateType = (byte)PushItem.UPDATETYPE.ALL_UPDATE, ItemData = item } } });
				}
				NetworkTask.PostPacket(new RequestItemCommand() { cCommand = (byte)RequestItemCommand.COMMAND.COMMAND_USE, nSlot = item.nSlot, nParam1 = GData.ITEM_WEAR_INDEX_ERROR, nParam2 = GData.ITEM_WEAR_INDEX_ERROR });
				FieldLogin.RunUntil(() => GData.PetParams != null);
				Assert.Equal("Little Wolf", status.m_PetWnd.m_PetName.Text);
				Assert.Equal("100", status.m_PetWnd.m_HP.Text);
				Assert.True(session.m_Character.Pack().ContainsKey(item.nSlot));

				NetworkTask.PostPacket(new RequestHoldPet() { id = GData.PetParams.id });
				FieldLogin.RunUntil(() => GData.PetParams == null);
			}
			finally
			{
				FieldLogin.Stop();
			}
		}
	}
}
