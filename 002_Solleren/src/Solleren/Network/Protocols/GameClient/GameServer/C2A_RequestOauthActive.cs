/*
 * Holds a client request made of two one-byte codes and two strings, along with the enums the
 * codes come from. The codes are kept as bytes, so a sender casts an ActiveType or LOGINTYPE value
 * down and a reader casts the byte back up. Every listed value fits in a byte. After the optional
 * protocol ID, packing writes the two bytes and then the token and code. UnpackMembers reads the
 * same four fields in the same order.
 */
using System; 
namespace Solleren.Network.Protocols.GameClient.GameServer
{ 
    public  class C2A_RequestOauthActive: ProtocolBase 
    { 
        public enum ActiveType
        {
            DONOTHING       = 0,

            NEWLOGIN        = 1,
            OLDLOGIN        = 2,

            NORMALSET       = 3,
            FACEBOOKSET     = 4,
            TWITTERSET      = 5,

            NORMALBUNDLE    = 6,
            FACEBOOKBUNDLE  = 7,
            TWITTERBUNDLE   = 8,

            REPORT          = 9,
            /// <summary>
            /// LENGTH counts the ten values 0 to 9 above it. The unnumbered names after it continue
            /// from 11, so LOGIN_WITH_PHONE is 11 and twitterDevice is 25.
            /// </summary>
            LENGTH          = 10,
            LOGIN_WITH_PHONE,
            LOGIN_WITH_PHONE_NAVER,
            LOGIN_WITH_PHONE_HK,
            LOGIN_WITH_REGISTERATE_PHONENO,
            LOGIN_WITH_REGISTERATE_NAVER,
            LOGIN_WITH_REGISTERATE_HK,
            LOGIN_WITH_REGISTERATE_TAIWAN,
            LOGIN_WITH_REGISTERATE_GLOBAL,
            LOGIN_WITH_REGISTERATE_WEB_PAGE,
            gree,
            facebook,
            twitter,
            greeDevice,
            facebookDevice,
            twitterDevice,

            // The names the login task and the account windows use for the values above.
            NONE                            = DONOTHING,
            OAUTHTYPE_LOGIN_FIRST           = NEWLOGIN,
            OAUTHTYPE_LOGIN_OLD             = OLDLOGIN,
            OAUTHTYPE_LINK_ACCOUNT_NORMAL   = NORMALSET,
            OAUTHTYPE_LINK_ACCOUNT_FACEBOOK = FACEBOOKSET,
            OAUTHTYPE_LINK_ACCOUNT_TWITTER  = TWITTERSET,
            OAUTHTYPE_LINK_BUNDLE_NORMAL    = NORMALBUNDLE,
            OAUTHTYPE_LINK_BUNDLE_FACEBOOK  = FACEBOOKBUNDLE,
            OAUTHTYPE_LINK_BUNDLE_TWITTER   = TWITTERBUNDLE,
            OAUTHTYPE_REQUEST_REPORT_URL    = REPORT,
        };
        
        public enum LOGINTYPE
        {  
	        GENERAL_LOGIN		= 0,
	        FY_ONE_TOUCH		= 1,
	        UJ_ONE_TOUCH		= 2,

	        SOLLEREN_ONE_TOUCH    = 3,		// 通行證登入
	        /// <summary>
	        /// CERT continues from SOLLEREN_ONE_TOUCH, so it is 4, and OBLEFEN_OAUTH_RESULT ends
	        /// the run at 19.
	        /// </summary>
	        CERT,
	        CHINA_PHONE_NO,
	        TAIWAN_PHONE_NO,
	        SAMHO,
	        USER_LOGIN_REWRITE,
	        FACEBOOK_LOGIN,
	        GUEST_LOGIN,
	        OAUTH_LOGIN,
	        STEP2_LOGIN,
	        LOGIN_TYPE_OAUTH,
	        GET_RESOURCE_CAC,
	        GET_RESOURCE_GREE_1ST,
	        GET_RESOURCE_GREE_2ND,
	        OBLEFEN_OAUTH_FUNCODE,
	        OBLEFEN_OAUTH_GUEST,
	        OBLEFEN_OAUTH_RESULT,

	        // The title's names of the login types the start picks (GameMainObject): the
	        // account login and the token logins of an oauth, guest or facebook account.
	        DEVELOP_SELECT		= STEP2_LOGIN,
	        TOKEN				= STEP2_LOGIN,
	        OAUTH				= OAUTH_LOGIN,
	        GUEST				= GUEST_LOGIN,
	        FACEBOOK			= FACEBOOK_LOGIN,
	        // the title window's other two social sign-ins, beside facebook's
	        TWITTER				= OAUTH_LOGIN,
	        GOOGLE				= GUEST_LOGIN,
        }; 
        /// <summary>
        /// Sent as one byte. Nothing here ties it to ActiveType, so any byte value packs and
        /// unpacks unchanged.
        /// </summary>
        public byte RequestActiveType; 
        public byte RequestLoginType; 
        public string LoginActiveToken; 
        public string LoginActiveCode; 
        
        public C2A_RequestOauthActive() 
        { 
            ID = ProtocolID.C2A_RequestOauthActive; 
        } 
        
        public override void DefaultPack(bool packID) 
        { 
            BinaryPacker packer = new BinaryPacker(); 
            if(packID) 
            { 
                packer.PackU32((uint)ID); 
            } 
            PackMembers(ref packer); 
            Data = packer.GetBuffer(); 			
        } 
        public override void PackMembers(ref BinaryPacker packer) 
        { 
            base.PackMembers(ref packer);  
            packer.Pack_byte(RequestActiveType);   
            packer.Pack_byte(RequestLoginType);   
            packer.Pack_string(LoginActiveToken);   
            packer.Pack_string(LoginActiveCode);   
        } 
        
        public override void DefaultUnpack(byte[] UnpackData, bool unpackID) 
        { 
            BinaryUnpacker unpacker = new BinaryUnpacker(UnpackData); 
            if(unpackID) 
            { 
                ID = (ProtocolID)unpacker.GetU32(); 
            } 
            UnpackMembers(ref unpacker); 
            UnpackedIndex = unpacker.Index; 
        } 
        public override void UnpackMembers(ref BinaryUnpacker Unpacker) 
        { 
            base.UnpackMembers(ref Unpacker);  
            RequestActiveType       = Unpacker.Get_byte();   
            RequestLoginType        = Unpacker.Get_byte();   
            LoginActiveToken        = Unpacker.Get_string();   
            LoginActiveCode         = Unpacker.Get_string();   
        } 
   } 
} 
