/*
 * Friend panel that slides sideways by m_fRadius. objScrollWnd starts the slide and, when the
 * panel is closed, rebuilds the scroll list as a title, online friends, a second title and
 * logged-in guild members other than the player; Update plays the slide over m_fDuration, then
 * snaps to the end position and flips m_bFLopen.
 */
using UnityEngine;

using Solleren.FieldTasks;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;

public class FriendListScript : MonoBehaviour {
	public	float m_fDuration = 0.1f;
	/// <summary>
	/// -10 is the idle marker: objScrollWnd only starts a slide from it, and Update returns to it
	/// when a slide ends.
	/// </summary>
	protected float m_fAnimCount = -10f;

	public MonoBehaviour m_ScrollOutBtn;
	public ChatControllerScript m_chatWnd;
	protected Vector3 m_Vector3;

	public UIScrollList m_FScrollList;
	public GameObject[] m_titleText;

	public float m_fRadius;
	public bool m_bFLopen = false;

	protected string[] m_sFriendName;
	protected string[] m_sGuildMemberName;
	
	// Use this for initialization
	void Start () {
		// Closed home position; the open position is this plus m_fRadius on x.
		m_Vector3 = this.transform.position;

		m_ScrollOutBtn.gameObject.SetActive(true);
	}

	void OnEnable()
	{

		// Hides the title templates; objScrollWnd shows active copies of them instead.
		for (int i = 0; i < m_titleText.Length; i++)
		{
			m_titleText[i].gameObject.SetActive(false);
		}
	}

	public void objScrollWnd()
	{
		m_chatWnd.CloseAllList();

		if( m_fAnimCount == -10f)
		{
			m_fAnimCount = m_fDuration;
		}

		if(m_bFLopen == false)
		{
			GameObject gObject1 = (GameObject)Instantiate(m_titleText[0]);
			GameObject gObject2 = (GameObject)Instantiate(m_titleText[1]);

			gObject1.SetActive(true);
			gObject2.SetActive(true);

			if(m_FScrollList.Count != 0)
				m_FScrollList.ClearList(true);

			m_FScrollList.AddItem(gObject1.GetComponent<UIListItemContainer>());

			//貼上資料
			 foreach (var item in FriendGroupWnd.g_ClientFriendData)
			 {
				 if (item.Value.cOnLineStatus == 1)
					 CreateNewContactNode(item.Key);
			 }

			 FieldTask field = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

			m_FScrollList.AddItem(gObject2.GetComponent<UIListItemContainer>());

			 if (field.m_StatusObject.m_GuildWnd.m_Members != null)
			 {
                 foreach (var item in field.m_StatusObject.m_GuildWnd.m_Members)
                 {
                     if (item.Value.pName != GData.Self.DisplayName && item.Value.lLogoutTime <= 0)
                    CreateNewContactNode(item.Value.pName);
                 }
			 }
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// Moves m_fRadius/m_fDuration per second, e.g. 200/0.1 = 2000 units a second, about six
		// frames at 60 fps; the last fraction is replaced by the snap below so the panel ends
		// exactly at its target.
		if( m_fAnimCount > Time.deltaTime )
		{
			if(m_bFLopen == true)
			{
				this.transform.Translate( -Time.deltaTime * m_fRadius/m_fDuration , 0, 0);
				m_fAnimCount -= Time.deltaTime;
			}
			else
			{
				this.transform.Translate( Time.deltaTime * m_fRadius/m_fDuration , 0, 0);
				m_fAnimCount -= Time.deltaTime;
			}
		}
		else if( m_fAnimCount > -10f )
		{
			if(m_bFLopen == true)
			{
				this.transform.position = m_Vector3;

				m_bFLopen = false;
			}
			else
			{
				this.transform.position = m_Vector3 + new Vector3( m_fRadius, 0 , 0);

				m_bFLopen = true;
			}

			m_fAnimCount = -10f;
		}
	}

	void CreateNewContactNode(string fName)
	{
		GameObject gObject = GData.dataLoadManager.LoadObjectWithCopy("FriendListContainer","Data/GUI/ChatAnother/");
		FriendListContainerScript container = gObject.GetComponent<FriendListContainerScript>();
		container.m_playerName.Text = fName;

		container.m_chatWnd = m_chatWnd.gameObject;
		container.m_FLWnd = this;

		m_FScrollList.AddItem( gObject.GetComponent<UIListItemContainer>());
	}
}
