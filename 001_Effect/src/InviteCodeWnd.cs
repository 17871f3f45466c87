/*
 * Builds an invite-code window: Start creates one reward row per g_NumberList entry, then labels
 * each row's button from m_uNumber and m_GiftCountList. Pages in m_Page are chosen by a 1-based
 * number. ShowPage switches at once, while C_ShowPage, which the button handlers start, switches
 * after the frame ends. Showing page 2 through C_ShowPage also requests the invite count, at most
 * once a minute.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Solleren.FieldTasks;
using Solleren.NetworkTasks;
using Solleren.Tasks.Base;
using Oblefen.GameData;
using Solleren.Network;
using Solleren.Network.Protocols.GameClient.GameServer;

public class InviteCodeWnd : MonoBehaviour
{	
	/// <summary>
	/// Pages of the invite code window at the title (InviteCodeTitle.ShowPage): 1 takes the code,
	/// 4 asks to skip and 5 waits for the server; the others answer the server's RETURN.
	/// </summary>
	public enum PAGE : byte
	{
		INPUT_CODE = 1,
		INVITED = 2,
		MAX = 3,
		WRONG_CODE = 6,
	}

	/// <summary>
	/// Server answer to an entered code (E2C_InputInviteCode.cReturn): 0 no such account, 1 the code
	/// is registered, 2 no more invites on it.
	/// </summary>
	public enum RETURN : byte
	{
		WRONG_CODE = 0,
		INVITED = 1,
		MAX = 2,
	}

	public GameObject[] m_Page;
	public UITextField m_CodeField;
	/// <summary>
	/// Thresholds whose gift is already taken; a reached row whose threshold is listed here gets
	/// the already-taken label and handler.
	/// </summary>
	public List<uint> m_GiftCountList = new List<uint>();
	/// <summary>
	/// Static, so it outlives the window; Start and OnFieldChange copy it into m_CodeField,
	/// overwriting whatever the field holds.
	/// </summary>
	public static string g_InviteCode = string.Empty;
	public UIScrollList m_GiftList;

	public uint m_uNumber;
	/// <summary>
	/// DateTime ticks before which C_ShowPage(2) sends no new request; the initial 0 lets the first
	/// visit request at once.
	/// </summary>
	public long m_lNextUpdateTime = 0;

	void Start()
	{
		m_CodeField.Text = g_InviteCode;
		// Rows must exist before UpdateInviteGiftList walks m_GiftList, so this order matters.
		InitInviteGiftPage();
		UpdateInviteGiftList();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void InitInviteGiftPage()
	{
		_INVITEGIFTDATA_ Data = null;
		if(_INVITEGIFTDATA_.g_NumberList.Count > 0)
		{
			_ITEMDATA_ ItemData;
			InviteCodeGift Scp;
			// Key is the invite count a row needs, shown in the condition text; value is the gift
			// data id.
			foreach (KeyValuePair<uint, uint> pair in _INVITEGIFTDATA_.g_NumberList)
			{
				Data = _INVITEGIFTDATA_.GetData(pair.Value);
				if(Data == null){continue;}

				GameObject Container = GData.dataLoadManager.LoadObjectWithCopy("InviteGiftContainer", "Data/GUI/RelationWnd/");
				m_GiftList.AddItem(Container.GetComponent<UIListItemContainer>());
				Scp = Container.GetComponent<InviteCodeGift>();

				Scp.m_uNumberIndex = pair.Key;
				Scp.m_Condition.Text = string.Format(_STRINGDATA_.GetData(3154).pString, pair.Key.ToString());

				for (int i = 0; i < 2; i ++ )
				{
					ItemData = _ITEMDATA_.GetData(Data.uGiftItem[i]);
					// An empty reward slot is left unfilled and its icon is shifted 20 units along
					// z.
					if(ItemData == null)
					{
						Scp.m_RewardIcon[i].transform.position += new Vector3(0, 0, 20);
					}
					else
					{
						Scp.m_RewardIcon[i].SetIcon(ItemData.uIcons[0]);
						Scp.m_RewardIcon[i].Text = Data.uGiftNum[i].ToString();
						Scp.m_ItemName[i].Text = ItemData.pName;
					}
				}
				
				Scp.m_GetGiftBtn.Text = _STRINGDATA_.GetData(3157).pString;
			}
		}
	}

	public void UpdateInviteGiftList()
	{
		InviteCodeGift Scp = null;
		for (int i = 0; i < m_GiftList.Count; i ++)
		{
			Scp = m_GiftList.GetItem(i).gameObject.GetComponent<InviteCodeGift>();
			if(Scp != null)
			{
				// Equal counts as reached: with m_uNumber 3, a threshold of 5 stays unreached with
				// the overlay at z -3, while 3 is reached and the overlay goes to z 5.
				if(Scp.m_uNumberIndex > m_uNumber)
				{
					Scp.m_GetGiftBtn.Text = _STRINGDATA_.GetData(3157).pString;
					Scp.m_Black.transform.localPosition = new Vector3(0, 0, -3);
					Scp.m_GetGiftBtn.scriptWithMethodToInvoke = this;
                    Scp.m_GetGiftBtn.methodToInvoke = "OnNotReached";
				}
				else
				{
					if(m_GiftCountList.Contains(Scp.m_uNumberIndex))
					{
						Scp.m_GetGiftBtn.Text = _STRINGDATA_.GetData(3155).pString;
						Scp.m_GetGiftBtn.scriptWithMethodToInvoke = this;
                        Scp.m_GetGiftBtn.methodToInvoke = "OnAlreadyGet";
					}
					else
					{
						Scp.m_GetGiftBtn.Text = _STRINGDATA_.GetData(3156).pString;
						// Only the claimable case routes the click to the row's own OnGetGift
						// rather than to this window.
						Scp.m_GetGiftBtn.scriptWithMethodToInvoke = Scp;
                        Scp.m_GetGiftBtn.methodToInvoke = "OnGetGift";
					}
					Scp.m_Black.transform.localPosition = new Vector3(0, 0, 5);
				}
			}
		}
	}

	void C2M_RequestInviteNum()
	{
		C2M_RequestInviteNum Packet = new C2M_RequestInviteNum();
		NetworkTask.PostPacket(Packet);
	}

	/// <summary>
	/// 0 hides the whole window; a page past m_Page.Length shows the window with every page off,
	/// and page 2 turns on m_Page[1].
	/// </summary>
	public void ShowPage(byte cPage)
	{
		if(cPage > 0){
			gameObject.SetActive(true);
			foreach (GameObject page in m_Page)
			{
				page.SetActive(false);
			}

			//重設顯示Page狀態
			if(cPage > 0 && cPage <= m_Page.Length)
				m_Page[cPage - 1].SetActive(true);	
		}else{
			gameObject.SetActive(false);
		}
	}

	IEnumerator C_ShowPage(byte cPage)
	{
		yield return new WaitForEndOfFrame();

		if(cPage > 0){
			gameObject.SetActive(true);
			foreach (GameObject page in m_Page)
			{
				page.SetActive(false);
			}
			
			//重設顯示Page狀態
			if(cPage > 0 && cPage <= m_Page.Length)
				m_Page[cPage - 1].SetActive(true);

			if(cPage == 2){
				// Example: a visit at time T sends the request and blocks further ones until T
				// plus one minute.
				if((m_lNextUpdateTime < System.DateTime.Now.Ticks))
				{
					m_lNextUpdateTime = System.DateTime.Now.AddMinutes(1).Ticks;
					C2M_RequestInviteNum();
				}
			}
		}else{
			gameObject.SetActive(false);
		}	
	}
	/// <summary>
	/// The page handlers below all go through C_ShowPage: close shows 0, reward 2, quit 3 and info
	/// 1.
	/// </summary>
	void CloseWnd()
	{
		StartCoroutine(C_ShowPage(0));
	}
	
	void OnPageReward()
	{
		StartCoroutine(C_ShowPage(2));
	}
	
	void OnPageQuit()
	{
		StartCoroutine(C_ShowPage(3));
	}
	
	void OnFieldChange()
	{
		m_CodeField.Text = g_InviteCode;
	}

	void OnPageInfo()
	{
		StartCoroutine(C_ShowPage(1));
	}

	/// <summary>
	/// Disconnects before telling the field task to leave, at once, so the server sees the quit first
	/// and the field does not take the closed link for a lost one.
	/// </summary>
	void OnQuit()
	{
		NetworkTask.PostPacket(new CMD_Disconnect());
		GData.PostMessage(TaskType.FieldTask, FieldTask.Message_preExit, null);
	}

	// 已領取過
	public void OnAlreadyGet()
	{
		FieldTask.ShowMessageBox(3163);
	}

	// 未達成
	public void OnNotReached()
	{
		FieldTask.ShowMessageBox(3162);
	}
}
