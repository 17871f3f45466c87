// Stand-in for the game's servers: the sign-in server (oauth login, active check, mall), the login
// server (accounts, character list, create/delete, area entry) and the map server (map login,
// game status, others in the zone, move, chat, emotes, map and channel change, portals, target
// actions, friends, quests, the zone's monsters and fighting them: Session.Combat.cs),
// each on its own port of 127.0.0.1 only. It speaks the game's own protocol classes over
// TcpEndPoint's framing and keeps a small in-memory state.
// The patch server beside them: PatchServer.cs.
// Start: dotnet run --project stubs/GameServer [sign-in port] [login port] [map port]
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Solleren.Network.Protocols.GameClient.GameServer;

namespace GameServerStandIn
{
	/// <summary>
	/// One account: the name and password of the login server, its sign-in token and three
	/// character slots.
	/// </summary>
	public partial class Account
	{
		public uint uID;
		public string pName;
		public string pPwd;
		public string pToken;
		public bool bInvited;
		public Character[] aSlot = new Character[GameServer.SLOT_COUNT];
	}

	/// <summary>
	/// One character and where it stands. A move is kept as its start, end and times, so the
	/// position at any moment is known.
	/// </summary>
	public partial class Character
	{
		public uint uID;
		public string pName;
		public byte cJob;
		public byte cGender;
		public uint[] aAvaBase = new uint[4];
		public uint[] aOutlook = new uint[9];
		public byte cLevel = 1;
		public byte cGuardian;
		public byte cAlign;
		public uint uZone = GameServer.START_ZONE;
		public float fFromX, fFromY, fToX, fToY;
		public DateTime tMoveStart;
		public uint uMoveMs;
		public long lLogoutTime = DateTime.Now.Ticks;
		/// <summary>Quests taken, by quest id.</summary>
		public Dictionary<uint, DB_QUEST_DATA> m_Quests = new Dictionary<uint, DB_QUEST_DATA>();
		/// <summary>Friend list: name to FriendGroupWnd.FRIENDRANK.</summary>
		public Dictionary<string, ushort> m_Friends = new Dictionary<string, ushort>();

		public void GetPosition(DateTime now, out float x, out float y)
		{
			float t = uMoveMs == 0 ? 1.0f : Math.Min(1.0f, (float)(now - tMoveStart).TotalMilliseconds / uMoveMs);
			x = fFromX + (fToX - fFromX) * t;
			y = fFromY + (fToY - fFromY) * t;
		}
	}

	public partial class GameServer : IDisposable
	{
		/// <summary>PatchManager.OauthRemotePort for SERVERTYPE.NONE.</summary>
		public const ushort SIGNIN_PORT = 62002;
		/// <summary>Login port in the string table (entries 1073 + server).</summary>
		public const ushort LOGIN_PORT = 42100;
		/// <summary>Map port handed out in ResponseEntryArea.</summary>
		public const ushort MAP_PORT = 42200;
		public const string HOST = "127.0.0.1";
		public const int SLOT_COUNT = 3;
		/// <summary>Stage 1 of stage.xml, the starting village.</summary>
		public const uint START_ZONE = 1;
		/// <summary>Walking speed in field units per second.</summary>
		public const float MOVE_SPEED = 4.0f;
		/// <summary>Name length limit of the client's create window (16 half-width).</summary>
		public const int NAME_LIMIT = 16;

		public enum Role { SignIn, Login, Map }

		public readonly object m_Lock = new object();
		public readonly Dictionary<string, Account> m_Accounts = new Dictionary<string, Account>();
		public readonly Dictionary<uint, Character> m_Characters = new Dictionary<uint, Character>();
		/// <summary>Characters granted entry by the login server, waiting for their map login.</summary>
		public readonly HashSet<uint> m_Entries = new HashSet<uint>();
		public readonly List<Session> m_MapSessions = new List<Session>();
		public readonly List<Session> m_Sessions = new List<Session>();
		private uint m_uNextAccount = 1;
		private uint m_uNextCharacter = 1;

		private readonly List<TcpListener> m_Listeners = new List<TcpListener>();
		private readonly CancellationTokenSource m_Stop = new CancellationTokenSource();

		public ushort SignInPort { get; private set; }
		public ushort LoginPort { get; private set; }
		public ushort MapPort { get; private set; }

		/// <summary>
		/// Opens the three listeners on 127.0.0.1; a port of 0 takes a free one.
		/// </summary>
		public void Start(ushort signInPort, ushort loginPort, ushort mapPort)
		{
			SignInPort = Listen(signInPort, Role.SignIn);
			LoginPort = Listen(loginPort, Role.Login);
			MapPort = Listen(mapPort, Role.Map);
		}

		private ushort Listen(ushort port, Role role)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			m_Listeners.Add(listener);
			Task.Run(async () =>
			{
				try
				{
					while (true)
					{
						TcpClient client = await listener.AcceptTcpClientAsync(m_Stop.Token);
						Session session = new Session(this, role, client);
						lock (m_Lock) m_Sessions.Add(session);
						// A thread per connection: the session blocks on its reads.
						new Thread(session.Run) { IsBackground = true }.Start();
					}
				}
				catch (Exception) { }
			});
			return (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
		}

		public void Dispose()
		{
			m_Stop.Cancel();
			foreach (TcpListener listener in m_Listeners) listener.Stop();
			lock (m_Lock)
			{
				foreach (Session session in m_Sessions.ToArray()) session.Close();
			}
		}

		/// <summary>
		/// The account of that name; a name not seen before is registered with that password.
		/// </summary>
		public Account FindOrRegister(string pName, string pPwd)
		{
			Account account;
			if (!m_Accounts.TryGetValue(pName, out account))
			{
				account = new Account() { uID = m_uNextAccount++, pName = pName, pPwd = pPwd };
				m_Accounts.Add(pName, account);
			}
			return account;
		}

		public Account FindByToken(string pToken)
		{
			if (string.IsNullOrEmpty(pToken)) return null;
			foreach (Account account in m_Accounts.Values)
				if (account.pToken == pToken) return account;
			return null;
		}

		public Account FindByCharacter(uint uCharID)
		{
			foreach (Account account in m_Accounts.Values)
				foreach (Character chara in account.aSlot)
					if (chara != null && chara.uID == uCharID) return account;
			return null;
		}

		public Character NewCharacter()
		{
			Character chara = new Character() { uID = m_uNextCharacter++ };
			m_Characters.Add(chara.uID, chara);
			return chara;
		}

		public static void Main(string[] args)
		{
			// The answers of the field (quests, shops, items) read the game's own tables.
			Oblefen.GameData.GameData.Instance.LoadDataFromXML(1);
			while (!Oblefen.GameData.GameData.Instance.m_bLoadXmlEnd) Thread.Sleep(10);
			using (GameServer server = new GameServer())
			using (PatchServer patch = new PatchServer())
			{
				server.Start(args.Length > 0 ? ushort.Parse(args[0]) : SIGNIN_PORT,
					args.Length > 1 ? ushort.Parse(args[1]) : LOGIN_PORT,
					args.Length > 2 ? ushort.Parse(args[2]) : MAP_PORT);
				patch.Start(PatchServer.PATCH_PORT);
				Console.WriteLine("GameServer on " + HOST + ": sign-in " + server.SignInPort + ", login " + server.LoginPort + ", map " + server.MapPort + ", patch http " + PatchServer.PATCH_PORT + " (Ctrl+C stops)");
				ManualResetEvent stop = new ManualResetEvent(false);
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
				stop.WaitOne();
			}
		}
	}
}
