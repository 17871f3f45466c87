/*
 * Shows a page of emote buttons and sends the chosen emote to the server. UpdateEmotBtns fills
 * five buttons from the icon table, starting at m_cPage times five. Each button handler turns its
 * slot into the same table index and passes it to EmotFunction, which builds and posts a
 * RequestEmot packet. ObjShow sets the panel's active state and keeps m_bShow in step with it.
 */
using UnityEngine;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.GameData;

public class QuickEmot : MonoBehaviour {
	public UIButton[] m_QuickEmotButton;
	public SpriteText[] m_QuickEmotText;

	/// <summary>
	/// Page offset: the table index is slot + m_cPage * 5, so page 1, slot 2 gives index 7.
	/// </summary>
	public int m_cPage = 0;

	bool m_bShow = false;

	/// <summary>
	/// EmotFunction takes the packet's emote id from these values as the remainder after 3000.
	/// </summary>
	uint[] m_uEmotIconID = {
							  3012u, 3013u,
							  3011u, 3010u,
							  3003u, 3008u,
							  3006u, 3002u,
							  3021u, 3020u, 3019u,
							  3001u, 3004u, 3005u,
							  3009u
			};

	/// <summary>
	/// Label string ids for the first eight table entries only, which is why UpdateEmotBtns checks
	/// for an index below 8.
	/// </summary>
	uint[] m_uEmotString = {
							   3059u, 3056u,
							   3057u, 3063u,
							   3061u, 3060u,
							   3058u, 3062u
			};

	#region Obj
	public void ObjShow(bool bShow)
	{
		if (bShow)
		{
			this.gameObject.SetActive(true);
			m_bShow = true;
		}
		else
		{
			this.gameObject.SetActive(false);
			m_bShow = false;
		}
	}

	/// <summary>
	/// Toggling relies on m_bShow matching the real active state, which holds while every change
	/// goes through ObjShow(bool).
	/// </summary>
	public void ObjShow()
	{
		if (m_bShow) ObjShow(false);
		else ObjShow(true);
	}
	#endregion

	void Start () {
		UpdateEmotBtns();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void EmotFunction(int num) {
		// An index past the end of the table, such as one reached from a high page, is ignored.
		if (num < 0 || num >= m_uEmotIconID.Length) return;

		// For example, 3012 gives 12; a remainder of zero means no emote and sends nothing.
		byte cEmotID = (byte)(m_uEmotIconID[num] % 3000);
		if (cEmotID == 0) return;

		RequestEmot packet = new RequestEmot();
		packet.cEmotID = cEmotID;
		// nParam carries the table index, not the emote id.
		packet.nParam = num;

		NetworkTask.PostPacket(packet);
	}

	#region QuickEmotBtns
	void QuickEmotBtn01() {
		EmotFunction(0 + m_cPage * 5);
	}

	void QuickEmotBtn02() {
		EmotFunction(1 + m_cPage * 5);
	}
	
	void QuickEmotBtn03() {
		EmotFunction(2 + m_cPage * 5);
	}

	void QuickEmotBtn04() {
		EmotFunction(3 + m_cPage * 5);
	}

	void QuickEmotBtn05() {
		EmotFunction(4 + m_cPage * 5);
	}

	void QuickEmotBtn06() {
		EmotFunction(5 + m_cPage * 5);
	}

	void QuickEmotBtn07() {
		EmotFunction(6 + m_cPage * 5);
	}

	void QuickEmotBtn08() {
		EmotFunction(7 + m_cPage * 5);
	}
	#endregion

	public void UpdateEmotBtns() {
		// Only five buttons are refreshed for each page.
		for (int i = 0; i < 5; i++) {
			if (i + m_cPage * 5 < m_uEmotIconID.Length && m_uEmotIconID[i + m_cPage * 5] != 0) {
				m_QuickEmotButton[i].SetIcon(m_uEmotIconID[i + m_cPage * 5]);

				if (i + m_cPage * 5 < 8)
					m_QuickEmotButton[i].Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(m_uEmotString[i + m_cPage * 5]).pString;
				else
					m_QuickEmotButton[i].Text = string.Empty;
			}
			else {
				// Empty or out-of-range slots get icon 16 and keep their previous text.
				m_QuickEmotButton[i].SetIcon(16u);
			}
		}
	}
}
