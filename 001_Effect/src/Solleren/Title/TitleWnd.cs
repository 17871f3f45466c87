/*
 * Message payloads for the title screen. One carries an area id for requesting a new login token.
 * The other carries a mall store command with optional confirmation data or an identifier string
 * and number.
 */
using Solleren.Network.Protocols;
using Solleren.Tasks.Base;
using Solleren.Title;
using Solleren.Network.Protocols.GameClient;
using Solleren.Network;
using Solleren.NetworkTasks;
using Oblefen.GameData;
using Oblefen;
using Oblefen.WelsazaLoginTask;
using UnityEngine;
using System.Security.Cryptography;
using Solleren.Network.Protocols.Structure;
using Solleren.Filament.Server;
using Oblefen.OblefenOauth;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Utils;

namespace Solleren.Title {
	public class MessageObject_Dummy_Ask_NewLoginToken{
		public MessageObject_Dummy_Ask_NewLoginToken(uint	area){
			AreaID = area;
		}
		public uint		AreaID;
	}

	/// <summary>
	/// Each constructor sets only its own arguments; the other fields keep their defaults of a new
	/// ANDROID_CONFIRM, 0 and an empty string.
	/// </summary>
	public class MessageObject_Dummy_MallActive{

		public MessageObject_Dummy_MallActive(C2A_RequestMallStoreStatus.ASKCMD activeType){
			Active = activeType;
		}
		public MessageObject_Dummy_MallActive(C2A_RequestMallStoreStatus.ASKCMD activeType, ANDROID_CONFIRM confirmData){
			Active = activeType;
			ConfirmData = confirmData;
		}
		public MessageObject_Dummy_MallActive(C2A_RequestMallStoreStatus.ASKCMD activeType, string Identify, uint IdentifyID){
			Active = activeType;
			pArg = Identify;
			uParam = IdentifyID;
		}

		public C2A_RequestMallStoreStatus.ASKCMD Active;
		public ANDROID_CONFIRM ConfirmData = new ANDROID_CONFIRM();
		public uint		uParam = 0;
		public string	pArg = string.Empty;
	}
	

}
