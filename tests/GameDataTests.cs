using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using Oblefen.GameData;
using Solleren.Data;
using Xunit;

namespace Tests
{
	// The tables are static, as the game keeps them: shares the collection of the other tests that
	// run game code.
	[Collection("Engine")]
	public class GameDataTests
	{
		// The client's load (role 1) of the shipped setting/*.xml, as AwakeAfterMounted starts it and
		// LoadXml waits for it; once per process, as in the game.
		static void LoadShippedTables()
		{
			if (GameData.Instance.m_bLoadXmlEnd)
				return;
			GameData.Instance.LoadDataFromXML(1);
			for (int i = 0; i < 500 && !GameData.Instance.m_bLoadXmlEnd; i++)
				Thread.Sleep(10);
			Assert.True(GameData.Instance.m_bLoadXmlEnd);
			_QUESTDATA_.InitTakeNarrate();
		}

		[Fact]
		public void ShippedTablesLoadAndJoinById()
		{
			LoadShippedTables();

			Assert.Equal("1", _GAMEDATA_<uint, _STRINGDATA_>.GetData(3300).pString);
			Assert.Equal("127.0.0.1", _GAMEDATA_<uint, _STRINGDATA_>.GetData(1065).pString);
			Assert.Null(_GAMEDATA_<uint, _STRINGDATA_>.GetData(2));

			// quest 101 was filed under the NPC of its stage, and its hint names the quest before
			// it with that quest's stage and NPC (object keyed by area and tag)
			_QUESTDATA_ quest = _GAMEDATA_<uint, _QUESTDATA_>.GetData(101);
			Assert.Contains(101u, _GAMEDATA_<uint, _STAGEDATA_>.GetData(1).m_Tag2QuestCatch[1]);
			Assert.Contains("Finish [Slime Hunt] first (Starting Village, Elder)", quest.pTakeTipNarrate);
			Assert.Contains("Swordsman", quest.pTakeTipNarrate);

			// the generators of areas 1 and 5 put their locations on the first monster of group 1
			Assert.Equal(8, _OBJECTDATA_.RangeData(1).Count);
			Assert.Equal(2, _MONSTERDATA_.GetDataByGroup(1).m_Location.Count);

			Assert.Equal(2, _EXPDATA_.g_PlayerExp.FindLevel(150));
			Assert.Contains(2u, _GAMEDATA_<uint, _JOBDATA_>.GetData(1).uPassiveMagic);
		}

		[Fact]
		public void XmlReaderAppliesDefineAliasAndFlags()
		{
			string xml =
				"<ROOT>" +
				"<DEFINE FIRE=\"3\"/>" +
				"<ALIAS name=\"nm\"/>" +
				"<FLAGS __name__=\"CAN_SELL\" bit=\"4\"/>" +
				"<FLAGS __name__=\"CAN_DROP\" bit=\"1\"/>" +
				"<ITEM id=\"7\" nm=\"Axe\" element=\"FIRE\" CAN_SELL=\"1\" CAN_DROP=\"1\"/>" +
				"<ITEM CAN_SELL=\"1\"/>" +
				"</ROOT>";
			List<Hashtable> rows = GameData.Instance.LoadData(new XmlTextReader(new StringReader(xml)));

			Hashtable row = Assert.Single(rows);
			Assert.Equal("Axe", row["name"]);
			Assert.Equal("3", row["element"]);
			Assert.Equal(5u, row["FLAGS"]);
			Assert.False(row.ContainsKey("CAN_SELL"));
		}

		[Fact]
		public void StringTableTakesVersionOneOnly()
		{
			Database database = new Database();
			StringTblLoader loader = new StringTblLoader();

			// ItemInfo is version 2: nothing read
			Assert.Equal(0, loader.LoadData(database, "ItemInfo"));
			Assert.Empty(database);

			Assert.True(loader.LoadData(database, "StringInfo") > 0);
			Assert.Equal("Cancel", ((StringItemInfo)database.FindById("ST2")).val);
			Assert.Equal("Restores some HP.", ((StringItemInfo)database.FindById("ST104")).val);
		}
	}
}
