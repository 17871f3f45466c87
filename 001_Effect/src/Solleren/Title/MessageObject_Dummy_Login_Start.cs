/*
 * Payload for starting a login: account and area ids plus account name and password strings,
 * stored as given with no null handling.
 */
using System;

namespace Solleren.Title
{
	public class MessageObject_Dummy_Login_Start
	{
		public MessageObject_Dummy_Login_Start(UInt32 account, UInt32 area, string pAccount, string pPwd)
		{
			AccountID = account;
			AreaID = area;
			m_pAccount = pAccount;
			m_pPwd = pPwd;
		}

		public UInt32	AccountID;
		public UInt32	AreaID;
		public string	m_pAccount;
		public string	m_pPwd;
	}
}
