/*
 * Moves and decorates a character in the field. Move accumulates movement between frames, and
 * Update applies it once, refreshes the shadow, and picks a touch-tip icon from the virtual pad's
 * current move handler or the focused magic. Simplified swaps the avatar's renderers and animation
 * for a single copied object textured with the first render texture. The title and touch-tip
 * setters create or destroy a label or button parented to the character, and OnDestroy releases
 * all of these. Start needs a CharacterShadowComponent in the children, and m_NPC must be set
 * before a tip or title is created.
 */
using Effect.Function;
using Oblefen.GameData;
using Solleren;
using Solleren.Roots;
using Solleren.Characters;
using Solleren.FieldTasks;
using Solleren.GUI;
using VirtualPad = Solleren.GUI.VirtualPad;
using System.Collections;
using UnityEngine;

/// <summary>
/// Per-character state for the simplified display: RT_COUNT render-texture slots, of which slot 0
/// becomes the simplified object's texture, and the avatar whose renderers are toggled.
/// </summary>
public class SimplifyData
{
	public const int RT_COUNT = 2;
	public GameObject gameObject = null;
	public AvatarRoot avatar = null;
	public RenderTexture[] m_RT = new RenderTexture[RT_COUNT];
	public int m_nRTIndex = 0;
	public string m_pCurAnim = string.Empty;
	public float m_fCurTime = 0f;
}

public class FilController : MonoBehaviour {
	public enum TitleType
	{
		None = 0,
		Name = 1,
		Job = 2,
		Guild = 3
	}
	public enum TouchTipType
	{
		None = 0,
		GroupTip = 1,
		FriendTip = 2,
		SkillTip = 3,
		GuildTip = 4,
		TradeTip = 5
	}
	
	/// <summary>
	/// Movement gathered from Move calls since the last Update. For example, Move(0.1,0,0) twice
	/// moves the character 0.2 along x at the next Update.
	/// </summary>
	private Vector3 sumMovement = Vector3.zero;
	public Vector3 center = Vector3.zero;
	public float stepOffset;
	public bool grounded = false;
	
	public NPCCharacter m_NPC;
	private FieldTask m_Field;
	private bool m_bSimplified = false;
	private CharacterShadowComponent characterShadowComponent;
	
	private SimplifyData m_SimplifyData = new SimplifyData();
	
	private GameObject m_SimplifyObject = null;

	public bool Simplified
	{
		get { return m_bSimplified; }
		set 
		{
			// Turning on with no object yet first drops the flag. The setter then returns, leaving
			// it false, if any render-texture slot is null or the copy fails; the object is
			// created once and reused afterwards.
			if(value && m_SimplifyObject==null)
			{
				m_bSimplified = false;
				foreach(RenderTexture rt in m_SimplifyData.m_RT)
				{
					if(rt==null)
					{
						return;
					}
				}
				
				m_SimplifyObject = GData.dataLoadManager.LoadObjectWithCopy(80010);
				if(m_SimplifyObject == null)
				{
					return;
				}
				m_SimplifyObject.SetActive(false);
				m_SimplifyObject.name = this.name+"_Simplified";
				m_SimplifyObject.renderer.material.shader = Shader.Find("FY/ColorCutout");
				m_SimplifyObject.renderer.material.SetTexture("_MainTex",m_SimplifyData.m_RT[0]);
			}
			m_bSimplified = value;
			// Visibility changes only when the flag differs from the object's active state, so
			// repeated sets do nothing. The avatar must be set through SetAvatarRoot by then,
			// because its renderers and the animation are switched to the opposite of the flag.
			if(m_SimplifyObject!=null && m_bSimplified!=m_SimplifyObject.activeInHierarchy)
			{
				m_SimplifyObject.SetActive(m_bSimplified);
				foreach(Renderer r in m_SimplifyData.avatar.m_BackupRenderer)
				{
					r.enabled = !m_bSimplified;
				}
				if(animation!=null)
					animation.enabled = !m_bSimplified;
			}
		}
	}

	public void SetSimplifyColor(float r, float g, float b)
	{
		if(m_SimplifyObject!=null)
		{
			m_SimplifyObject.renderer.material.SetColor("_Color",new Color(r,g,b));
		}
	}
		
	void Awake()
	{
		for(int i=0;i<m_SimplifyData.m_RT.Length;i++)
		{
			m_SimplifyData.m_RT[i] = null;
		}
		
		// Records the host object in the shared SimplifyData.
		m_SimplifyData.gameObject = gameObject;
	}
	
	// Use this for initialization
	void Start () {
		sumMovement = Vector3.zero;
		characterShadowComponent = GetComponentInChildren<CharacterShadowComponent>();
		// Called without a null check, so a character lacking the shadow component fails here.
		characterShadowComponent.Show();
		m_Field = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
	}
	
	// Update is called once per frame
	void Update () {
		// Pending movement is applied once per frame and then cleared, so FuturePosition and the
		// real position agree right after Update.
		transform.position += sumMovement;
		sumMovement = Vector3.zero;
		
		if(characterShadowComponent!=null)
		{
			characterShadowComponent.UpdateFromField(transform.position);
		}
		
		// Tips are considered only when an NPC is attached and either this is not the player's own
		// controller or a magic is focused.
		if((GData.Self.CharacterController != this 
		|| m_Field.FocusMagic!=null) && m_NPC!=null)
		{
			// Delegate equality compares target and method, so each test matches when the pad's
			// current handler is that invite method of this field. The four invite tips apply only
			// to NPCs with neither monster nor pet data.
			if(m_NPC.MonsterData==null && m_NPC.PetData==null && m_Field.VirtualPadController.MainVirtualPad.UpdatedMoveVector==new VirtualPad.MoveVectorDelegate(m_Field.VirtualPadGroupInvite))
			{
				m_TouchTip = TouchTipType.GroupTip;
			}
			else if(m_NPC.MonsterData==null && m_NPC.PetData==null && m_Field.VirtualPadController.MainVirtualPad.UpdatedMoveVector==new VirtualPad.MoveVectorDelegate(m_Field.VirtualPadFriendInvite))
			{
				m_TouchTip = TouchTipType.FriendTip;
			}
			else if(m_NPC.MonsterData==null && m_NPC.PetData==null && m_Field.VirtualPadController.MainVirtualPad.UpdatedMoveVector==new VirtualPad.MoveVectorDelegate(m_Field.VirtualPadGuildInvite))
			{
				m_TouchTip = TouchTipType.GuildTip;
			}
			else if(m_NPC.MonsterData==null && m_NPC.PetData==null && m_Field.VirtualPadController.MainVirtualPad.UpdatedMoveVector==new VirtualPad.MoveVectorDelegate(m_Field.VirtualPadTradeInvite))
			{
				m_TouchTip = TouchTipType.TradeTip;
			}
			else if(m_Field.FocusMagic!=null)//Skill
			{
				// && binds tighter than ||, giving three cases: ENEMY on a non-monster, SELF on a
				// monster, or PET on a pet-type NPC. A focused magic matching none of them leaves
				// any existing tip in place.
				if(m_Field.FocusMagic.cTarget == Oblefen.GameData._MAGICDATA_.Target.ENEMY && m_NPC.MonsterData==null
				|| m_Field.FocusMagic.cTarget == Oblefen.GameData._MAGICDATA_.Target.SELF && m_NPC.MonsterData!=null
				|| m_Field.FocusMagic.cTarget == Oblefen.GameData._MAGICDATA_.Target.PET && m_NPC.type==NPC_TYPE.PET)
				{
					m_TouchTip = TouchTipType.SkillTip;
				}
			}
			else
			{
				DestroyTouchTipIcon();
			}
		}
		else
		{
			DestroyTouchTipIcon();
		}
	}
	
	void LateUpdate()
	{
	}
	
	/// <summary>
	/// Discarding pending movement keeps the next Update from adding it on top of the forced
	/// position.
	/// </summary>
	public void ForceSetPosition(Vector3 position)
	{
		transform.position = position;
		sumMovement = Vector3.zero;
		grounded = false;
	}
	
	public bool Move(Vector3 movement)
	{
		sumMovement += movement;
		return grounded;
	}
	
	/// <summary>
	/// Where the next Update will place the character if Move is not called again first.
	/// </summary>
	public Vector3 FuturePosition()
	{
		return transform.position + sumMovement;
	}
		
	void OnDestroy()
	{
		foreach(RenderTexture rt in m_SimplifyData.m_RT)
		{
			if(rt!=null)
			{
				Destroy(rt);
			}
		}
		
		if(m_SimplifyObject!=null)
		{
			Destroy(m_SimplifyObject);
		}
		
		DestroyTouchTipIcon();
		DestroyTitle();
	}
	
	public void SetAvatarRoot(AvatarRoot avatar)
	{
		m_SimplifyData.avatar = avatar;
	}
	
	public void SimplifyIdle(string animName,SimplifyCamera simpcam)
	{
		StartCoroutine(_SimplifyIdle(animName,simpcam));
	}
	
	IEnumerator _SimplifyIdle(string animName,SimplifyCamera simpcam)
	{
		yield break;
	}
	
	[SerializeField]
	private TitleType m_TitleVaue = TitleType.None;
	public TitleType m_Title
	{
		set
		{
			// None removes the label; setting the current value again does nothing, so the label
			// is not rebuilt.
			if(value==TitleType.None) DestroyTitle();
			else if(value!=m_TitleVaue)
			{
				if(!CreateTitle(value))
				{
					DestroyTitle();
				}
				m_TitleVaue = value;
			}
		}
		get
		{
			return m_TitleVaue;
		}
	}
	
	private SpriteText m_TextTitle = null;
	
	private void DestroyTitle()
	{
		if(m_TextTitle!=null)
		{
			Destroy(m_TextTitle.gameObject);
		}
		
		m_TitleVaue = TitleType.None;
	}
	
	/// <summary>
	/// Name, Job and Guild all produce the same label showing m_NPC.DisplayName; id only filters
	/// out None. The label sits 4.3 above the character, 4.5 toward negative z, at scale 0.015.
	/// </summary>
	private bool CreateTitle(TitleType type)
	{
	    uint id = 0;
		DestroyTitle();
		
		switch(type)
		{
		case TitleType.Name:
		case TitleType.Job:
		case TitleType.Guild:
			id = (uint)type;
			break;
		
		default:
			break;
		}
		
		if(id == 0)
		{
			return false;
		}
		
		GameObject obj = GData.dataLoadManager.LoadObjectWithCopy("TextTitle","Data/GUI/SystemWnd/");
		obj.name = this.name+"_Title";
		
		m_TextTitle = obj.GetComponent<SpriteText>();
		m_TextTitle.Text = m_NPC.DisplayName;
		
		m_TextTitle.transform.position = transform.position + new Vector3(0f,4.3f,-4.5f);
		m_TextTitle.transform.localScale = new Vector3(0.015f,0.015f,0.015f);
		
		Script_Functions.objAddChild(obj.gameObject,gameObject,1);
		
		return true;
	}
	
	private UIButton m_TouchTipIcon = null;
	
	[SerializeField]
	private TouchTipType m_TouchTipVaue = TouchTipType.None;
	public TouchTipType m_TouchTip
	{
		set
		{
			// Update assigns this every frame, and an unchanged value returns early, so the icon
			// is built only when the tip type changes.
			if(value ==  TouchTipType.None) DestroyTouchTipIcon();
			else if(value != m_TouchTipVaue)
			{
				if(!CreateTouchTip(value))
				{
					DestroyTouchTipIcon();
				}
				m_TouchTipVaue = value;
			}
		}
		get
		{
			return m_TouchTipVaue;
		}
	}
	
	private bool CreateTouchTip(TouchTipType type)
	{
		// A dead NPC gets no icon, and the setter then removes any old one.
		if(m_NPC.IsDead()) return false;
		uint id = 0;
		DestroyTouchTipIcon();
		// Every tip type loads the same object, so the type decides only whether an icon is made,
		// not which one.
		switch(type)
		{
		case TouchTipType.GroupTip:
			id = 80019;
			break;
		case TouchTipType.FriendTip:
			id = 80019;
			break;
		case TouchTipType.SkillTip:
			id = 80019;
			break;
		case TouchTipType.GuildTip:
			id = 80019;
			break;
		case TouchTipType.TradeTip:
			id = 80019;
			break;
		}
		
		if(id == 0)
		{
			return false;
		}
		
		GameObject obj = GData.dataLoadManager.LoadObjectWithCopy(id);
		obj.name = this.name+"_TouchTip";
		m_TouchTipIcon = obj.GetComponent<UIButton>();
		// Placed 0.1 toward negative z from the character before being parented and set to rotate
		// with the NPC.
		m_TouchTipIcon.transform.position = transform.position + new Vector3(0f,0f,-0.1f);
		
		Script_Functions.objAddChild(obj.gameObject,gameObject,1);
		
		Script_Functions.objRotationWith(m_NPC,m_NPC,obj.gameObject,Vector3.back,1f,4f);
		return true;
	}
	
	public void DestroyTouchTipIcon()
	{
		if(m_TouchTipIcon!=null)
		{
			Destroy(m_TouchTipIcon.gameObject);
		}
		
		m_TouchTipVaue = TouchTipType.None;
	}
	
	IEnumerator SimplifyWalk(string animName,SimplifyCamera simpcam)
	{
		yield break;
	}

}
