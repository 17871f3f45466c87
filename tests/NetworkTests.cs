/*
 * Tests for the network layer: a nested login response is packed to bytes and unpacked back to
 * equal values, and a TcpEndPoint talks to a loopback TcpListener that reads and writes frames
 * with TcpEndPoint.ReadFrame and WriteFrame. The endpoint raises Connected and BinaryReceived only
 * while the test calls Think, so ThinkUntil pumps it until a flag set by a handler appears. A
 * refused connection raises Connected with Failure and leaves the endpoint unable to send.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Xunit;

namespace Tests
{
	public class NetworkTests
	{
		/// <summary>
		/// Values sit at edges the format must carry: a uint above int.MaxValue, a negative long,
		/// and a name with a NUL inside that the test expects back whole. The second character is
		/// left default, with no flag bits.
		/// </summary>
		static ResponseLogin MakeLogin()
		{
			CharacterBaseInformation chara = new CharacterBaseInformation();
			// The flag bits choose which field groups get packed; fields outside them come back
			// unset, as the second character shows.
			chara.adjust_flag = CharacterBaseInformation._ID | CharacterBaseInformation.NAME | CharacterBaseInformation.AVATAR | CharacterBaseInformation.LVHPMP;
			chara.id = 77;
			chara.name = "Nia\0x";
			chara.job = 3;
			chara.outlook[8] = 900;
			chara.level = 42;
			chara.buffdata = new SEND_BUFF_DATA[] { new SEND_BUFF_DATA() { magic = 5, msec = -1234567890123L } };
			ResponseLogin login = new ResponseLogin();
			login.is_succeeded = true;
			login.charBaseInfo = new CharacterBaseInformation[] { chara, new CharacterBaseInformation() };
			login.uAreaID = new uint[] { 1102, 4000000000u };
			login.lLogoutTime = new long[] { 635000000000000000L, 0 };
			login.pInviteCode = "AB12";
			return login;
		}

		[Fact]
		public void NestedProtocolPacksAndUnpacksBackEqual()
		{
			ResponseLogin sent = MakeLogin();
			sent.Pack();
			Assert.Equal(ProtocolID.ResponseLogin, ProtocolBase.UnpackProtocolID(sent.Data));
			Assert.Equal(-1177828227, (int)ProtocolBase.UnpackProtocolID(sent.Data));

			ResponseLogin got = new ResponseLogin();
			got.Unpack(sent.Data);
			// UnpackedIndex equal to the data length shows that Unpack read every packed byte and
			// no more.
			Assert.Equal(sent.Data.Length, got.UnpackedIndex);
			Assert.True(got.is_succeeded);
			Assert.Equal(new uint[] { 1102, 4000000000u }, got.uAreaID);
			Assert.Equal(sent.lLogoutTime, got.lLogoutTime);
			Assert.Equal("AB12", got.pInviteCode);
			Assert.Equal(2, got.charBaseInfo.Length);
			CharacterBaseInformation chara = got.charBaseInfo[0];
			Assert.Equal(77u, chara.id);
			Assert.Equal("Nia\0x", chara.name);
			Assert.Equal(42, chara.level);
			Assert.Equal(900u, chara.outlook[8]);
			Assert.Equal(-1234567890123L, chara.buffdata[0].msec);
			// The second character was packed with no flag bits, so only its buff list came back.
			Assert.Null(got.charBaseInfo[1].name);
			Assert.Empty(got.charBaseInfo[1].buffdata);

			// DB_BINDATA writes fixed section tags and reads them back through ProtocolID; a
			// section not sent stays unset.
			DB_BINDATA bin = new DB_BINDATA();
			bin.JobData = new DB_JOB_DATA[] { new DB_JOB_DATA() { level = 12, exp = 5000 } };
			bin.Pack();
			DB_BINDATA binGot = new DB_BINDATA();
			binGot.Unpack(bin.Data);
			Assert.Equal(5000, binGot.JobData[0].exp);
			Assert.Null(binGot.MagicData);
		}

		/// <summary>
		/// Gives up after 5000 ms without failing; the caller's next assertion reports the timeout.
		/// The 5 ms sleep keeps the loop from spinning a core.
		/// </summary>
		static void ThinkUntil(TcpEndPoint net, Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.ElapsedMilliseconds < 5000)
			{
				net.Think();
				Thread.Sleep(5);
			}
		}

		[Fact]
		public void EndPointSendsAndRaisesTheReplyFromThink()
		{
			// Port 0 makes the OS pick a free port, which is read back from LocalEndpoint.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Task<string> server = Task.Run(() =>
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					byte[] request = TcpEndPoint.ReadFrame(stream);
					RequestLogin login = new RequestLogin();
					login.Unpack(request);
					ResponseLogin reply = MakeLogin();
					// Echoing account and login_id, "gm/9" for this request, proves the server
					// decoded the client's fields.
					reply.pInviteCode = login.pAccount + "/" + login.login_id;
					reply.Pack();
					TcpEndPoint.WriteFrame(stream, reply.Data);
					return login.pPwd;
				}
			});

			TcpEndPoint net = new TcpEndPoint();
			ConnectedResult? result = null;
			byte[] received = null;
			int receivedThread = -1;
			net.Connected += (s, e) => result = e.result;
			net.BinaryReceived += (s, e) => { received = e.binary; receivedThread = Environment.CurrentManagedThreadId; };
			net.StartConnect("127.0.0.1", (ushort)port, 2000);
			ThinkUntil(net, () => result != null);
			Assert.Equal(ConnectedResult.Success, result);

			Assert.Equal(NetworkError.Success, net.SendProtocol(new RequestLogin() { login_id = 9, pAccount = "gm", pPwd = "pw" }));
			ThinkUntil(net, () => received != null);
			// Result blocks until the server task has finished and returns the password it read.
			Assert.Equal("pw", server.Result);
			// The reply handler ran on the test thread, so it was raised from Think rather than
			// from a socket thread.
			Assert.Equal(Environment.CurrentManagedThreadId, receivedThread);
			Assert.Equal(ProtocolID.ResponseLogin, ProtocolBase.UnpackProtocolID(received));
			ResponseLogin got = new ResponseLogin();
			got.Unpack(received);
			Assert.Equal("gm/9", got.pInviteCode);
			net.CloseConnect();
			listener.Stop();
		}

		[Fact]
		public void RefusedConnectRaisesConnectedWithFailure()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			// Stopping the listener leaves the port closed, so the connect below is refused.
			listener.Stop();

			TcpEndPoint net = new TcpEndPoint();
			ConnectedResult? result = null;
			net.Connected += (s, e) => result = e.result;
			net.StartConnect("127.0.0.1", (ushort)port, 2000);
			ThinkUntil(net, () => result != null);
			Assert.Equal(ConnectedResult.Failure, result);
			// After the failed connect, sending reports InvalidStatus instead of throwing.
			Assert.Equal(NetworkError.InvalidStatus, net.SendProtocol(new RequestLogin()));
		}
	}
}
