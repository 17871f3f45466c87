// Stand-in for the game's servers: one client connection. It reads the client's requests with the
// game's own protocol classes and answers each with the reply the client waits for, computed from
// the server's state.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;

namespace GameServerStandIn
{
	public partial class Session
	{
		private static readonly DateTime s_Started = DateTime.Now;

		private readonly GameServer m_Server;
		private readonly GameServer.Role m_Role;
		private readonly TcpClient m_Client;
		private readonly NetworkStream m_Stream;
		private Account m_Account;
		/// <summary>The character this map connection plays, after its map login.</summary>
		public Character m_Character;
		/// <summary>A target action asked of this character and not yet answered: who asked, what, and its lapse.</summary>
		private Session m_Asker;
		private byte m_cAskType;
		private System.Threading.Timer m_AskLapse;
		/// <summary>The asks that lapsed since this character's last answer: who asked, what; the dialog of any may still be up.</summary>
		private readonly List<KeyValuePair<Session, byte>> m_Lapsed = new List<KeyValuePair<Session, byte>>();
		/// <summary>How long an ask waits for its answer before it lapses and its asker is told no.</summary>
		public const int ASK_LAPSE_MS = 5000;

		public Session(GameServer server, GameServer.Role role, TcpClient client)
		{
			m_Server = server;
			m_Role = role;
			m_Client = client;
			m_Stream = client.GetStream();
		}

		public void Run()
		{
			try
			{
				byte[] body;
				while ((body = TcpEndPoint.ReadFrame(m_Stream)) != null)
				{
					lock (m_Server.m_Lock)
					{
						if (!Handle(ProtocolBase.UnpackProtocolID(body), body)) return;
					}
				}
			}
			catch (Exception) { }
			finally
			{
				Close();
			}
		}

		public void Close()
		{
			lock (m_Server.m_Lock)
			{
				m_Server.m_Sessions.Remove(this);
				if (m_Trade != null) ConfirmTrade(true);
				if (m_Party != null) LeaveParty();
				if (m_Server.m_MapSessions.Remove(this))
				{
					m_Character.GetPosition(DateTime.Now, out m_Character.fToX, out m_Character.fToY);
					m_Character.uMoveMs = 0;
					m_Character.lLogoutTime = DateTime.Now.Ticks;
					foreach (Session other in ZoneSessions())
						other.Send(new PushCharacterDepop() { id = m_Character.uID, fadeout = true });
					// those in the map who list it as a friend see it offline
					foreach (Session other in m_Server.m_MapSessions)
						if (other.m_Character.m_Friends.ContainsKey(m_Character.pName)) other.Send(other.FriendList(new string[] { m_Character.pName }));
					// and its guild's members see its logout time
					Guild guild = m_Server.GuildOf(m_Character);
					if (guild != null) SendGuildChanged(guild);
					if (m_Character.m_Pet != null) HoldPet();
				}
			}
			m_Client.Close();
		}

		public void Send(ProtocolBase reply)
		{
			reply.Pack();
			try
			{
				lock (this) TcpEndPoint.WriteFrame(m_Stream, reply.Data);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Answers one request; false closes the connection.
		/// </summary>
		private bool Handle(ProtocolID id, byte[] body)
		{
			switch (m_Role)
			{
				case GameServer.Role.SignIn: return HandleSignIn(id, body);
				case GameServer.Role.Login: return HandleLogin(id, body);
				default: return HandleMap(id, body);
			}
		}

		private static T Read<T>(byte[] body) where T : ProtocolBase, new()
		{
			T request = new T();
			request.Unpack(body);
			return request;
		}

		#region sign-in
		private bool HandleSignIn(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.C2A_RequestOauthActive:
					{
						// A device token not seen before signs up a new account.
						C2A_RequestOauthActive req = Read<C2A_RequestOauthActive>(body);
						Account account = m_Server.FindByToken(req.LoginActiveToken);
						if (account == null)
							account = m_Server.FindOrRegister("guest" + (m_Server.m_Accounts.Count + 1), string.Empty);
						account.pToken = Guid.NewGuid().ToString("N");
						Send(new A2C_ResponseOauthLogin() { LoginToken = account.pToken, cRequestLoginType = req.RequestLoginType, Success = true });
					}
					break;
				case ProtocolID.C2Ac_RequestOauthCheckActive:
					{
						C2Ac_RequestOauthCheckActive req = Read<C2Ac_RequestOauthCheckActive>(body);
						Account account = m_Server.FindByToken(req.LoginActiveToken);
						Send(new A2Cr_RequestOauthCheckActive()
						{
							RequestActiveType = req.RequestActiveType,
							RequestLoginType = req.RequestLoginType,
							RequestAccountID = account == null ? string.Empty : account.pName,
							RequestSetid = account == null ? 0u : account.uID,
							requestExist = account != null
						});
					}
					break;
				// The title's point store (Session.PointStore.cs); a confirm follows only a paid
				// purchase, which billing never makes, so it is answered as failed.
				case ProtocolID.C2A_RequestMallStoreStatus:
				case ProtocolID.C2A_RequestBuyVirtualPoint:
					HandlePointStore(id, body);
					break;
				case ProtocolID.C2A_RequestVirtualConfirm:
					Send(new A2C_ResponseMallStoreFailed() { cActiveType = (byte)C2A_RequestMallStoreStatus.ASKCMD.REQUEST_CONFIRM });
					break;
				default:
					Unanswered(id);
					break;
			}
			return true;
		}
		#endregion

		#region login
		private bool HandleLogin(ProtocolID id, byte[] body)
		{
			switch (id)
			{
				case ProtocolID.RequestLogin:
					{
						// A name not seen before is registered with the password it came with.
						RequestLogin req = Read<RequestLogin>(body);
						m_Account = null;
						if (!string.IsNullOrEmpty(req.pAccount))
						{
							Account account = m_Server.FindOrRegister(req.pAccount, req.pPwd ?? string.Empty);
							if (account.pPwd == (req.pPwd ?? string.Empty)) m_Account = account;
						}
						Send(FillLogin(new ResponseLogin()));
					}
					break;
				case ProtocolID.C2M_RequestOauthLogin:
					{
						C2M_RequestOauthLogin req = Read<C2M_RequestOauthLogin>(body);
						m_Account = m_Server.FindByToken(req.pLoginToken);
						E2C_ResponseOauthLogin reply = new E2C_ResponseOauthLogin();
						if (m_Account != null)
							reply.pNewLoginToken = m_Account.pToken = Guid.NewGuid().ToString("N");
						Send(FillLogin(reply));
					}
					break;
				case ProtocolID.C2E_ChangeCharacter:
					m_Account = m_Server.FindByCharacter(Read<C2E_ChangeCharacter>(body).uLoginID);
					Send(FillLogin(new ResponseLogin()));
					break;
				case ProtocolID.C2E_CreateNameCheck:
					Send(new E2C_CreateNameCheck() { cResult = (byte)CheckName(Read<C2E_CreateNameCheck>(body).pCheckName) });
					break;
				case ProtocolID.RequestCreateChar:
					{
						// A refused name is answered as the name check answers it (why), then the slot stays empty.
						RequestCreateChar req = Read<RequestCreateChar>(body);
						ResponseCreateChar reply = new ResponseCreateChar() { cCharIndex = req.cCharIndex, charBaseInfo = new CharacterBaseInformation() };
						E2C_CreateNameCheck.NAMERESULT nameResult = CheckName(req.pName);
						if (nameResult != E2C_CreateNameCheck.NAMERESULT.Yes)
							Send(new E2C_CreateNameCheck() { cResult = (byte)nameResult });
						else if (m_Account != null && req.cCharIndex < GameServer.SLOT_COUNT && m_Account.aSlot[req.cCharIndex] == null)
						{
							Character chara = m_Server.NewCharacter();
							chara.pName = req.pName;
							// no job the table holds (the page passes over its job step, no radio is on): the
							// page's first job, which its first radio sends (TitleWnd.CreateChar: index + 2)
							chara.cJob = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._JOBDATA_>.GetData(req.cJob) != null ? req.cJob : (byte)2;
							chara.nHP = chara.MaxHP();
							chara.nMP = chara.MaxMP();
							chara.cGender = (byte)(req.bSex ? 1 : 0);
							chara.aAvaBase = new uint[] { req.cPic, req.cHairStyle, req.uHairColor, (uint)(req.cMonth << 8 | req.cDay) };
							// the guardian chosen (1-4) is the index the client reads from the high half
							// (PlayerParams.GetGuardianIndex: the level of the guardians' magic group 2901)
							chara.cGuardian = (byte)(req.cGuardian << 4);
							chara.cAlign = req.cAlign;
							// it starts at its map's spot, where the map revives (the stage's reborn tag)
							Oblefen.GameData._OBJECTDATA_ spot = Oblefen.GameData._OBJECTDATA_.GetData(chara.uZone, Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STAGEDATA_>.GetData(chara.uZone).cRebornTag);
							chara.fFromX = chara.fToX = spot.pos.x;
							chara.fFromY = chara.fToY = spot.pos.y;
							m_Account.aSlot[req.cCharIndex] = chara;
							reply.charBaseInfo = BaseInfo(chara);
						}
						Send(reply);
					}
					break;
				case ProtocolID.RequestDeleteChar:
					{
						// A deleted slot comes back as an empty slot of the list.
						byte cIndex = Read<RequestDeleteChar>(body).cCharIndex;
						if (m_Account == null || cIndex >= GameServer.SLOT_COUNT || m_Account.aSlot[cIndex] == null)
						{
							Send(new ResponseDeleteCharFailed() { cAct = 1 });
							break;
						}
						m_Server.m_Characters.Remove(m_Account.aSlot[cIndex].uID);
						m_Account.aSlot[cIndex] = null;
						Send(new ResponseCreateChar() { cCharIndex = cIndex, charBaseInfo = new CharacterBaseInformation() });
					}
					break;
				case ProtocolID.RequestAreaList:
					Send(new ResponseAreaList() { area_info_list = new AreaInformation[] { new AreaInformation() { area_id = GameServer.START_ZONE } } });
					break;
				case ProtocolID.RequestEntryArea:
					{
						// The entry is granted to the character of that slot; its map login follows.
						byte cIndex = Read<RequestEntryArea>(body).cCharIndex;
						ResponseEntryArea reply = new ResponseEntryArea() { pIP = string.Empty };
						if (m_Account != null && cIndex < GameServer.SLOT_COUNT && m_Account.aSlot[cIndex] != null)
						{
							m_Server.m_Entries.Add(m_Account.aSlot[cIndex].uID);
							reply.is_succeeded = true;
							reply.pIP = GameServer.HOST;
							reply.wPort = m_Server.MapPort;
						}
						Send(reply);
					}
					break;
				case ProtocolID.C2E_InputInviteCode:
					{
						string pCode = Read<C2E_InputInviteCode>(body).pInvitedCode;
						// InviteCodeWnd.RETURN: 0 wrong code, 1 invited; the skip code (InviteCodeTitle's
						// "000000") registers the account as one that goes without an inviter.
						byte cReturn = (byte)InviteCodeWnd.RETURN.WRONG_CODE;
						if (m_Account != null && pCode == SKIP_INVITE_CODE)
						{
							m_Account.bInvited = true;
							cReturn = (byte)InviteCodeWnd.RETURN.INVITED;
						}
						foreach (Account inviter in m_Server.m_Accounts.Values)
						{
							if (m_Account != null && inviter != m_Account && InviteCode(inviter) == pCode)
							{
								m_Account.bInvited = true;
								m_Account.m_Inviter = inviter;
								cReturn = (byte)InviteCodeWnd.RETURN.INVITED;
							}
						}
						Send(new E2C_InputInviteCode() { cReturn = cReturn });
					}
					break;
				case ProtocolID.CMD_Disconnect:
					return false;
				default:
					Unanswered(id);
					break;
			}
			return true;
		}

		/// <summary>
		/// Fills a login reply from the session's account: failed when there is none.
		/// </summary>
		private ResponseLogin FillLogin(ResponseLogin reply)
		{
			reply.is_succeeded = m_Account != null;
			reply.charBaseInfo = new CharacterBaseInformation[GameServer.SLOT_COUNT];
			reply.uAreaID = new uint[GameServer.SLOT_COUNT];
			reply.lLogoutTime = new long[GameServer.SLOT_COUNT];
			reply.pInviteCode = string.Empty;
			reply.bInvited = true;
			for (int i = 0; i < GameServer.SLOT_COUNT; i++)
			{
				Character chara = m_Account == null ? null : m_Account.aSlot[i];
				reply.charBaseInfo[i] = chara == null ? new CharacterBaseInformation() : BaseInfo(chara);
				reply.uAreaID[i] = chara == null ? 0 : chara.uZone;
				reply.lLogoutTime[i] = chara == null ? 0 : chara.lLogoutTime;
			}
			if (m_Account != null)
			{
				reply.bInvited = m_Account.bInvited;
				reply.pInviteCode = InviteCode(m_Account);
			}
			return reply;
		}

		private const string SKIP_INVITE_CODE = "000000";

		private static string InviteCode(Account account)
		{
			return "INV" + account.uID.ToString("D5");
		}

		/// <summary>
		/// Empty or blank names are invalid, names over the client's limit too long, names that
		/// another character holds blocked.
		/// </summary>
		private E2C_CreateNameCheck.NAMERESULT CheckName(string pName)
		{
			if (string.IsNullOrWhiteSpace(pName)) return E2C_CreateNameCheck.NAMERESULT.INVALID;
			if (pName.Length > GameServer.NAME_LIMIT) return E2C_CreateNameCheck.NAMERESULT.TOO_LONG;
			foreach (Character chara in m_Server.m_Characters.Values)
				if (string.Equals(chara.pName, pName, StringComparison.OrdinalIgnoreCase)) return E2C_CreateNameCheck.NAMERESULT.Blocked;
			return E2C_CreateNameCheck.NAMERESULT.Yes;
		}

		private static CharacterBaseInformation BaseInfo(Character chara)
		{
			return new CharacterBaseInformation()
			{
				adjust_flag = CharacterBaseInformation._ID | CharacterBaseInformation.NAME | CharacterBaseInformation.AVATAR | CharacterBaseInformation.LVHPMP,
				id = chara.uID,
				name = chara.pName,
				ava_base = chara.aAvaBase,
				job = chara.cJob,
				gender = chara.cGender,
				outlook = chara.aOutlook,
				level = chara.cLevel,
				buffdata = chara.Buffs()
			};
		}
		#endregion

		#region map
		private bool HandleMap(ProtocolID id, byte[] body)
		{
			if (id != ProtocolID.RequestMapLogin && id != ProtocolID.RequestRelogin && m_Character == null)
			{
				Unanswered(id);
				return id != ProtocolID.CMD_Disconnect;
			}
			switch (id)
			{
				case ProtocolID.RequestMapLogin:
					{
						bool bOk = Enter(Read<RequestMapLogin>(body).login_id);
						Send(new ResponseMapLogin() { is_succeeded = bOk });
						if (!bOk) break;
						Send(GameStatus(m_Character));
					}
					break;
				case ProtocolID.RequestRelogin:
					{
						// The reconnect after a map change: the field then asks for the area.
						Send(new ResponseRelogin() { is_succeeded = Enter(Read<RequestRelogin>(body).login_id) });
					}
					break;
				case ProtocolID.RequestAreaList:
					Send(GameStatus(m_Character));
					break;
				case ProtocolID.CMD_ChangeMapByClient:
					{
						// The character leaves its zone for the new map, or for another channel of
						// its map; the client reconnects with its login id.
						ChangeMap(Read<CMD_ChangeMapByClient>(body));
					}
					break;
				case ProtocolID.RequestEmot:
					{
						RequestEmot req = Read<RequestEmot>(body);
						PushEmot emot = new PushEmot() { id = m_Character.uID, emotID = req.cEmotID, nParam = req.nParam };
						Send(emot);
						foreach (Session other in ZoneSessions()) other.Send(emot);
					}
					break;
				case ProtocolID.SendInitializedField:
					// The field is up (its task clears the friend list it holds): it sees the others of
					// its zone, they see it, its friends and its guild.
					if (m_Character.m_Friends.Count > 0) Send(FriendList(m_Character.m_Friends.Keys));
					if (m_Server.GuildOf(m_Character) != null) Send(GuildInfo(m_Server.GuildOf(m_Character)));
					foreach (Session other in ZoneSessions())
					{
						Send(Pop(other.m_Character));
						other.Send(Pop(m_Character));
					}
					SendTalkables();
					SendMonsters();
					SendPortals();
					RejoinParty();
					SendPets();
					StartTutorial();
					break;
				case ProtocolID.RequestMove:
					{
						Vector2D pos = Read<RequestMove>(body).pos;
						DateTime now = DateTime.Now;
						Character chara = m_Character;
						chara.GetPosition(now, out chara.fFromX, out chara.fFromY);
						chara.fToX = pos.x;
						chara.fToY = pos.y;
						chara.tMoveStart = now;
						chara.uMoveMs = (uint)(Math.Sqrt(pos.GetDistanceDouble(new Vector2D(chara.fFromX, chara.fFromY))) / GameServer.MOVE_SPEED * 1000.0);
						PushMove move = new PushMove() { id = chara.uID, mobility = MobilityOf(chara) };
						Send(move);
						foreach (Session other in ZoneSessions()) other.Send(move);
						WalkToPortal();
					}
					break;
				case ProtocolID.RequestChat:
					{
						// Each line goes to its channel's listeners (ChatListeners); a whisper reaches
						// the named character and comes back to its sender as Tell, from that name.
						RequestChat req = Read<RequestChat>(body);
						ResponseChat reply = new ResponseChat() { type = req.type, from = m_Character.pName, message = req.message };
						List<Session> listeners = ChatListeners(req.type, req.pPrivateName);
						foreach (Session other in listeners) other.Send(reply);
						if (req.type == CHAT_SECRET && listeners.Count > 0)
							Send(new ResponseChat() { type = CHAT_TELL, from = req.pPrivateName, message = req.message });
					}
					break;
				case ProtocolID.CMD_RequestTargetAction:
					{
						CMD_RequestTargetAction req = Read<CMD_RequestTargetAction>(body);
						Character target;
						m_Server.m_Characters.TryGetValue(req.target, out target);
						AskTarget(req.cType, target == null ? string.Empty : target.pName);
					}
					break;
				case ProtocolID.CMD_RequestTargetActionByName:
					{
						CMD_RequestTargetActionByName req = Read<CMD_RequestTargetActionByName>(body);
						AskTarget(req.cType, req.pTargetName);
					}
					break;
				case ProtocolID.CMD_ResponseTargetAction:
					{
						// The answer goes back to the asker; an accepted friend invite makes both
						// good friends. The player's dialog may be a lapsed ask's, still up (one that
						// comes while another is up gives way): the answer holds only where every
						// such ask was this asker's of this type, else the asker is told no.
						byte cResponse = Read<CMD_ResponseTargetAction>(body).cResponse;
						Session asker = m_Asker;
						m_Asker = null;
						m_AskLapse = null;
						bool bShown = m_Lapsed.TrueForAll(ask => ask.Key == asker && ask.Value == m_cAskType);
						m_Lapsed.Clear();
						if (asker == null || !m_Server.m_MapSessions.Contains(asker)) break;
						if (!bShown) cResponse = (byte)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL;
						asker.Send(new PRT_ResponseTargetAction() { cType = m_cAskType, cResponse = cResponse, pTargetName = m_Character.pName });
						if (cResponse == (byte)CMD_ResponseTargetAction.RESPONSETYPE.OK) AcceptedTradeGuild(asker, m_cAskType);
						if (cResponse == (byte)CMD_ResponseTargetAction.RESPONSETYPE.OK) AcceptedParty(asker, m_cAskType);
						if (cResponse == (byte)CMD_ResponseTargetAction.RESPONSETYPE.OK && m_Party != null) AskToGoToLeader();
						if (cResponse == (byte)CMD_ResponseTargetAction.RESPONSETYPE.OK && m_cAskType == (byte)CMD_RequestTargetAction.ACTIONTYPE.FRIEND_INVITE)
						{
							m_Character.m_Friends[asker.m_Character.pName] = FRIENDRANK_GOODFRIEND;
							asker.m_Character.m_Friends[m_Character.pName] = FRIENDRANK_GOODFRIEND;
							Send(FriendList(new string[] { asker.m_Character.pName }));
							asker.Send(asker.FriendList(new string[] { m_Character.pName }));
						}
					}
					break;
				case ProtocolID.RequestFriendRelationActive:
					{
						// RequestFriendRelationActive.ACTIVETYPE: to good friends, to the blacklist, or
						// removed (also the detail panel's REMOVEFRIENDGROUP), or marked; the changed entry is
						// sent back. A name no character has changes nothing.
						RequestFriendRelationActive req = Read<RequestFriendRelationActive>(body);
						if (string.IsNullOrEmpty(req.pRequestName)) break;
						bool bKnown = false;
						foreach (Character chara in m_Server.m_Characters.Values) bKnown |= chara.pName == req.pRequestName;
						if (bKnown) switch ((RequestFriendRelationActive.ACTIVETYPE)req.cActiveType)
						{
							case RequestFriendRelationActive.ACTIVETYPE.MOVE_TOGOODFRIEND: m_Character.m_Friends[req.pRequestName] = FRIENDRANK_GOODFRIEND; break;
							case RequestFriendRelationActive.ACTIVETYPE.MOVE_TOBLACKLIST: m_Character.m_Friends[req.pRequestName] = FRIENDRANK_BLACKLIST; break;
							case RequestFriendRelationActive.ACTIVETYPE.REMOVE:
							case (RequestFriendRelationActive.ACTIVETYPE)ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.REMOVEFRIENDGROUP: m_Character.m_Friends[req.pRequestName] = FRIENDRANK_NORELATION; break;
							// the detail panel's mark (type 5) marks a good friend or unmarks it
							case (RequestFriendRelationActive.ACTIVETYPE)ALL_DEFINE.SECRETTALKWND_ACTIVE_TYPE.EXITGOODFRIEND:
								ushort wRank;
								if (m_Character.m_Friends.TryGetValue(req.pRequestName, out wRank) && (wRank == FRIENDRANK_GOODFRIEND || wRank == FRIENDRANK_NOTICE_GOODFRIEND))
									m_Character.m_Friends[req.pRequestName] = wRank == FRIENDRANK_GOODFRIEND ? FRIENDRANK_NOTICE_GOODFRIEND : FRIENDRANK_GOODFRIEND;
								break;
						}
						Send(FriendList(new string[] { req.pRequestName }));
						if (m_Character.m_Friends.ContainsKey(req.pRequestName) && m_Character.m_Friends[req.pRequestName] == FRIENDRANK_NORELATION)
							m_Character.m_Friends.Remove(req.pRequestName);
					}
					break;
				case ProtocolID.RequestServerTime:
					Send(new ResponseServerTime() { server_time = (float)(DateTime.Now - s_Started).TotalSeconds, speed = 1.0f });
					break;
				case ProtocolID.CMD_Disconnect:
					return false;
				default:
					// The field's windows each answer their own requests in a part of their own.
					foreach (Func<ProtocolID, byte[], bool> handler in FieldHandlers())
						if (handler(id, body)) return true;
					Unanswered(id);
					break;
			}
			return true;
		}

		/// <summary>The handlers of the field's windows (items, trade, guild...), each true when it answered.</summary>
		private List<Func<ProtocolID, byte[], bool>> FieldHandlers()
		{
			return new List<Func<ProtocolID, byte[], bool>>() { HandleExchange, HandlePets, HandleItems, HandleTradeGuild, HandleQuests, HandleCombat, HandleSkills, HandleParty, HandleMallEmot, HandleInvite, HandleGrowth, HandleTutorial };
		}

		// FriendGroupWnd.FRIENDRANK values.
		private const ushort FRIENDRANK_NORELATION = (ushort)FriendGroupWnd.FRIENDRANK.NORELATION;
		private const ushort FRIENDRANK_BLACKLIST = (ushort)FriendGroupWnd.FRIENDRANK.BLACKLIST;
		private const ushort FRIENDRANK_GOODFRIEND = (ushort)FriendGroupWnd.FRIENDRANK.GOODFRIEND;
		private const ushort FRIENDRANK_NOTICE_GOODFRIEND = (ushort)FriendGroupWnd.FRIENDRANK.NOTICE_GOODFRIEND;

		/// <summary>
		/// Asks the named character in the map; one not there, or already asked, refuses at once.
		/// An ask unanswered for ASK_LAPSE_MS lapses: its asker is told no, as by a refusal.
		/// </summary>
		private void AskTarget(byte cType, string pTargetName)
		{
			Session target = m_Server.m_MapSessions.Find(other => other != this && other.m_Character.pName == pTargetName);
			if (target == null || target.m_Asker != null)
			{
				Send(new PRT_ResponseTargetAction() { cType = cType, cResponse = (byte)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL, pTargetName = pTargetName ?? string.Empty });
				return;
			}
			target.m_Asker = this;
			target.m_cAskType = cType;
			System.Threading.Timer lapse = null;
			lapse = new System.Threading.Timer(state =>
			{
				lock (m_Server.m_Lock)
				{
					if (target.m_AskLapse == lapse)
					{
						target.m_Asker = null;
						target.m_AskLapse = null;
						target.m_Lapsed.Add(new KeyValuePair<Session, byte>(this, cType));
						if (m_Server.m_MapSessions.Contains(this)) Send(new PRT_ResponseTargetAction() { cType = cType, cResponse = (byte)CMD_ResponseTargetAction.RESPONSETYPE.CANCEL, pTargetName = pTargetName });
					}
				}
				lapse.Dispose();
			}, null, ASK_LAPSE_MS, System.Threading.Timeout.Infinite);
			target.m_AskLapse = lapse;
			target.Send(new PRT_RequestTargetAction() { cType = RequestTypeOf(cType), pRequestName = m_Character.pName, pTeamName = TeamNameOf(cType) });
		}

		/// <summary>
		/// The named entries of this character's friend list, each marked online when in the map,
		/// with the details the friend panel shows (level, sex, birthday, face, guild, and the map
		/// it is in when online).
		/// </summary>
		private PRT_FRIENDLISTDATAEXTEND FriendList(IEnumerable<string> names)
		{
			List<FRIENDLISTDATAEXTEND> list = new List<FRIENDLISTDATAEXTEND>();
			foreach (string pName in names)
			{
				ushort wRank;
				m_Character.m_Friends.TryGetValue(pName, out wRank);
				bool bOnline = m_Server.m_MapSessions.Exists(other => other.m_Character.pName == pName);
				FRIENDLISTDATAEXTEND data = new FRIENDLISTDATAEXTEND() { pName = pName, cOnLineStatus = (byte)(bOnline ? 1 : 0), wRelationRank = (short)wRank };
				foreach (Character friend in m_Server.m_Characters.Values)
				{
					if (friend.pName != pName) continue;
					Guild guild = m_Server.GuildOf(friend);
					data.wLevel = friend.cLevel;
					data.bSex = friend.cGender == 1;
					data.cBirthMonth = (byte)(friend.aAvaBase[3] >> 8);
					data.cBirthDay = (byte)friend.aAvaBase[3];
					data.cFace = (byte)friend.aAvaBase[0];
					data.uMapID = bOnline ? friend.uZone : 0;
					data.pGuildName = guild == null ? null : guild.pName;
				}
				list.Add(data);
			}
			return new PRT_FRIENDLISTDATAEXTEND() { AllData = list.ToArray() };
		}

		/// <summary>
		/// Binds this connection to a character that was granted entry; each grant serves once.
		/// </summary>
		private bool Enter(uint uCharID)
		{
			Character chara;
			if (m_Character != null || !m_Server.m_Entries.Remove(uCharID) || !m_Server.m_Characters.TryGetValue(uCharID, out chara))
				return false;
			m_Character = chara;
			m_Server.m_MapSessions.Add(this);
			return true;
		}

		/// <summary>The character leaves its zone for that point of the map; the client reconnects with its login id.</summary>
		private void ChangeMap(uint uMapID, float fX, float fY)
		{
			m_Server.m_MapSessions.Remove(this);
			foreach (Session other in m_Server.m_MapSessions)
				if (other.m_Character.uZone == m_Character.uZone) other.Send(new PushCharacterDepop() { id = m_Character.uID, fadeout = true });
			PetLeavesZone();
			m_Character.uZone = uMapID;
			m_Character.fFromX = m_Character.fToX = fX;
			m_Character.fFromY = m_Character.fToY = fY;
			m_Character.uMoveMs = 0;
			m_Server.m_Entries.Add(m_Character.uID);
			Send(new PRT_ChangeMap() { pIP = GameServer.HOST, wPort = m_Server.MapPort, uLoginID = m_Character.uID });
			m_Character = null;
		}

		// ChatControllerScript.ChatChannel values.
		private const byte CHAT_GUILD = (byte)ChatControllerScript.ChatChannel.Guild, CHAT_GROUP = (byte)ChatControllerScript.ChatChannel.Group, CHAT_SECRET = (byte)ChatControllerScript.ChatChannel.Secret, CHAT_WHOLE = (byte)ChatControllerScript.ChatChannel.Boardcast, CHAT_TELL = (byte)ChatControllerScript.ChatChannel.Tell;

		/// <summary>
		/// Who hears a line of that channel: the zone (area), the guild's or the party's members in
		/// the map (none without one), the named character (a whisper), or the whole map.
		/// </summary>
		private List<Session> ChatListeners(byte cType, string pPrivateName)
		{
			Guild guild = m_Server.GuildOf(m_Character);
			switch (cType)
			{
				case CHAT_GUILD: return m_Server.m_MapSessions.FindAll(other => guild != null && guild.m_Members.Contains(other.m_Character));
				case CHAT_GROUP: return m_Party == null ? new List<Session>() : new List<Session>(m_Party.m_Members);
				case CHAT_SECRET: return m_Server.m_MapSessions.FindAll(other => other != this && other.m_Character.pName == pPrivateName);
				case CHAT_WHOLE: return new List<Session>(m_Server.m_MapSessions);
				default:
					List<Session> zone = ZoneSessions();
					zone.Add(this);
					return zone;
			}
		}

		/// <summary>The other map sessions in this character's zone.</summary>
		private List<Session> ZoneSessions()
		{
			List<Session> list = new List<Session>();
			foreach (Session other in m_Server.m_MapSessions)
				if (other != this && other.m_Character.uZone == m_Character.uZone && other.m_Character.cChannel == m_Character.cChannel) list.Add(other);
			return list;
		}

		private static Mobility MobilityOf(Character chara)
		{
			float x, y;
			DateTime now = DateTime.Now;
			chara.GetPosition(now, out x, out y);
			uint uLeft = (uint)Math.Max(0.0, chara.uMoveMs - (now - chara.tMoveStart).TotalMilliseconds);
			return new Mobility() { timeBegin = 0, timeEnd = uLeft, begin = new Vector2D(x, y), end = new Vector2D(chara.fToX, chara.fToY) };
		}

		private static PushCharacterPop Pop(Character chara)
		{
			return new PushCharacterPop()
			{
				avatar_info = BaseInfo(chara),
				mobility = MobilityOf(chara),
				flag = chara.cGender == 1 ? PushCharacterPop.FLAG_SEX_BOY : (byte)0
			};
		}

		private static ResponseCurrentGameStatus GameStatus(Character chara)
		{
			float x, y;
			chara.GetPosition(DateTime.Now, out x, out y);
			return WithStats(new ResponseCurrentGameStatus()
			{
				characterInfo = BaseInfo(chara),
				zone_id = chara.uZone,
				position = new Vector2D(x, y),
				hp = chara.nHP, mp = chara.nMP, ocp = chara.nOCP, exp = chara.lExp,
				reborn_map = chara.uRebornMap,
				cGuardian = chara.cGuardian,
				cAlign = chara.cAlign,
				QuestData = new List<DB_QUEST_DATA>(chara.m_Quests.Values).ToArray(),
				ItemData = chara.Items(),
				job_flag = chara.JobFlag(),
				JobData = chara.JobData(),
				magic_level = chara.MagicLevels(),
				CooldownData = chara.Cooldowns(),
				QuickKeyData = chara.m_QuickKey,
				MonLibData = new DB_MONSTER_LIBRARY_DATA() { kills = chara.Kills() },
				TotalValidSlot = Character.PACK_SLOTS
			}, chara);
		}
		#endregion

		private void Unanswered(ProtocolID id)
		{
			Console.WriteLine("GameServer(" + m_Role + "): no answer for " + id);
		}
	}
}
