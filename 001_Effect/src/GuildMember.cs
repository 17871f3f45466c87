/*
 * Fills one guild member row from m_MemberObj. UpdateMemberInfo shows the member's name, a rank
 * label picked by cRank, guild exp and level. It also shows the time since logout, in the largest
 * unit that is not zero. m_MemberObj must be assigned before UpdateMemberInfo runs. Start and
 * Update do nothing.
 */
using UnityEngine;
using Solleren;
using Solleren.Network;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.GameData;
using Solleren.NetworkTasks;

public class GuildMember : MonoBehaviour {

    public MemberObj m_MemberObj = null;

    public SpriteText m_Level = null;
    public SpriteText m_MemberName = null;
    public SpriteText m_Rank = null;
    public SpriteText m_Exp = null;
    public SpriteText m_Time = null;
    public UIStateToggleBtn m_ToggleBtn = null;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void UpdateMemberInfo()
    {
        m_MemberName.Text = m_MemberObj.pName;
        // A cRank other than 0, 1 or 2 matches no case, so m_Rank keeps whatever text it had
        // before.
        switch (m_MemberObj.cRank)
        {
            case 0:
                m_Rank.Text = _STRINGDATA_.GetData(2008).pString;
                break;
            case 1:
                m_Rank.Text = _STRINGDATA_.GetData(2009).pString;
                break;
            case 2:
                m_Rank.Text = _STRINGDATA_.GetData(2010).pString;
                break;
        }
        m_Exp.Text = m_MemberObj.GuildExp.ToString();
        m_Level.Text = m_MemberObj.cLevel.ToString();

        // lLogoutTime is compared with DateTime.Now.Ticks, so it is in 100-nanosecond ticks. A
        // value of zero or less counts as having no logout time.
        if (m_MemberObj.lLogoutTime > 0)
        {
            // Dividing by 10,000,000 ticks gives whole seconds. From here on, "second" holds
            // minutes, then hours, then days, and so on, as each unit is divided out.
            int second = (int)((System.DateTime.Now.Ticks - m_MemberObj.lLogoutTime) / 10000000);
            second /= 60;
            int minute = second % 60;
            second /= 60;
            int hour = second % 24;
            second /= 24;
            // A month is counted as 30 days and a year as 12 such months. For example, 90061
            // seconds gives 1501 minutes (minute 1), then 25 hours (hour 1), then 1 day, so the
            // days string is shown with 1.
            int days = second % 30;
            second /= 30;
            int month = second % 12;
            int year = second / 12;

            // Only the largest non-zero unit is shown, and any smaller remainder is dropped.
            if (year > 0)
            {
                m_Time.Text = string.Format(_STRINGDATA_.GetData(2011).pString, year);
            }
            else if (month > 0)
            {
                m_Time.Text = string.Format(_STRINGDATA_.GetData(2012).pString, month);
            }
            else if (days > 0)
            {
                m_Time.Text = string.Format(_STRINGDATA_.GetData(2013).pString, days);
            }
            else if (hour > 0)
            {
                m_Time.Text = string.Format(_STRINGDATA_.GetData(2014).pString, hour);
            }
            else if (minute > 0)
            {
                m_Time.Text = string.Format(_STRINGDATA_.GetData(2015).pString, minute);
            }
            else
            {
                // Less than a minute uses the same string as the case with no logout time.
                m_Time.Text = _STRINGDATA_.GetData(2016).pString;
            }
        }
        else
        {
            m_Time.Text = _STRINGDATA_.GetData(2016).pString;
        }
    }
}
