/*
 * Builds and shows a 3D avatar preview under this object, dressed in stored equipment with any
 * previewed item laid over it. SetAvatarInfo and SetPreviewData store data and raise
 * m_bNeedUpdate. LateUpdate sees the flag and starts CreatePreviewRoom. That coroutine fades out
 * and destroys the old model, merges the preview slots into the base equipment, builds a new
 * avatar through m_CharacterCreator, fades it in and starts its animation through SetCurrentTo.
 * OnEnable requests a rebuild, and OnDisable stops coroutines, destroys the model and clears the
 * preview slots.
 */
using System;
using UnityEngine;
using System.Collections;

public class EquipmentAvatarPreviewRoom : MonoBehaviour
{
	[HideInInspector]	public	CharacterCreator	m_CharacterCreator;
	public	EquipmentButtonEx[]	m_EquipmentSlots;
	
	/// <summary>
	/// Current avatar root. Its m_primefield becomes m_PreviewPlayer, and CreatePreviewRoom calls
	/// SelfDestroy on it before building the next one.
	/// </summary>
	[HideInInspector]	public	Solleren.Roots.AvatarRoot	AvatarPreview;
		
	/// <summary>
	/// Clip names indexed by PLAY_ANIME. SetCurrentTo overwrites entries in place, so AnimaReset
	/// refills the defaults at every rebuild.
	/// </summary>
	protected string[]	playAnimeList;
	protected GameObject m_PreviewPlayer = null;
	
	/// <summary>
	/// CreatePreviewRoom sets LOADSTART when a rebuild begins and LOADING once the avatar data is
	/// settled. It sets LOADEND only after the new model has faded in and its materials are reset.
	/// </summary>
	protected enum	LODINGSTATES{
		NONE,
		LOADSTART,
		LOADING,
		LOADEND
	};
	protected LODINGSTATES m_LoadingStates = LODINGSTATES.NONE;
	
	[HideInInspector]	public	bool m_bNeedUpdate = false;
	[HideInInspector]	public	int	m_nAnim;
	
	//Avatar SetData
	protected bool m_IsInit = false;
	/// <summary>
	/// When true, CreatePreviewRoom builds only from data given to SetAvatarInfo, and it does
	/// nothing until that has been called.
	/// </summary>
	public bool 	m_bNoUseGData = false;
	byte m_cGender;
	Oblefen.GameData._JOBDATA_ m_Jobdata;
	Solleren.Network.Protocols.EquipmentInfomation m_EquipInfo;
	Solleren.Characters.PLAY_ANIME m_PlayAnime;
	float m_fSize;
	
	//이 툴팁에서만 지정할 장비
	Solleren.Network.Protocols.EquipmentInfomation m_PreviewEquipInfo = new Solleren.Network.Protocols.EquipmentInfomation();
	/// <summary>
	/// Set when SetPreviewData accepts an item. While it is true, CreatePreviewRoom keeps the
	/// stored avatar data instead of reloading it from GData.Self, which would clear the preview
	/// slots. It is cleared at the end of each rebuild.
	/// </summary>
	protected bool m_bPreviewChange = false;
	
	/// <summary>
	/// Stores the data and defers the rebuild to the next LateUpdate.
	/// </summary>
	public void SetAvatarInfo( byte gender, Oblefen.GameData._JOBDATA_ jobdata,
		Solleren.Network.Protocols.EquipmentInfomation equipInfo, float fSize, Solleren.Characters.PLAY_ANIME anime )
	{
		SetAvatarInfoInside( gender, jobdata, equipInfo, fSize, anime );
		
		m_bNeedUpdate = true;
	}
	
	/// <summary>
	/// Besides storing the data, this zeroes every preview slot, so any earlier previewed item is
	/// dropped.
	/// </summary>
	protected void SetAvatarInfoInside( byte gender, Oblefen.GameData._JOBDATA_ jobdata,
		Solleren.Network.Protocols.EquipmentInfomation equipInfo, float fSize, Solleren.Characters.PLAY_ANIME anime )
	{
		m_cGender = gender;
		m_Jobdata = jobdata;
		m_EquipInfo = equipInfo;
		m_fSize = fSize;
		m_PlayAnime = anime;
		
		m_IsInit = true;
		
		m_PreviewEquipInfo.Head = 0;
		m_PreviewEquipInfo.Face = 0;
		m_PreviewEquipInfo.Hair = 0;
		m_PreviewEquipInfo.Mask = 0;
		m_PreviewEquipInfo.Suit = 0;
		m_PreviewEquipInfo.Back = 0;
		m_PreviewEquipInfo.Ride = 0;
		m_PreviewEquipInfo.MainHand = 0;
		m_PreviewEquipInfo.OffHand = 0;
		m_PreviewEquipInfo.BirthDay = 0;
		m_PreviewEquipInfo.HairColor = 0;
	}
	
	/// <summary>
	/// Rejects an unknown item id, an item type with no equipment slot (-1), or any call made
	/// before avatar data exists. It then applies the job and gender limits before writing the item
	/// into its slot.
	/// </summary>
	public void SetPreviewData( uint uItemPreview )
	{
		Oblefen.GameData._ITEMDATA_ ItemData = Oblefen.GameData._ITEMDATA_.GetData( uItemPreview );
		if( null == ItemData )
		{
			return;
		}
		
		int slotNum = Oblefen.GameData._ITEMDATA_.EquipmentsSlotTable( ItemData.cType );
		if( -1 == slotNum ||
			null == m_EquipInfo ||
			null == m_Jobdata )
		{
			return;
		}
		
		bool bRet = false;
		// LimitReturn may overwrite this. The value 2 passes the gender test below for either
		// gender, while any other value must equal m_cGender; for example, 1 against gender 0 is
		// rejected.
		int	cJob  = 2;
		int	cLimitLv	= 0;
		int	nLimitStr = 0;
		int	JobFlag	= 0;
		
		bRet = Oblefen.GameData._ITEMDATA_.LimitReturn( ItemData, ref cLimitLv, ref cJob, ref nLimitStr, ref JobFlag );
		
		//ItemType이 Job 제한 타입인지.
		if( bRet &&
			Oblefen.GameData._ITEMDATA_.IsJobLimitedEquipment( ItemData.cType ) &&
			0 == ( Oblefen.GameData._ITEMDATA_.WeaponJobFlagTransform( ItemData.cType ) & m_Jobdata.uFlag ) )
		{
			Oblefen.Log.cOblefen.ErrorLog( "Preview : Item Preview isn't JobLimited.\nFunction[SetPreviewData]" );
			return;
		}
		
		//성별 제한이 있을 경우, 성별이 맞지 않으면 보여줘서는 안된다.
		if( 2 != cJob &&
			cJob != m_cGender )
		{
			Oblefen.Log.cOblefen.ErrorLog( "Preview : Gender Limited.\nFunction[SetPreviewData]" );
			return;
		}
		
		// Writes the item id into its slot of m_PreviewEquipInfo. On failure both flags stay
		// untouched and no rebuild is requested.
		if( !ItemWnd.EquipmentInfomationTrans( slotNum, ItemData.id, ref m_PreviewEquipInfo ) )
		{
			return;
		}
		
		m_bPreviewChange = true;
		m_bNeedUpdate = true;
	}
	
	// Use this for initialization
	void Start ()
    {
		// Sized to LIST_MAX so every index from 0 to LIST_MAX-1 is valid.
		playAnimeList = new string[(int)Solleren.Characters.PLAY_ANIME.LIST_MAX];

		AnimaReset ();
    }
	
	void AnimaReset()
	{
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.WALK] = "wk";
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.IDLE] = "fp";
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.HURT] = "dg";
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.MU] = "mu";
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.DEAD] = "ds";
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.MF] = "mf";
		// With an empty name, SetCurrentTo stops at its empty check unless the analysis call
		// supplies a name.
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.ATTACK01] = string.Empty;
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.ATTACK02] = string.Empty;
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.CP] = "cp";
		playAnimeList [(int)Solleren.Characters.PLAY_ANIME.SIT] = "st";
		playAnimeList[(int)Solleren.Characters.PLAY_ANIME.RESERVE_4] = "w02at00009";				// 대검
		playAnimeList[(int)Solleren.Characters.PLAY_ANIME.RESERVE_7] = "w02at00005";					// 오른손 지팡이
		playAnimeList[(int)Solleren.Characters.PLAY_ANIME.RESERVE_19] = "w03at00006";				// 활
	}
	
	
	/// <summary>
	/// Plays Type on the preview model and can queue QueuedType after it. It returns without effect
	/// when both types are equal, before Start has run, or when there is no model.
	/// </summary>
	public void SetCurrentTo(Oblefen.GameData._JOBDATA_ JobData, Solleren.Characters.PLAY_ANIME Type, Solleren.Characters.PLAY_ANIME QueuedType, WrapMode Mode, bool TryToStop, float FadeTime, float QueueFadeTime ) {
		
		if( Type == QueuedType ) return;
		if( playAnimeList == null ) return;
		if( m_CharacterCreator == null || m_PreviewPlayer == null || AvatarPreview == null) return;
		
        // The analysis result, based on the item in outlook slot 12 or else 17, replaces the list
        // entry. A later call therefore feeds in the previous result until AnimaReset restores the
        // default.
        playAnimeList[(int)Type] = GData.dataLoadManager.SpecialAnimationAnalysis(
				( AvatarPreview.m_OutLookEquipmentItem[ 12 ] != null ? AvatarPreview.m_OutLookEquipmentItem[ 12 ] : AvatarPreview.m_OutLookEquipmentItem[ 17 ] ),
				( byte )JobData.id,
				playAnimeList[(int)Type],
                Solleren.Characters.NPC_TYPE.AVATAR );

        if (playAnimeList[(int)Type] == string.Empty)
        {
            return;
        }
		
		
		
        if (Type == Solleren.Characters.PLAY_ANIME.NONE || Type == Solleren.Characters.PLAY_ANIME.LIST_MAX)
        {
            return;
        }
        
        m_nAnim = (int)Type;
		
		// 애니메이션이 Prefab에 불려지지 않았다면 Prefab에 그 애니메이션을 모두 붙인다.
		if (m_PreviewPlayer.animation[playAnimeList[m_nAnim]] == null)
        {
			// 이렇게 로드하면 일단 빠졌던 애니메이션을 삽입할 수 있다.
            
			AnimationClip Temp = GData.dataLoadManager.LoadAnimationClipData(
						AvatarPreview.SuitAnimationType,
				m_cGender,
				playAnimeList[m_nAnim] );
			
			// A missing clip is loaded by suit animation type and gender, then added under the
			// list name so the lookups that follow find it.
			if( Temp != null )
			{
				m_PreviewPlayer.animation.AddClip( Temp, playAnimeList[m_nAnim] );
			}
        }
		
        if (m_PreviewPlayer.animation[playAnimeList[m_nAnim]] != null)
        {
            // 그 모션 Glitter를 출력하기 위해서 필요하다.
            EffectAttributes EA = m_PreviewPlayer.gameObject.GetComponent<EffectAttributes>();
            // EffectAttributes holds the playing clip name, its speed and attribute flags, and it
            // is added on first use.
            if (EA == null)
            {
                EA = m_PreviewPlayer.gameObject.AddComponent<EffectAttributes>();
            }
			
			// With the idle-able attribute set, an IDLE request is ignored and the current clip
			// keeps playing.
			if( EA.GetAttributeType( Oblefen.Defines.EFFECTATTRIBUTES.SP_ATTRIB_INIDLEABLE )
				&& Type == Solleren.Characters.PLAY_ANIME.IDLE )
			{
				return;
			}
			
			// The previous clip goes back to speed 1, so a clip frozen earlier does not stay
			// paused.
			if( EA.m_PlayingClipName != string.Empty &&
				null != m_PreviewPlayer.animation[EA.m_PlayingClipName]	)
			{
				m_PreviewPlayer.animation[EA.m_PlayingClipName].speed = 1.0f;
                EA.m_fAnimaSpeed = 1.0f;
			}
			
			// Weapon and shield are hidden for index 0, DEAD and SIT, and shown for every other
			// clip.
			if(	m_nAnim == 0 || Type == Solleren.Characters.PLAY_ANIME.DEAD || Type == Solleren.Characters.PLAY_ANIME.SIT )
			{	
				Effect.Function.Script_Functions.objSetWeaponDisplay( AvatarPreview, false );
				Effect.Function.Script_Functions.objSetShiledDisplay( AvatarPreview, false );
			}
			else
			{
				Effect.Function.Script_Functions.objSetWeaponDisplay( AvatarPreview, true );
				Effect.Function.Script_Functions.objSetShiledDisplay( AvatarPreview, true );
			}
			
			EA.m_PlayingClipName = playAnimeList[m_nAnim];
			EA.m_fAnimaSpeed = 1.0f;
			
			if( TryToStop ) m_PreviewPlayer.animation.Stop();
            
			m_PreviewPlayer.animation[playAnimeList[m_nAnim]].wrapMode = Mode;
			// The freeze attribute sets speed 0, so the clip holds its first pose after the
			// crossfade.
			if( EA.GetAttributeType( Oblefen.Defines.EFFECTATTRIBUTES.SP_ATTRIB_FREEZE ) )
			{
				m_PreviewPlayer.animation[playAnimeList[m_nAnim]].speed = 0.0f;
			}
			else
			{
				m_PreviewPlayer.animation[playAnimeList[m_nAnim]].speed = 1.0f;
			}
			
			// A fade time of 0 uses Unity's default CrossFade length rather than an instant
			// switch.
			if( FadeTime == 0 )
			{
				m_PreviewPlayer.animation.CrossFade( playAnimeList[m_nAnim] );
			}
			else
			{
				m_PreviewPlayer.animation.CrossFade( playAnimeList[m_nAnim], FadeTime );
			}
			
			if( QueuedType != Solleren.Characters.PLAY_ANIME.NONE && QueuedType != Solleren.Characters.PLAY_ANIME.LIST_MAX )
			{
				int nQueuedAnim = ( int )QueuedType;

                if (m_PreviewPlayer.animation[playAnimeList[nQueuedAnim]] == null)
				{
                    AnimationClip Temp = GData.dataLoadManager.LoadAnimationClipData(
                        AvatarPreview.SuitAnimationType,
						m_cGender,
						playAnimeList[nQueuedAnim] );
					
                    if( Temp != null )
                    {
                        m_PreviewPlayer.animation.AddClip( Temp, playAnimeList[nQueuedAnim] );
                    }
				}

				// If the queued clip still cannot be loaded, the main clip keeps playing with
				// nothing queued after it.
				if( m_PreviewPlayer.animation[playAnimeList[nQueuedAnim]] == null )
				{
					return;
				}

				if( EA.GetAttributeType( Oblefen.Defines.EFFECTATTRIBUTES.SP_ATTRIB_FREEZE ) )
				{
					m_PreviewPlayer.animation[playAnimeList[nQueuedAnim]].speed = 0.0f;
				}
				else
				{
					m_PreviewPlayer.animation[playAnimeList[nQueuedAnim]].speed = 1.0f;
				}
				
				// CrossFadeQueued starts this clip only after the current one finishes.
				m_PreviewPlayer.animation.CrossFadeQueued( playAnimeList[nQueuedAnim], QueueFadeTime );
			}
        }		
	}
	
	public IEnumerator CreatePreviewRoom()
	{
		if( !m_IsInit && m_bNoUseGData )
		{
			yield break;
		}
		
		// Called from LateUpdate, the flag is still true here, because StartCoroutine runs the
		// body up to its first yield before LateUpdate clears it.
		if( m_bNeedUpdate )
		{
			m_LoadingStates = LODINGSTATES.LOADSTART;
		}
		else
		{
			yield break;
		}
		
		// The old model fades from 255 to 0 and is destroyed after 0.25 seconds.
		if( null != m_PreviewPlayer )
		{
			Effect.Function.Script_Functions.objSetShader( m_PreviewPlayer, "FY/DiffuseAlphaBlend" );
			Effect.Function.Script_Functions.objSetMixerFade( this, m_PreviewPlayer, (byte)255, (byte)0, 
				(uint)15, (uint)0 );
			yield return new WaitForSeconds( 0.25f );
			
			Destroy( m_PreviewPlayer );
		}
		
		if( AvatarPreview != null )
		{
			AvatarPreview.SelfDestroy();
		}
		
		AnimaReset();
		
		// Without a pending preview change, data come from GData.Self at size 600 playing IDLE.
		// With no job data, the coroutine stops here after the old model is already gone.
		if ( !m_bNoUseGData && null != GData.Self && m_bPreviewChange == false )
		{
			SetAvatarInfoInside( GData.Self.m_cSex, GData.Self.JobData, GData.Self.equips,
				600.0f, Solleren.Characters.PLAY_ANIME.IDLE );
		}
		else if( null == m_Jobdata )
		{
			yield break;
		}
		
		m_LoadingStates = LODINGSTATES.LOADING;
		
		// 투구 - 얼굴
		m_PreviewEquipInfo.Head			= ( 0 == m_PreviewEquipInfo.Head ) ? m_EquipInfo.Head : m_PreviewEquipInfo.Head;
		m_PreviewEquipInfo.Face			= ( 0 == m_PreviewEquipInfo.Face ) ? m_EquipInfo.Face : m_PreviewEquipInfo.Face;
		// 헤어 - 마스크
		m_PreviewEquipInfo.Hair			= ( 0 == m_PreviewEquipInfo.Hair ) ? m_EquipInfo.Hair : m_PreviewEquipInfo.Hair;
		m_PreviewEquipInfo.Mask			= ( 0 == m_PreviewEquipInfo.Mask ) ? m_EquipInfo.Mask : m_PreviewEquipInfo.Mask;
		// 옷 - 망토 - 탈 것
		m_PreviewEquipInfo.Suit			= ( 0 == m_PreviewEquipInfo.Suit ) ? m_EquipInfo.Suit : m_PreviewEquipInfo.Suit;
		m_PreviewEquipInfo.Back			= ( 0 == m_PreviewEquipInfo.Back ) ? m_EquipInfo.Back : m_PreviewEquipInfo.Back;
		m_PreviewEquipInfo.Ride			= ( 0 == m_PreviewEquipInfo.Ride ) ? m_EquipInfo.Ride : m_PreviewEquipInfo.Ride;
		// 주먹 - 근접무기 - 장거리 무기 - 보조무기
		m_PreviewEquipInfo.MainHand		= ( 0 == m_PreviewEquipInfo.MainHand ) ? m_EquipInfo.MainHand : m_PreviewEquipInfo.MainHand;
		m_PreviewEquipInfo.OffHand		= ( 0 == m_PreviewEquipInfo.OffHand ? m_EquipInfo.OffHand : m_PreviewEquipInfo.OffHand );
		// 생일도 필요함
		m_PreviewEquipInfo.BirthDay		= ( 0 == m_PreviewEquipInfo.BirthDay ) ? m_EquipInfo.BirthDay : m_PreviewEquipInfo.BirthDay;
		m_PreviewEquipInfo.HairColor	= ( 0 == m_PreviewEquipInfo.HairColor ) ? m_EquipInfo.HairColor : m_PreviewEquipInfo.HairColor;
		
		// A null result from CreateCharacterObject would throw at the next line.
		AvatarPreview = m_CharacterCreator.CreateCharacterObject(
			m_cGender,
			m_Jobdata,
			m_PreviewEquipInfo );
		
		m_PreviewPlayer = AvatarPreview.m_primefield;
		
		if( m_PreviewPlayer != null && null != m_Jobdata )
		{
			Effect.Function.Script_Functions.objSetShader( m_PreviewPlayer, "FY/DiffuseAlphaBlend" );
			// The new model fades in, from 0 to 255.
			Effect.Function.Script_Functions.objSetMixerFade( this, m_PreviewPlayer, (byte)0, (byte)255, 
				(uint)30, (uint)0 );
			
			// Parented at a fixed local offset, every renderer, including inactive ones, is moved
			// to the "GUI" layer. The model is then scaled uniformly by m_fSize and turned 240
			// degrees about Y.
			m_PreviewPlayer.transform.parent = transform;
			m_PreviewPlayer.transform.localPosition = Vector3.zero + new Vector3( 8.0f, -70.0f, -80.0f );
			
			Renderer[] RDR = m_PreviewPlayer.GetComponentsInChildren<Renderer>( true );
			foreach( Renderer RDRtemp in RDR )
			{
				RDRtemp.gameObject.layer = LayerMask.NameToLayer( "GUI" );
			}
			m_PreviewPlayer.transform.localScale = new Vector3( m_fSize, m_fSize, m_fSize );
			m_PreviewPlayer.transform.Rotate( new Vector3( 0.0f, 240.0f, 0.0f ) );
			
			// Starts m_PlayAnime looping with a 0.3-second fade and nothing queued.
			SetCurrentTo( m_Jobdata, m_PlayAnime, Solleren.Characters.PLAY_ANIME.NONE, WrapMode.Loop, false, 0.3f, 0.3f );
			
			// After half a second the fade shader is undone by resetting the materials.
			yield return new WaitForSeconds( 0.5f );
			Effect.Function.Script_Functions.objResetMaterial( m_PreviewPlayer );
			
			m_LoadingStates = LODINGSTATES.LOADEND;
		}
		
		// Cleared even when no model was built.
		m_bPreviewChange = false;
	}
	
	/// <summary>
	/// Requests made in the same frame merge into one rebuild.
	/// </summary>
	void LateUpdate()
	{
		if( m_bNeedUpdate )
		{
			StartCoroutine( CreatePreviewRoom() );
			m_bNeedUpdate = false;
		}
	}
	
	/// <summary>
	/// Drops any rebuild in progress and asks for a fresh one on the next LateUpdate.
	/// </summary>
	void OnEnable()
	{
		StopAllCoroutines();
		
		m_bNeedUpdate = true;
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
		
		if( null != m_PreviewPlayer )
		{
			Destroy( m_PreviewPlayer );
		}
		
		// Clearing the slots makes the next showing start from the base equipment.
		m_PreviewEquipInfo.Head = 0;
		m_PreviewEquipInfo.Face = 0;
		m_PreviewEquipInfo.Hair = 0;
		m_PreviewEquipInfo.Mask = 0;
		m_PreviewEquipInfo.Suit = 0;
		m_PreviewEquipInfo.Back = 0;
		m_PreviewEquipInfo.Ride = 0;
		m_PreviewEquipInfo.MainHand = 0;
		m_PreviewEquipInfo.OffHand = 0;
		m_PreviewEquipInfo.BirthDay = 0;
		m_PreviewEquipInfo.HairColor = 0;
	}
}
