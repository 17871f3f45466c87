/*
 * Handles three draw actions: two post their request packet at once, while DrawVItem hands a
 * C2M_DrawVItem with an empty id to a text-field CommonWnd prompt that holds it. Each then closes
 * the window through the parent's MainStatus at end of frame.
 */
using UnityEngine;
using System.Collections;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.NetworkTasks;
using Oblefen.GameData;

public class VItemWnd : MonoBehaviour 
{	
	/// <summary>
	/// Changed only by ObjShow(bool); the toggle reads this flag, not the object's active state.
	/// </summary>
	private bool m_bShow;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	void DrawEventItem()
	{
		C2M_DrawEventItem packet = new C2M_DrawEventItem();
		NetworkTask.PostPacket(packet);
		StartCoroutine(CloseWnd());
	}
	
	void DrawVItem()
	{
		C2M_DrawVItem packet = new C2M_DrawVItem();
		packet.pVItemID = string.Empty;
		
		GameObject cfObj = GData.dataLoadManager.LoadObjectWithCopy("CommonWndTextField", "Data/GUI/CommonWnd/");
		CommonWnd commonWnd = cfObj.GetComponent<CommonWnd>();
		
		commonWnd.m_cType = 24;
		commonWnd.m_Text.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(2749).pString;
		commonWnd.m_protocol = packet;
		
		StartCoroutine(CloseWnd());
	}
	
	void DrawRItem()
	{
		C2M_DrawRItem packet = new C2M_DrawRItem();
		NetworkTask.PostPacket(packet);
		StartCoroutine(CloseWnd());
	}
	
	IEnumerator CloseWnd()
	{
		// The close is deferred to end of frame instead of running inside the handler, and it
		// needs a MainStatus on the parent transform.
		yield return new WaitForEndOfFrame();
		transform.parent.GetComponent<MainStatus>().CloseWnd();
	}
	
	public void ObjShow()
	{
		if(m_bShow)
			ObjShow(false);
		else
			ObjShow(true);
	}
	
	public void ObjShow(bool bShow)
	{
		if(bShow == true)
		{	
			gameObject.SetActive(true);
			m_bShow = true;
		}	
		else
		{	
			gameObject.SetActive(false);
			m_bShow = false;
		}
	}
}
