/*
 * Maps the inspector-chosen server environment and login type to the hosts, port, web page
 * addresses and server ID lists the client uses. Every property and method switches on
 * m_ServerType, and ServerList also switches on LoginType, returning fixed values. Changing
 * m_ServerType therefore changes all of them together. Page addresses an environment does not
 * define come back as URLDEFAULT. No state is kept beyond the serialized fields.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Solleren.Network;
using Oblefen.GameData;
using Solleren.Network.Protocols.GameClient.GameServer;

using UnityEngine;

public class PatchManager : MonoBehaviour
{
	public enum BEFOREPATCH
	{
		GENERAL,
		SOLLEREN
	}
	
	public enum SERVERTYPE
	{
		NONE,
		FY,			// 本番
		FY_ONLY,	// 本番インフラ
		BOD,
		BOD_STG,
		BOD_TST,
		UJ,
		UJ_SERVICE,
		TEAM,
	}

	public enum PATCHTYPE
	{
		ALL_DOWNLOAD,		//	全ダウンロード
		PART_DOWNLOAD,		//	差分ダウンロード
	}

	public enum STATISTICSPLUGIN
	{
		APPDIRVER_SANDBOX,	//	appDriver(サンドボックス)
		APPDIRVER,				//	appDriver
		CAREWARD,				//	CareWard
		NONE,
		/// <summary>
		/// This shares the underlying value of APPDIRVER_SANDBOX, so comparisons treat the two as
		/// the same member.
		/// </summary>
		APPDIRVERCELL = APPDIRVER_SANDBOX,	//	appDriver's sandbox, as GameMainObject names it
	}
	
	#region ***** FIELD *****
	/// <summary>
	/// This sentinel is returned for environments without a page address. AccountSetupUrlAll and
	/// AccountBundleUrlAll compare against it with Equals to stop early.
	/// </summary>
	public const string URLDEFAULT = "Not Setup yet.";
	#endregion

	#region ***** INSPECTOR FIELD *****
	public BEFOREPATCH				BeforePatch;
	public C2A_RequestOauthActive.LOGINTYPE		LoginType;
	public bool						bReportDebug				= false;
	public bool						bReportEnglish				= false;
	public PATCHTYPE				PatchType					= PATCHTYPE.ALL_DOWNLOAD;
	[SerializeField]
	public SERVERTYPE				m_ServerType				= SERVERTYPE.NONE;
	[SerializeField]
	public bool						m_bDebugLog					= false;
	#endregion

	#region ***** PROPERTY *****
	public string NewsURL
	{
		get
		{
			// Only BOD, BOD_STG and UJ_SERVICE, or BOD_TST and UJ, read a string from the game
			// data table. Every other type, FY and NONE included, returns URLDEFAULT without
			// touching it.
			string result = URLDEFAULT;
			
			switch(m_ServerType)
			{
			case SERVERTYPE.BOD:
			case SERVERTYPE.BOD_STG:
			case SERVERTYPE.UJ_SERVICE:
				result = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3175).pString;
				break;
			case SERVERTYPE.BOD_TST:
			case SERVERTYPE.UJ:
				result = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(3173).pString;
				break;
			}
			
			return result;
		}
	}
	
	public string ReportURL
	{
		get
		{
			switch(m_ServerType)
			{
			case SERVERTYPE.BOD:
			case SERVERTYPE.BOD_STG:
				return "http://game.b-odyssey.example/gamesupport";

			// Here FY_ONLY is grouped with BOD_TST, so it gets the test page, while in NewsURL it
			// gets the sentinel.
			case SERVERTYPE.FY_ONLY:
			case SERVERTYPE.BOD_TST:
				return "http://test-game.b-odyssey.example/gamesupport";
			}
			
			return URLDEFAULT;
		}
	}
	
	public string AccountSetupUrl
	{
		get
		{
			switch(m_ServerType)
			{
			case SERVERTYPE.BOD:
			case SERVERTYPE.BOD_STG:
				return "http://auth.b-odyssey.example/auth.php";
				
			case SERVERTYPE.FY_ONLY:
			case SERVERTYPE.BOD_TST:
				return "http://test-auth.b-odyssey.example/auth.php";
			}
			
			return URLDEFAULT;
		}
	}

	/// <summary>
	/// The address is built as base + prefix + page name. For BOD with facebook that is the
	/// production base, "auth_" and "facebook.php". An environment without a base, or an ActiveType
	/// other than these three, gives URLDEFAULT.
	/// </summary>
	public string AccountSetupUrlAll(C2A_RequestOauthActive.ActiveType UseAcriveType)
	{
		string strUrl = null;
		string strFileHeadString = null;
		string strSetAccountUrl = null;

		switch(m_ServerType)
		{
		case SERVERTYPE.BOD:
		case SERVERTYPE.BOD_STG:
			strUrl = "http://auth.b-odyssey.example/";
			strFileHeadString = "auth_";
			break;
				
		case SERVERTYPE.FY_ONLY:
		case SERVERTYPE.BOD_TST:
			strUrl = "http://test-auth.b-odyssey.example/";
			strFileHeadString = "test_";
			break;

		default:
			strUrl = URLDEFAULT;
			break;
		}
		
		// Returning here means an unsupported environment yields the sentinel whatever ActiveType
		// is passed.
		if(strUrl.Equals(URLDEFAULT))
		{
			return strUrl;
		}

		switch(UseAcriveType)
		{
			case C2A_RequestOauthActive.ActiveType.gree:
				strSetAccountUrl = strUrl + strFileHeadString + "welsaza.php";break;
			case C2A_RequestOauthActive.ActiveType.facebook:
				strSetAccountUrl = strUrl + strFileHeadString + "facebook.php";break;
			case C2A_RequestOauthActive.ActiveType.twitter:
				strSetAccountUrl = strUrl + strFileHeadString + "twitter.php";break;
			default:
				return URLDEFAULT;
		}
	
		return strSetAccountUrl;
	}

	public string AccountBundleUrl
	{
		get
		{
			switch(m_ServerType)
			{
			case SERVERTYPE.BOD:
			case SERVERTYPE.BOD_STG:
				return "https://www.account-bundle.example/clients/b-odyssey/active_entry";
				
			case SERVERTYPE.FY_ONLY:
			case SERVERTYPE.BOD_TST:
				return "http://account-bundle-sandbox.example/clients/b-odyssey/active_entry";
			}
			
			return URLDEFAULT;
		}
	}

	/// <summary>
	/// This method takes the device variants of ActiveType. facebookDevice and twitterDevice get
	/// the same auth pages as AccountSetupUrlAll. greeDevice breaks out of the first switch and
	/// goes on to the second.
	/// </summary>
	public string AccountBundleUrlAll(C2A_RequestOauthActive.ActiveType UseAcriveType)
	{
		string strUrl = null;
		string strFileHeadString = null;
		string strSetAccountUrl = null;

		switch(m_ServerType)
		{
		case SERVERTYPE.BOD:
		case SERVERTYPE.BOD_STG:
			strUrl = "http://auth.b-odyssey.example/";
			strFileHeadString = "auth_";
			break;
		
		case SERVERTYPE.FY_ONLY:
		case SERVERTYPE.BOD_TST:
			strUrl = "http://test-auth.b-odyssey.example/";
			strFileHeadString = "test_";
			break;

		default:
			strUrl = URLDEFAULT;
			break;
		}
		
		if(strUrl.Equals(URLDEFAULT))
		{
			return strUrl;
		}

			switch(UseAcriveType)
			{
			case C2A_RequestOauthActive.ActiveType.greeDevice:
				break;
			case C2A_RequestOauthActive.ActiveType.facebookDevice:
				strSetAccountUrl = strUrl + strFileHeadString + "facebook.php";
				return strSetAccountUrl;
			case C2A_RequestOauthActive.ActiveType.twitterDevice:
				strSetAccountUrl = strUrl + strFileHeadString + "twitter.php";
				return strSetAccountUrl;

			default:
				return URLDEFAULT;
			}

			// Only greeDevice reaches this switch. The earlier check already limits m_ServerType
			// to the four cases below, so the result equals AccountBundleUrl.
			switch(m_ServerType)
			{
			case SERVERTYPE.BOD:
			case SERVERTYPE.BOD_STG:
				return "https://www.account-bundle.example/clients/b-odyssey/active_entry";
				
			case SERVERTYPE.FY_ONLY:
			case SERVERTYPE.BOD_TST:
				return "http://account-bundle-sandbox.example/clients/b-odyssey/active_entry";
			}
		
		return URLDEFAULT;
	}

	public string HttpRemoteHost
	{
		get
		{
			switch(m_ServerType)
			{
			// With no environment set, patches come from the local machine, as login does.
			// Unknown values give an empty host rather than the sentinel, so callers need to
			// check for empty as well.
			case SERVERTYPE.NONE:	return "127.0.0.1:42300";
			case SERVERTYPE.FY:
			case SERVERTYPE.FY_ONLY:	return "203.0.113.10/SMP01";
			case SERVERTYPE.BOD:	return "patch.b-odyssey.example";
			case SERVERTYPE.BOD_STG:	return "stg-patch.b-odyssey.example";
			case SERVERTYPE.BOD_TST:	return "test-patch.b-odyssey.example";
			case SERVERTYPE.UJ:	return "203.0.113.20/SMP01";
			case SERVERTYPE.UJ_SERVICE: return "bopatch.publisher.example";
			}
			
			return string.Empty;
		}
	}

	public string OauthRemoteHost
	{
		get
		{
			switch(m_ServerType)
			{
			case SERVERTYPE.FY:
			// Unlike HttpRemoteHost, TEAM and any other unmatched value fall back to the loopback
			// address here.
			case SERVERTYPE.FY_ONLY:	return "203.0.113.10";
			case SERVERTYPE.UJ:	return "203.0.113.20";
			case SERVERTYPE.UJ_SERVICE: return "203.0.113.21";
			case SERVERTYPE.BOD:	return "203.0.113.30";
			case SERVERTYPE.BOD_STG:	return "203.0.113.31";
			case SERVERTYPE.BOD_TST:	return "203.0.113.32";
				
			case SERVERTYPE.NONE:
			default: return "127.0.0.1";
			}
		}
	}
	
	public ushort OauthRemotePort
	{
		get
		{
			// NONE, FY, FY_ONLY and UJ_SERVICE use 62002. Every other environment, the BOD ones
			// included, gets 42002.
			switch(m_ServerType)
			{
			case SERVERTYPE.NONE:
				case SERVERTYPE.FY:
				case SERVERTYPE.FY_ONLY:
				case SERVERTYPE.UJ_SERVICE:	return 62002;
			default:	return 42002;
			}
		}
	}

	/// <summary>
	/// Each read allocates a new array. CERT login lists IDs per environment, with 7 added for the
	/// BOD types. The resource-fetch login types drop that 7 and default to {7} alone. Any other
	/// login type gets all IDs from 0 to 7.
	/// </summary>
	public uint[] ServerList
	{
		get
		{
			switch(LoginType)
			{
			case C2A_RequestOauthActive.LOGINTYPE.CERT:
				switch(m_ServerType)
				{
				case SERVERTYPE.BOD:	return new uint[]{1,2,7};
				case SERVERTYPE.BOD_STG:	return new uint[]{5,7};
				case SERVERTYPE.BOD_TST:	return new uint[]{6,7};
				case SERVERTYPE.UJ:	return new uint[]{1,3,4,5,6};
				case SERVERTYPE.UJ_SERVICE:	return new uint[]{3,4};
				case SERVERTYPE.FY_ONLY:	return new uint[]{7};
				default:	return new uint[]{0,1,2,3,4,5,6,7};
				}
			case C2A_RequestOauthActive.LOGINTYPE.GET_RESOURCE_GREE_1ST:
			case C2A_RequestOauthActive.LOGINTYPE.GET_RESOURCE_GREE_2ND:
			case C2A_RequestOauthActive.LOGINTYPE.GET_RESOURCE_CAC:
				switch(m_ServerType)
				{
				case SERVERTYPE.BOD:	return new uint[]{1,2};
				case SERVERTYPE.BOD_STG:	return new uint[]{5};
				case SERVERTYPE.BOD_TST:	return new uint[]{6};
				case SERVERTYPE.UJ:	return new uint[]{1,3,4,5,6};
				case SERVERTYPE.UJ_SERVICE:	return new uint[]{3,4};
				default:	return new uint[]{7};
				}
				default:
				return new uint[]{0,1,2,3,4,5,6,7};
			}
		}
	}

	#endregion
}
