/*
 * Runs an invite-code window whose pages are switched by ShowPage, where page 0 destroys the
 * window. Start opens page 1 and fills two reward slots with icon, count and name from the gift
 * found under key 1 in g_NumberList. A typed code other than six zeros moves to page 5 and is
 * posted in a C2E_InputInviteCode packet, as the skip page does with six zeros.
 */
using UnityEngine;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Oblefen.GameData;

public class InviteCodeTitle : MonoBehaviour {

    /// <summary>
    /// ShowPage indexes this array from 1, so page n is element n-1.
    /// </summary>
    public GameObject[] m_Page;                 // 页面

    public UIButton[] m_RewardIcon;           // 礼包内容图标
    public SpriteText[] m_ItemName;             // 礼包名称

    public UITextField m_CodeField;             // 邀请码输入框

	// Use this for initialization
	void Start () {

        ShowPage(1);                            // 显示第1个页面

        uint iGiftNum = 0;
        // 初始化礼包
        if (_INVITEGIFTDATA_.g_NumberList.TryGetValue(1, out iGiftNum))
        {
            _INVITEGIFTDATA_ pInviteGiftData = _GAMEDATA_<uint, _INVITEGIFTDATA_>.GetData(iGiftNum);

            if (pInviteGiftData != null)
            {
                // 一个礼包只能有2个礼物
                for (int i = 0; i < 2; i++)
                {
                    // Requires uGiftItem, uGiftNum, m_RewardIcon and m_ItemName to hold at least
                    // two entries each.
                    _ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(pInviteGiftData.uGiftItem[i]);
                    if (pItemData == null)
                    {
                        // A slot with no item data is left unfilled and shifted 20 units along z.
                        m_RewardIcon[i].transform.position = m_RewardIcon[i].transform.position + new Vector3(0,0,20);
                        continue;
                    }

                    // 设置图标
                    m_RewardIcon[i].SetIcon(pItemData.uIcons[0]);
                    // 设置数量
                    m_RewardIcon[i].Text = pInviteGiftData.uGiftNum[i].ToString();
                    // 设置名称
                    m_ItemName[i].Text = pItemData.pName;                    
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // 显示页面
    public void ShowPage(byte cPage)
    {        
        // 隐藏所有页面
        foreach (GameObject pPage in m_Page)
        {
            pPage.SetActive(false);
        }
        // For example, ShowPage(4) activates m_Page[3], while a number above Length leaves every
        // page hidden.
        if (cPage > 0 && cPage <= m_Page.Length)
        {
            m_Page[cPage-1].SetActive(true);        // 显示指定页
        }
        // 跳页0为关闭
        if (cPage == 0)
            CloseWnd();
    }

    // Page1
    private void PageCode_Skip()
    {
        // 进入领取礼包页
        ShowPage(4);
    }

    private void PageCode_OK()
    {
        // Six zeros skip straight to page 4 and send no packet.
        if(m_CodeField.Text == "000000")
        {
            ShowPage(4);
        }
        else
        {
            // 发送邀请码
            ShowPage(5);
            C2E_InputInviteCode pPacket = new C2E_InputInviteCode();
            pPacket.pInvitedCode = m_CodeField.Text;

            NetworkTask.PostPacket(pPacket);
        }         
    }
    
    private void PageSkip_Return()
    {
        // 返回第1页
        ShowPage(1);
    }

    private void PageSkip_Skip()
    {
        ShowPage(5);
        C2E_InputInviteCode pPacket = new C2E_InputInviteCode();
        // Unlike PageCode_OK, skipping here posts six zeros to the server.
        pPacket.pInvitedCode = "000000";
        NetworkTask.PostPacket(pPacket);     
    }
    private void PageGet_OK()
    {
        CloseWnd();
    }

    private void PageError_Return()
    {
        // 返回第1页
        ShowPage(1);
    }
    
    private void CloseWnd()
    {
        // Destroys the whole GameObject, not just this component.
        DestroyObject(gameObject);
    }
}
