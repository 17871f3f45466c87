/*
 * Adds quest progress rows to a scroll list by cloning a hidden template container. Refresh tests
 * only the quest's first goal type. For type 3, the row shows the count from QuestWnd against
 * nGoalParam[nGID, 2]. For type 4, it shows the inventory total of item nGoalParam[nGID, 2]
 * against nGoalParam[nGID, 4], but only while m_bAddItem is set. Other goal types add nothing.
 */
using Oblefen.GameData;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;
using UnityEngine;

public class QuestP : MonoBehaviour 
{
	#region Const Field

	public UIListItemContainer m_Container;
	public UIScrollList m_List;
	#endregion

	/// <summary>
	/// Gates goal-type-4 rows. Refresh clears it after adding one, so a caller must set it again
	/// before each further row.
	/// </summary>
	public bool m_bAddItem;

	#region Public Method

	// Use this for initialization
	void Start () 
	{
		// The template stays hidden; each clone is activated before it is added.
		m_Container.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Refresh( uint uQuestID, int nGID )
	{
		Debug.Log( "nGID : " + nGID );
		// nGID selects the row of nGoalParam used for the target values, while the goal type is
		// always read from index 0.
		if( _GAMEDATA_<uint, _QUESTDATA_>.GetData( uQuestID ).cGoalType[0] == 3 )
		{
			UIListItemContainer q_q = (UIListItemContainer)Instantiate( m_Container );
			q_q.gameObject.SetActive( true );
			SpriteText q_Name = q_q.GetComponentInChildren<SpriteText>();
			// The current count comes from the quest state's nGoalParam[0], not from the static
			// quest data.
			q_Name.Text = _GAMEDATA_<uint, _QUESTDATA_>.GetData( uQuestID ).pName + " (" +  QuestWnd.GetQuest( uQuestID ).nGoalParam[0] + "/" + _GAMEDATA_<uint, _QUESTDATA_>.GetData( uQuestID ).nGoalParam[nGID, 2] +")";
			m_List.AddItem( q_q );
		}
		else if( _GAMEDATA_<uint, _QUESTDATA_>.GetData( uQuestID ).cGoalType[0] == 4 )
		{
			Debug.Log( "m_bAddItem : " + m_bAddItem );
			if( m_bAddItem )
			{
				UIListItemContainer q_q = (UIListItemContainer)Instantiate( m_Container );
				q_q.gameObject.SetActive( true );
				SpriteText q_Name = q_q.GetComponentInChildren<SpriteText>();
				q_Name.Text = _GAMEDATA_<uint, _QUESTDATA_>.GetData( uQuestID ).pName + " (" +  ItemWnd.GetItemTotalCount( (uint)_GAMEDATA_<uint, _QUESTDATA_>.GetData( uQuestID ).nGoalParam[nGID, 2] ) + "/" + _GAMEDATA_<uint, _QUESTDATA_>.GetData( uQuestID ).nGoalParam[nGID, 4] +")";
				m_List.AddItem( q_q );
				m_bAddItem = false;
			}
		}
	}
	#endregion
}
