using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using GameServerStandIn;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Xunit;

namespace Tests
{
	public class GameServerTests
	{
		/// <summary>
		/// A client end point driven as NetworkTask drives it: Think each frame raises its events.
		/// </summary>
		class Client
		{
			readonly TcpEndPoint m_Net = new TcpEndPoint();
			readonly Queue<byte[]> m_Received = new Queue<byte[]>();
			ConnectedResult? m_Result;

			public Client(ushort port)
			{
				m_Net.Connected += (s, e) => m_Result = e.result;
				m_Net.BinaryReceived += (s, e) => m_Received.Enqueue(e.binary);
				m_Net.StartConnect(GameServer.HOST, port, 5000);
				Pump(() => m_Result != null);
				Assert.Equal(ConnectedResult.Success, m_Result);
			}

			public T Ask<T>(ProtocolBase request) where T : ProtocolBase, new()
			{
				Post(request);
				return Next<T>();
			}

			public void Post(ProtocolBase request) { Assert.Equal(NetworkError.Success, m_Net.SendProtocol(request)); }

			public T Next<T>() where T : ProtocolBase, new()
			{
				Pump(() => m_Received.Count > 0);
				byte[] body = m_Received.Dequeue();
				T reply = new T();
				Assert.Equal(reply.ID, ProtocolBase.UnpackProtocolID(body));
				reply.Unpack(body);
				return reply;
			}

			void Pump(Func<bool> done)
			{
				Stopwatch watch = Stopwatch.StartNew();
				while (!done() && watch.ElapsedMilliseconds < 5000)
				{
					m_Net.Think();
					Thread.Sleep(5);
				}
				Assert.True(done());
			}

			public void Close() { m_Net.CloseConnect(); }
		}

		/// <summary>
		/// Logs an account in, creates a character in slot 0 and enters the map with it.
		/// </summary>
		static Client EnterMap(GameServer server, string pName, out uint uCharID)
		{
			Client login = new Client(server.LoginPort);
			login.Ask<ResponseLogin>(new RequestLogin() { pAccount = pName, pPwd = string.Empty });
			uCharID = login.Ask<ResponseCreateChar>(new RequestCreateChar() { pName = pName }).charBaseInfo.id;
			ResponseEntryArea entry = login.Ask<ResponseEntryArea>(new RequestEntryArea());
			Client map = new Client(entry.wPort);
			Assert.True(map.Ask<ResponseMapLogin>(new RequestMapLogin() { login_id = uCharID }).is_succeeded);
			map.Next<ResponseCurrentGameStatus>();
			return map;
		}

		[Fact]
		public void FieldSeesItsZoneAndAMapChangeLeavesIt()
		{
			using (GameServer server = new GameServer())
			{
				server.Start(0, 0, 0);
				uint uA, uB;
				Client a = EnterMap(server, "Ann", out uA);
				Client b = EnterMap(server, "Bo", out uB);
				Assert.Equal(uA, b.Ask<PushCharacterPop>(new SendInitializedField()).avatar_info.id);
				Assert.Equal(uB, a.Next<PushCharacterPop>().avatar_info.id);
				Assert.Equal("Ann", a.Ask<ResponseChat>(new RequestChat() { message = "hi" }).from);
				Assert.Equal("hi", b.Next<ResponseChat>().message);

				// A friend invite goes to the named character; its yes makes both friends.
				b.Post(new CMD_RequestTargetActionByName() { cType = (byte)CMD_RequestTargetAction.ACTIONTYPE.FRIEND_INVITE, pTargetName = "Ann" });
				Assert.Equal("Bo", a.Next<PRT_RequestTargetAction>().pRequestName);
				Assert.Equal("Bo", a.Ask<PRT_FRIENDLISTDATA>(new CMD_ResponseTargetAction() { cResponse = 1 }).AllData[0].pName);
				Assert.Equal(1, b.Next<PRT_ResponseTargetAction>().cResponse);
				Assert.Equal(2, b.Next<PRT_FRIENDLISTDATA>().AllData[0].wRelationRank);

				PRT_ChangeMap change = a.Ask<PRT_ChangeMap>(new CMD_ChangeMapByClient() { uMapID = 5 });
				Assert.Equal(uA, b.Next<PushCharacterDepop>().id);
				a = new Client(change.wPort);
				Assert.True(a.Ask<ResponseRelogin>(new RequestRelogin() { login_id = change.uLoginID }).is_succeeded);
				Assert.Equal(5ul, a.Ask<ResponseCurrentGameStatus>(new RequestAreaList()).zone_id);
				// The grant served once: a second relogin is refused.
				Assert.False(new Client(change.wPort).Ask<ResponseRelogin>(new RequestRelogin() { login_id = uA }).is_succeeded);
			}
		}

		[Fact]
		public void CreatedCharacterIsListedAtNextLoginAndEntersTheField()
		{
			using (GameServer server = new GameServer())
			{
				server.Start(0, 0, 0);
				Client login = new Client(server.LoginPort);
				ResponseLogin list = login.Ask<ResponseLogin>(new RequestLogin() { pAccount = "nia", pPwd = "pw" });
				Assert.True(list.is_succeeded);
				Assert.All(list.charBaseInfo, c => Assert.Equal(0u, c.id));

				ResponseCreateChar created = login.Ask<ResponseCreateChar>(new RequestCreateChar() { cCharIndex = 1, pName = "Nia", cJob = 2, cMonth = 12, cDay = 25 });
				Assert.Equal(1, created.cCharIndex);
				Assert.Equal("Nia", created.charBaseInfo.name);
				login.Close();

				login = new Client(server.LoginPort);
				Assert.False(login.Ask<ResponseLogin>(new RequestLogin() { pAccount = "nia", pPwd = "bad" }).is_succeeded);
				list = login.Ask<ResponseLogin>(new RequestLogin() { pAccount = "nia", pPwd = "pw" });
				CharacterBaseInformation chara = list.charBaseInfo[1];
				Assert.Equal(created.charBaseInfo.id, chara.id);
				Assert.Equal("Nia", chara.name);
				Assert.Equal(0x0C19u, chara.ava_base[3]);
				Assert.Equal(GameServer.START_ZONE, list.uAreaID[1]);

				// A map login the login server did not grant is refused.
				Client map = new Client(server.MapPort);
				Assert.False(map.Ask<ResponseMapLogin>(new RequestMapLogin() { login_id = chara.id }).is_succeeded);

				ResponseEntryArea entry = login.Ask<ResponseEntryArea>(new RequestEntryArea() { cCharIndex = 1 });
				Assert.Equal(server.MapPort, entry.wPort);
				map = new Client(entry.wPort);
				Assert.True(map.Ask<ResponseMapLogin>(new RequestMapLogin() { login_id = chara.id }).is_succeeded);
				Assert.Equal("Nia", map.Next<ResponseCurrentGameStatus>().characterInfo.name);

				// A move is pushed back; where it ends and the quests taken are kept for the next entry.
				Assert.Equal(0L, map.Ask<PushQuest>(new CMD_RequestAddQuest() { uQuestID = 7 }).QuestData.lFinishTime);
				PushMove move = map.Ask<PushMove>(new RequestMove() { pos = new Vector2D(1.0f, 0.5f) });
				Assert.Equal(chara.id, move.id);
				Assert.Equal(1.0f, move.mobility.end.x);
				Thread.Sleep(400);
				map.Close();
				login.Ask<ResponseEntryArea>(new RequestEntryArea() { cCharIndex = 1 });
				map = new Client(server.MapPort);
				map.Ask<ResponseMapLogin>(new RequestMapLogin() { login_id = chara.id });
				ResponseCurrentGameStatus status = map.Next<ResponseCurrentGameStatus>();
				Assert.Equal(1.0f, status.position.x);
				Assert.Equal(0.5f, status.position.y);
				Assert.Equal(7u, status.QuestData[0].uQuestID);
			}
		}
	}
}
