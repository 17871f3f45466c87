/*
 * Gives each login-server and map-server reply a holder class whose only member is a const
 * ProtocolID. Code can compare a packet's ID with a holder's ID, or use the ID as a case label.
 * The holders mirror the namespaces of Solleren.Network.Protocols.GameClient, so a holder and a
 * protocol class can share a name, as PRT_ResponseTargetAction does. A file that imports both
 * namespaces must qualify that name. Because the IDs are const, the compiler copies their values
 * into calling assemblies, so a changed ID reaches a caller only after that caller is rebuilt.
 */
using Solleren.Network.Protocols;

namespace Solleren.NetworkTasks.GameClient.LoginServer
{
	// Login, oauth and title replies: NetworkTask hands them to the task that handles them. The
	// title slots carry the replies TitleTask switches on, one reply per slot; E2C_InviteStatus
	// and PBEGINNER_DESC have no protocol class in the client.
	public static class PRT_ResponseWebOauth { public const ProtocolID ID = ProtocolID.A2C_ResponseWebOauth; }
	public static class PRT_ResponseOauthLogin { public const ProtocolID ID = ProtocolID.A2C_ResponseOauthLogin; }
	public static class PRT_RequestOauthCheckActive { public const ProtocolID ID = ProtocolID.A2Cr_RequestOauthCheckActive; }
	/// <summary>
	/// From here the holder names and the ProtocolID members they carry part ways. This holder
	/// carries the E2C oauth login reply and the next one carries the plain login reply. Only the
	/// ID decides which reply a holder matches.
	/// </summary>
	public static class PRT_E2C_AccountNickInfoEx { public const ProtocolID ID = ProtocolID.E2C_ResponseOauthLogin; }
	public static class PRT_E2C_AccountNickInfo { public const ProtocolID ID = ProtocolID.ResponseLogin; }
	/// <summary>
	/// A switch that uses these IDs as case labels compiles only while no two of them share a
	/// value. No member name repeats in this list, so a new holder that reuses a member, such as a
	/// second A2C_ResponseMallStoreStatus, would break that switch.
	/// </summary>
	public static class PRT_E2C_AccountBankRelease { public const ProtocolID ID = ProtocolID.A2C_ResponseVirtualConfirm; }
	public static class PRT_E2C_AccountBankMigration { public const ProtocolID ID = ProtocolID.A2C_ResponseBuyVirtualPoint; }
	public static class PRT_E2C_ResponseCardPackItem { public const ProtocolID ID = ProtocolID.A2C_ResponseMallStoreStatus; }
	public static class PRT_E2C_CharacterCreate { public const ProtocolID ID = ProtocolID.ResponseCreateChar; }
	/// <summary>
	/// This holder carries only the failed-delete reply, so code matching on it never reacts to any
	/// other delete reply ID.
	/// </summary>
	public static class PRT_E2C_CharacterDelete { public const ProtocolID ID = ProtocolID.ResponseDeleteCharFailed; }
	public static class PRT_PBEGINNER_DESC { public const ProtocolID ID = ProtocolID.PBEGINNER_DESC; }
	/// <summary>
	/// The two signup holders carry the map login reply and the entry area reply.
	/// PRT_S2Cr_RequestChatInfo carries the mall store failure reply, and the cabinet holder
	/// carries the area list reply.
	/// </summary>
	public static class PRT_E2C_Signup { public const ProtocolID ID = ProtocolID.ResponseMapLogin; }
	public static class PRT_E2C_SignupReset { public const ProtocolID ID = ProtocolID.ResponseEntryArea; }
	public static class PRT_S2Cr_RequestChatInfo { public const ProtocolID ID = ProtocolID.A2C_ResponseMallStoreFailed; }
	public static class PRT_N2Cr_CabinetInformation { public const ProtocolID ID = ProtocolID.ResponseAreaList; }
	/// <summary>
	/// From here each holder's name ends in the name of the E2C member it carries.
	/// </summary>
	public static class PRT_E2C_SendNoteTitle { public const ProtocolID ID = ProtocolID.E2C_SendNoteTitle; }
	public static class PRT_E2C_CreateNameCheck { public const ProtocolID ID = ProtocolID.E2C_CreateNameCheck; }
	public static class PRT_E2C_InviteStatus { public const ProtocolID ID = ProtocolID.E2C_InviteStatus; }
	public static class PRT_E2C_InputInviteCode { public const ProtocolID ID = ProtocolID.E2C_InputInviteCode; }
}

namespace Solleren.NetworkTasks.GameClient.GameServer
{
	// Map-server messages: each ID is that of the protocol class NetworkTask unpacks for it.
	// ChatMessage has no protocol class in the client.
	public static class PRT_ResponseCurrentGameStatus { public const ProtocolID ID = ProtocolID.ResponseCurrentGameStatus; }
	public static class PRT_ResponseRelogin { public const ProtocolID ID = ProtocolID.ResponseRelogin; }
	public static class PRT_ChatMessage { public const ProtocolID ID = ProtocolID.ChatMessage; }
	/// <summary>
	/// The toward and accurate move holders carry PushMove and PushMoveAcc. PushMove's flag can
	/// hold SET_DIRECTION, which EMoveFlag.EMF_TURN names.
	/// </summary>
	public static class PRT_S2C_MoveToward { public const ProtocolID ID = ProtocolID.PushMove; }
	public static class PRT_S2C_MoveAccurate { public const ProtocolID ID = ProtocolID.PushMoveAcc; }
	/// <summary>
	/// Each update holder carries the Push member of the same stat. The magic level holder differs:
	/// its member, UpdateMagicLevel, has no Push prefix.
	/// </summary>
	public static class PRT_S2C_UpdateHp { public const ProtocolID ID = ProtocolID.PushUpdateHP; }
	public static class PRT_S2C_UpdateMp { public const ProtocolID ID = ProtocolID.PushUpdateMP; }
	public static class PRT_S2C_UpdateOcp { public const ProtocolID ID = ProtocolID.PushUpdateOCP; }
	public static class PRT_S2C_UpdateLoyalty { public const ProtocolID ID = ProtocolID.PushUpdateLoyalty; }
	public static class PRT_S2C_UpdateBasicPoint { public const ProtocolID ID = ProtocolID.PushUpdateBasicPoint; }
	public static class PRT_S2C_UpdateLevel { public const ProtocolID ID = ProtocolID.PushUpdateLevel; }
	public static class PRT_S2C_UpdateExp { public const ProtocolID ID = ProtocolID.PushUpdateExp; }
	public static class PRT_S2C_UpdateAp { public const ProtocolID ID = ProtocolID.PushUpdateAp; }
	public static class PRT_S2C_UpdateJobPoint { public const ProtocolID ID = ProtocolID.PushUpdateJobPoint; }
	public static class PRT_S2C_UpdateJobLevel { public const ProtocolID ID = ProtocolID.PushUpdateJobLevel; }
	public static class PRT_S2C_UpdateJob { public const ProtocolID ID = ProtocolID.PushUpdateJob; }
	public static class PRT_S2C_UpdateJobSlot { public const ProtocolID ID = ProtocolID.PushUpdateJobSlot; }
	public static class PRT_S2C_UpdateMagicLevel { public const ProtocolID ID = ProtocolID.UpdateMagicLevel; }
	public static class PRT_S2C_UpdateEquipment { public const ProtocolID ID = ProtocolID.PushUpdateEquipment; }
	public static class PRT_S2C_UpdateJobExp { public const ProtocolID ID = ProtocolID.PushUpdateJobExp; }
	public static class PRT_S2C_UpdateRebornMap { public const ProtocolID ID = ProtocolID.PushUpdateRebornMap; }
	public static class PRT_S2C_UpdateMonsterLibrary { public const ProtocolID ID = ProtocolID.PushUpdateMonsterLibrary; }
	/// <summary>
	/// The beginner step holder carries a Response member rather than a Push one.
	/// </summary>
	public static class PRT_S2C_BeginnerStepFin { public const ProtocolID ID = ProtocolID.ResponseBeginnerStepFin; }
	public static class PRT_S2C_SelfEx { public const ProtocolID ID = ProtocolID.PushSelfEx; }
	public static class PRT_S2C_CharacterPop { public const ProtocolID ID = ProtocolID.PushCharacterPop; }
	public static class PRT_S2C_CharacterMonsterPop { public const ProtocolID ID = ProtocolID.PushCharacterMonsterPop; }
	public static class PRT_S2C_CharacterPetPop { public const ProtocolID ID = ProtocolID.PushCharacterPetPop; }
	public static class PRT_S2C_CharacterSelfPetPop { public const ProtocolID ID = ProtocolID.PushCharacterSelfPetPop; }
	public static class PRT_S2C_CharacterSelfPetDepop { public const ProtocolID ID = ProtocolID.PushCharacterSelfPetDepop; }
	public static class PRT_S2C_CharacterDepop { public const ProtocolID ID = ProtocolID.PushCharacterDepop; }
	public static class PRT_CreateStatic { public const ProtocolID ID = ProtocolID.PushCreateStatic; }
	/// <summary>
	/// Charge and cast each come in a target form and a position form. The hit comes only in a
	/// target form.
	/// </summary>
	public static class PRT_ThrowChargeTarget { public const ProtocolID ID = ProtocolID.PushChargeTarget; }
	public static class PRT_ThrowChargePos { public const ProtocolID ID = ProtocolID.PushChargePos; }
	public static class PRT_ThrowCastTarget { public const ProtocolID ID = ProtocolID.PushCastTarget; }
	public static class PRT_ThrowCastPos { public const ProtocolID ID = ProtocolID.PushCastPos; }
	public static class PRT_ThrowHitTarget { public const ProtocolID ID = ProtocolID.PushHitTarget; }
	public static class PRT_CreateTalkable { public const ProtocolID ID = ProtocolID.PushCreateTalkable; }
	public static class PRT_S2C_Talk { public const ProtocolID ID = ProtocolID.PushTalk; }
	public static class PRT_S2C_Buff { public const ProtocolID ID = ProtocolID.PushBuff; }
	public static class PRT_S2C_Cooldown { public const ProtocolID ID = ProtocolID.PushCooldown; }
	public static class PRT_S2C_ChangeJob { public const ProtocolID ID = ProtocolID.PushChangeJob; }
	/// <summary>
	/// The emote push carries the ids that VExpression names, 1 to 21.
	/// </summary>
	public static class PRT_S2C_Emot { public const ProtocolID ID = ProtocolID.PushEmot; }
	public static class PRT_S2C_UISwitch { public const ProtocolID ID = ProtocolID.PushUISwitch; }
	public static class PRT_S2C_PlayPhoto { public const ProtocolID ID = ProtocolID.PushPlayPhoto; }
	public static class PRT_S2C_Quest { public const ProtocolID ID = ProtocolID.PushQuest; }
	public static class PRT_S2C_QuestListItem { public const ProtocolID ID = ProtocolID.PushQuestListEx; }
	/// <summary>
	/// This holder keeps its member's M2Cc prefix, unlike the S2C holders around it.
	/// </summary>
	public static class PRT_M2Cc_PushItems { public const ProtocolID ID = ProtocolID.M2Cc_PushItems; }
	public static class PRT_UpdateItemStatus { public const ProtocolID ID = ProtocolID.UpdateItemStatus; }
	public static class PRT_S2C_UpdateBasicPoints { public const ProtocolID ID = ProtocolID.UpdateBasicPoints; }
	public static class PRT_S2C_UpdatePetEx { public const ProtocolID ID = ProtocolID.PushUpdatePetEx; }
	public static class PRT_S2C_Effect { public const ProtocolID ID = ProtocolID.PushEffect; }
	/// <summary>
	/// The trade holders carry members whose names start with PRT_ themselves, as do several later
	/// holders.
	/// </summary>
	public static class PRT_ResponseTradeStart { public const ProtocolID ID = ProtocolID.PRT_ResponseTradeStart; }
	public static class PRT_RequestPushTradeData { public const ProtocolID ID = ProtocolID.PRT_RequestPushTradeData; }
	public static class PRT_RequestTradeConfirm { public const ProtocolID ID = ProtocolID.PRT_RequestTradeConfirm; }
	public static class PRT_S2C_QuestEffect { public const ProtocolID ID = ProtocolID.PushQuestEffect; }
	/// <summary>
	/// Shop, exchange and bank each have an open reply, and shop and exchange also have a reply to
	/// the action itself.
	/// </summary>
	public static class PRT_S2C_ShopOpen { public const ProtocolID ID = ProtocolID.ResponseShopOpen; }
	public static class PRT_S2C_BuyShopItem { public const ProtocolID ID = ProtocolID.ResponseBuyShopItem; }
	public static class PRT_S2C_ExchangeOpen { public const ProtocolID ID = ProtocolID.ResponseExchangeOpen; }
	public static class PRT_S2C_Exchange { public const ProtocolID ID = ProtocolID.ResponseExchange; }
	public static class PRT_S2C_BankOpen { public const ProtocolID ID = ProtocolID.ResponseBankOpen; }
	public static class PRT_S2C_OpenCreateGuild { public const ProtocolID ID = ProtocolID.PRT_OpenCreateGuild; }
	public static class PRT_ChangeMap { public const ProtocolID ID = ProtocolID.PRT_ChangeMap; }
	public static class PRT_Disconnect { public const ProtocolID ID = ProtocolID.PRT_Disconnect; }
	public static class PRT_RequestTargetAction { public const ProtocolID ID = ProtocolID.PRT_RequestTargetAction; }
	/// <summary>
	/// FieldTask's handler for this reply reports a refusal (cResponse 0) as a system chat line.
	/// </summary>
	public static class PRT_ResponseTargetAction { public const ProtocolID ID = ProtocolID.PRT_ResponseTargetAction; }
	/// <summary>
	/// FieldTask's handler for this push adds a partner row for a party member not yet listed.
	/// </summary>
	public static class PRT_PARTNER_DATA { public const ProtocolID ID = ProtocolID.PARTNER_DATA; }
	public static class PRT_GroupCommand { public const ProtocolID ID = ProtocolID.PRT_GroupCommand; }
	public static class PRT_MasterCommand { public const ProtocolID ID = ProtocolID.PRT_MasterCommand; }
	public static class PRT_ServantCommand { public const ProtocolID ID = ProtocolID.PRT_ServantCommand; }
	/// <summary>
	/// The packet class behind this ID is ResponseChat, which the chat handler sends to the log,
	/// the chat window and, for some channels, the instant message window.
	/// </summary>
	public static class PRT_ResponseChat { public const ProtocolID ID = ProtocolID.ResponseChat; }
	public static class PRT_ResponseNote { public const ProtocolID ID = ProtocolID.ResponseNote; }
	public static class PRT_FRIENDLISTDATA { public const ProtocolID ID = ProtocolID.PRT_FRIENDLISTDATA; }
	public static class PRT_FRIENDLISTDATAEXTEND { public const ProtocolID ID = ProtocolID.PRT_FRIENDLISTDATAEXTEND; }
	/// <summary>
	/// FieldTask's handler for this reply rebuilds the guild window's member list, one row per
	/// member.
	/// </summary>
	public static class PRT_GuildInfo { public const ProtocolID ID = ProtocolID.PRT_GuildInfo; }
	/// <summary>
	/// Both mall holders lead to handlers that store the player's point balance before the mall
	/// window shows it.
	/// </summary>
	public static class PRT_AskForMallStoreStatus { public const ProtocolID ID = ProtocolID.PRT_AskForMallStoreStatus; }
	public static class PRT_ResponseVirtualMoney { public const ProtocolID ID = ProtocolID.PRT_ResponseVirtualMoney; }
	/// <summary>
	/// The holder's doubled prefix stands as it is. Its ID belongs to the packet whose handler
	/// stamps the receive time that the invitation's limit counts from.
	/// </summary>
	public static class PRT_PRT_RequestPushExInvite { public const ProtocolID ID = ProtocolID.PRT_RequestPushExInvite; }
	/// <summary>
	/// The invite count feeds InviteCodeWnd's gift list, and a granted gift (cResponse 1) adds its
	/// tier to that list once.
	/// </summary>
	public static class PRT_M2C_InviteNum { public const ProtocolID ID = ProtocolID.M2C_InviteNum; }
	public static class PRT_M2C_ResponseInviteGift { public const ProtocolID ID = ProtocolID.M2C_ResponseInviteGift; }
}
