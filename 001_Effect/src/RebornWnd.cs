/*
 * Shows the two revival choices with their names filled in and sends a revive request for
 * whichever one the player picks.
 */
using UnityEngine;




public class RebornWnd : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
		
	public void	SetRebornString(Oblefen.GameData._STAGEDATA_ stagedata, Oblefen.GameData._ITEMDATA_ itemdata)
	{
		// String-table entries 301 and 302 are format strings; a null stage or item puts in an
		// empty name.
		m_RebornByMap.Text = string.Format(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(301).pString, stagedata != null ? stagedata.pName : string.Empty);
		m_RebornByItem.Text =string.Format(Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._STRINGDATA_>.GetData(302).pString, itemdata != null ? itemdata.pName : string.Empty);
	}
		
	public void	OnRebornByMap()
	{
		Solleren.Network.Protocols.GameClient.GameServer.RequestReborn req = new Solleren.Network.Protocols.GameClient.GameServer.RequestReborn();
		// Type 0 asks for the map revival and type 1 for the item revival.
		req.type = 0;
		Solleren.NetworkTasks.NetworkTask.PostPacket(req);
	}
	
	public void	OnRebornByItem()
	{
		Solleren.Network.Protocols.GameClient.GameServer.RequestReborn req = new Solleren.Network.Protocols.GameClient.GameServer.RequestReborn();
		req.type = 1;
		Solleren.NetworkTasks.NetworkTask.PostPacket(req);
	}
	
	public UIButton	m_RebornByMap;
	public UIButton	m_RebornByItem;
}
