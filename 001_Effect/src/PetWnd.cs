/*
 * Shows the current pet's stats from GData.PetParams in text fields and progress bars, and sends
 * pet commands to the server. UpdatePetWnd fills the stats in one pass. It loads the experience
 * thresholds for the current and next level before calling UpdateExpWnd, which depends on them.
 * Update recomputes loyalty every frame from the baseline stored by UpdateLoyalty. The handlers
 * post hold, AI-mode and feed requests; none of them changes local state.
 */
using UnityEngine;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Network.Protocols.Structure;
using Solleren.NetworkTasks;
using Oblefen.GameData;

public class PetWnd : MonoBehaviour
{
	public SpriteText m_PetName;
	public SpriteText m_Level;
	public SpriteText m_Loyalty;
	public SpriteText m_Repletion;
	public SpriteText m_Attack;
	public SpriteText m_Defend;
	public SpriteText m_MagicAttack;
	public SpriteText m_MagicDefend;
	public SpriteText m_Hit;
	public SpriteText m_Dodge;
	public SpriteText m_HP;
	public SpriteText m_SP;
	public SpriteText m_Exp;
	public UIProgressBar m_HPBar;
	public UIProgressBar m_MPBar;
	public UIProgressBar m_ExpBar;
	public UIRadioBtn[] m_AIBtn;
	[HideInInspector]
	public long m_qLastExp;
	[HideInInspector]
	public long m_qNextExp = 1;
	
	/// <summary>
	/// Baseline loyalty and the gameMainTotalTime at which it was set; Update derives current
	/// loyalty from the time elapsed since then.
	/// </summary>
	protected float m_fBeginLoyalty;
	protected float m_fBeginLoyaltyTime;
	
	private void Awake()
	{
		gameObject.SetActive( false );
		transform.position += new Vector3( 0.0f, 0.0f, -50.0f );
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		if( null == GData.PetParams )
			return;
		
		// Loyalty moves one unit per unit of elapsed time: up while repletion is positive, down
		// once it is zero. For example, baseline 1000 set at time 10 gives 1030 at time 40 when
		// fed, and 970 when not.
		if( GData.PetParams.repletion > 0 )
			GData.PetParams.loyalty = m_fBeginLoyalty + GData.gameMainTotalTime - m_fBeginLoyaltyTime;
		else
			GData.PetParams.loyalty = m_fBeginLoyalty - GData.gameMainTotalTime + m_fBeginLoyaltyTime;
		if( GData.PetParams.loyalty > 60000.0f )
			GData.PetParams.loyalty = 60000.0f;
		else if( GData.PetParams.loyalty < 0.0f )
			GData.PetParams.loyalty = 0.0f;
		
		// The cast truncates before the integer math, so 30000.7 becomes 30000*100/60000 = 50.
		// After the clamp the product is at most 6,000,000, which fits in uint.
		uint nLoyalty = ((uint)GData.PetParams.loyalty * 100) / 60000;
		m_Loyalty.Text = nLoyalty.ToString();
	}
	
	public void UpdateLoyalty( float begin_loyalty )
	{
		m_fBeginLoyalty = begin_loyalty;
		m_fBeginLoyaltyTime = GData.gameMainTotalTime;
	}
	
	public void UpdatePetWnd()
	{
		if( null == GData.PetParams )
			return;
		
		// Looked up by the pet's id. On a miss the name is cleared and the previous experience
		// thresholds are kept.
		_PETDATA_ pet_item = _GAMEDATA_<uint, _PETDATA_>.GetData( (uint)GData.PetParams.pet );
		
		if( null == pet_item )
			m_PetName.Text = string.Empty;
		else
			m_PetName.Text = pet_item.pName;
		m_Level.Text = GData.PetParams.level.ToString();
		m_Attack.Text = GData.PetParams.attack.ToString();
		m_Defend.Text = GData.PetParams.defend.ToString();
		m_MagicAttack.Text = GData.PetParams.magic_attack.ToString();
		m_MagicDefend.Text = GData.PetParams.magic_defend.ToString();
		m_Hit.Text = GData.PetParams.hit.ToString();
		m_Dodge.Text = GData.PetParams.dodge.ToString();
		
		UpdateHPWnd( GData.PetParams.hp, GData.PetParams.max_hp );
		UpdateMPWnd( GData.PetParams.mp, GData.PetParams.max_mp );
		
		if( null != pet_item )
		{
			// Must come before UpdateExpWnd, which reads both thresholds.
			m_qLastExp = pet_item.ExpData.GetExp( GData.PetParams.level );
			m_qNextExp = pet_item.ExpData.GetExp( (byte)(GData.PetParams.level + 1) );
		}
		UpdateExpWnd( GData.PetParams.exp );
		
		m_Repletion.Text = GData.PetParams.repletion.ToString();
		// A notice is posted on every call made while repletion is zero, with the pet name
		// formatted into string 738.
		if( 0 == GData.PetParams.repletion )
		{
			string sText = string.Format( _GAMEDATA_<uint, _STRINGDATA_>.GetData( 738 ).pString, m_PetName.Text );
			((Solleren.FieldTasks.FieldTask)GData.GetTask( Solleren.Tasks.Base.TaskType.FieldTask )).m_StatusObject.m_InstantMsgWnd.CreateNewDialog( _GAMEDATA_<uint, _STRINGDATA_>.GetData( 711 ).pString, sText, ChatControllerScript.ChatChannel.System );
		}
		
		// Only the button whose index equals PetParams.ai is turned on. Its defaultValue is set
		// too, so the selection persists as the default.
		for( int j = 0; j < m_AIBtn.Length; j++ )
			m_AIBtn[j].Value = m_AIBtn[j].defaultValue =  (j == GData.PetParams.ai);
	}
	
	public void UpdateHPWnd( int hp, int max_hp )
	{
		// Negative hp is shown as 0 with an empty bar. Otherwise the bar is the hp ratio, e.g. 50
		// of 200 gives 0.25.
		if( hp < 0 )
		{
			m_HP.Text = "0";
			m_HPBar.Value = 0.0f;
		}
		else
		{
			m_HP.Text = hp.ToString();
			m_HPBar.Value = (float)hp / (float)max_hp;
		}
	}
	
	public void UpdateMPWnd( int mp, int max_mp )
	{
		m_SP.Text = mp.ToString();
		m_MPBar.Value = (float)mp / (float)max_mp;
	}
	
	public void UpdateExpWnd( long exp )
	{
		// Equal thresholds show 0 remaining and a full bar, avoiding a zero divisor. Otherwise,
		// with last 100, next 300 and exp 150, the text shows 150 remaining and the bar is 50/200
		// = 0.25.
		if( m_qLastExp == m_qNextExp )
		{
			m_Exp.Text = "0";
			m_ExpBar.Value = 1.0f;
		}
		else
		{
			m_Exp.Text = (m_qNextExp - exp).ToString();
			m_ExpBar.Value = (float)(exp - m_qLastExp) / (float)(m_qNextExp - m_qLastExp);
		}
	}
	
	void OnHold()
	{
		if( null == GData.PetParams )
			return;
		RequestHoldPet request = new RequestHoldPet();
		request.id = GData.PetParams.id;
		NetworkTask.PostPacket( request );
	}
	
	void OnAI0()
	{
		// The AI handlers differ only in the mode sent. The radio buttons change only when
		// UpdatePetWnd reads the new PetParams.ai.
		RequestPetAI request = new RequestPetAI();
		request.ai = 0;
		NetworkTask.PostPacket( request );
	}
	
	void OnAI1()
	{
		RequestPetAI request = new RequestPetAI();
		request.ai = 1;
		NetworkTask.PostPacket( request );
	}
	
	
	void OnAI2()
	{
		RequestPetAI request = new RequestPetAI();
		request.ai = 2;
		NetworkTask.PostPacket( request );
	}
	
	void OnRepletion()
	{
		// The predicate accepts only items whose item data has cType 40; items with no data entry
		// are rejected. A null result means no such item exists, so nothing is sent.
		DB_ITEM_DATA pet_food = ItemWnd.FindItemByFunc( delegate(DB_ITEM_DATA item ) {
			_ITEMDATA_ item_data = _GAMEDATA_<uint, _ITEMDATA_>.GetData( item.uItemID );
			if( null == item_data )
				return false;
			if( 40 == item_data.cType )
				return true;
			return false;
		});
		if( null == pet_food )
			return;
		RequestItemCommand request = new RequestItemCommand();
		// Command 1 is applied to the found item's slot, with both extra parameters set to -1.
		request.cCommand = 1;
		request.nSlot = pet_food.nSlot;
		request.nParam1 = -1;
		request.nParam2 = -1;
		NetworkTask.PostPacket( request );
	}
}
