/*
 * Fills a loading screen with a random hint and a randomly dressed walking avatar once the game
 * data they need is loaded. Update polls every frame: the hint is set when the string table
 * answers, the avatar is built when item and job data answer, and its weapon slots are hidden once
 * the preview model exists. Flags make each step run once and gate OnHintButton, which swaps the
 * hint and plays a random animation. On destroy the data cache is cleared and unused assets are
 * unloaded.
 */
using UnityEngine;
using Oblefen.GameData;
using Oblefen;

using Solleren;
using Solleren.Characters;
using Solleren.Network.Protocols;


public class LoadingAnime : MonoBehaviour 
{
	public UIButton m_HintButton;
	public EquipmentAvatarPreviewRoom m_AvatarPreview;

	bool m_bInitChar;
	bool m_bInitCharWeaponInvis;
	bool m_bInitText;

	public CharacterCreator m_CharacterCreator;
	_JOBDATA_ defaultJOB;

	public void Start () 
	{
	}
	
	// Update is called once per frame
	void Update() 
	{
		if( m_bInitText == false )
		{
			// String 3242, the upper bound of the hint range, is polled as the sign that the table
			// has loaded.
			if( _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)3242 ) != null )
			{
				m_HintButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)Oblefen.Random.GetRandomInt( 3201, 3242 ) ).pString;
				m_bInitText = true;
			}
		}

		if( m_bInitChar == false )
		{
			if( _GAMEDATA_<uint, _ITEMDATA_>.GetData( (uint)71001 ) != null )
			{
				defaultJOB = _GAMEDATA_<uint, _JOBDATA_>.GetData( 1 );
				if( defaultJOB != null )
				{
					m_AvatarPreview.m_CharacterCreator = m_CharacterCreator;
					m_bInitChar = true;

					// The sex value is passed to GetOutLookID so head, back and suit follow each
					// item's sex limit.
					byte cSex = (byte)Oblefen.Random.GetRandomInt( 0, 1 );
					EquipmentInfomation equipInfo = new EquipmentInfomation();
					equipInfo.Face = 0;
					equipInfo.Hair = (uint)( Oblefen.Random.GetRandomInt( 1, 17 ) + Oblefen.Random.GetRandomInt(0,1)*128 );
					// Packs three channels, each drawn with bounds 50 and 255, into bits 16, 8 and
					// 0; 100, 150 and 200 give 0x6496C8.
					equipInfo.HairColor = (uint)( Oblefen.Random.GetRandomInt( 50, 255 )<<16 | Oblefen.Random.GetRandomInt( 50, 255 )<<8 | Oblefen.Random.GetRandomInt( 50, 255 ) );
					equipInfo.BirthDay = 0;
					equipInfo.Head = GetOutLookID( cSex, (byte)0 );
					equipInfo.Mask = 0;
					equipInfo.Back = GetOutLookID( cSex, (byte)2 );
					equipInfo.Suit = GetOutLookID( cSex, (byte)4 );
					equipInfo.Ride = 0;
					equipInfo.OffHand = 0;
					equipInfo.MainHand = 0;
					m_AvatarPreview.SetAvatarInfo( cSex, defaultJOB, equipInfo, 500.0f, PLAY_ANIME.WALK );
				}
			}
		}
		if( m_bInitCharWeaponInvis == false && m_bInitChar == true )
		{
			// The preview model may not exist yet, so this step retries on each frame until it
			// does.
			if( m_AvatarPreview.AvatarPreview == null )
			{
				return;
			}
			Transform leftWeapon = m_AvatarPreview.AvatarPreview.GetOutLookEquipmentTransform( 8 );
			Transform rightWeapon = m_AvatarPreview.AvatarPreview.GetOutLookEquipmentTransform( 9 );
			if( leftWeapon != null )
			{
				leftWeapon.gameObject.SetActive( false );
			}
			if( rightWeapon != null )
			{
				rightWeapon.gameObject.SetActive( false );
			}
			m_bInitCharWeaponInvis = true;
		}
	}

	void OnHintButton()
	{
		if( m_bInitText == true )
		{
			m_HintButton.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData( (uint)Oblefen.Random.GetRandomInt( 3201, 3242 ) ).pString;
		}

		if( m_bInitChar == true )
		{
			if( _GAMEDATA_<uint, _JOBDATA_>.GetData( 1 ) != null )
			{
				PLAY_ANIME ani = PLAY_ANIME.IDLE;
				switch( Oblefen.Random.GetRandomInt(0,7) )
				{
				case 0:
					ani = PLAY_ANIME.IDLE;
					break;
				case 1:
					ani = PLAY_ANIME.WALK;
					break;
				case 2:
					ani = PLAY_ANIME.SIT;
					break;
				case 3:
					ani = PLAY_ANIME.MU;
					break;
				case 4:
					ani = PLAY_ANIME.MF;
					break;
				case 5:
					ani = PLAY_ANIME.EMOT_SET_04;
					break;
				case 6:
					ani = PLAY_ANIME.EMOT_SET_07;
					break;
				case 7:
					ani = PLAY_ANIME.EMOT_SET_19;
					break;
				}
				// Plays on defaultJOB, set in Update, not on the job looked up above.
				m_AvatarPreview.SetCurrentTo( defaultJOB, ani, PLAY_ANIME.NONE, WrapMode.Loop, false, 0.3f, 0.3f );
			}
		}
	}

	void OnDestroy()
	{
		GData.dataLoadManager.DestroyAllCache( -1.0f );
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Draws an ID from the range for cType and keeps it if the item allows either sex (limit 2) or
	/// cSex. Only type 4 recovers a mismatch: for cSex 0 it tries the ID plus 5000, so 60101
	/// becomes 65101 if that item exists, or else a random ID drawn with bounds 60001 and 60012.
	/// Type 4 also takes that random fallback when the item is missing. Unknown types and other
	/// failures return 0.
	/// </summary>
	uint GetOutLookID( byte cSex, byte cType )
	{
		byte nSex = 2;
		_ITEMDATA_ itemdata = null;

		uint nItemID = 0;
		switch( cType )
		{
		case 0:
			{
				nItemID = (uint)Oblefen.Random.GetRandomInt( 50001, 50051 );
			}
			break;
		case 1:
			{
				nItemID = (uint)Oblefen.Random.GetRandomInt( 71001, 71016 );
			}
			break;
		case 2:
			{
				nItemID = (uint)Oblefen.Random.GetRandomInt( 55001, 55029 );
			}
			break;
		case 4:
			{
				nItemID = (uint)Oblefen.Random.GetRandomInt( 60101, 60129 );
			}
			break;
		default:
			return 0;
		}

		itemdata = _GAMEDATA_<uint, _ITEMDATA_>.GetData( nItemID );
		if( itemdata != null )
		{
			nSex = (byte)itemdata.GetOutLookSexLimit();
			if( nSex == 2 || nSex == cSex )
			{
				return nItemID;
			}
			else
			{
				switch( cType )
				{
				case 4:
					{
						if( cSex == 0 && _GAMEDATA_<uint, _ITEMDATA_>.GetData( nItemID+5000 ) != null )
						{
							return nItemID+5000;
						}
						return (uint)Oblefen.Random.GetRandomInt( 60001, 60012 );
					}
				default:
					return 0;
				}
			}
		}
		else
		{
			switch( cType )
			{
			case 4:
				return (uint)Oblefen.Random.GetRandomInt( 60001, 60012 );
			default:
				return 0;
			}
		}	
	}
}
