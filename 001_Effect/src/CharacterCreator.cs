/*
 * Builds character avatars through an AvatarGenerator component on this GameObject, adding one
 * when absent. A prefab-id path creates one prefab, parents it here and records it in
 * characterPrefab. Equipment paths pack face, hair, equipment and job defaults into arrays of 4, 9
 * and 5 ids and end in one of two array overloads: one adds a shadow of size 0.5, the other adds
 * none. Shadows come from LoadShadowObjct, which instantiates the loader's prefab with
 * per-renderer material copies, and from SetShadowSize, which parents and scales that prefab under
 * the model.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren.Characters;
using Solleren.Roots;

/// <summary>
/// キャラクタのプレハブを生成するクラス
/// </summary>
public class CharacterCreator : MonoBehaviour
{
    /// <summary>
    /// The prefab-id overload appends the root of each model it builds here.
    /// </summary>
    public List<GameObject> characterPrefab = new List<GameObject>();

    const string EnemyNamePrefix = "BattleEnemy_";

    public AvatarRoot CreateCharacterObject(uint uPrefeb, float fShadow,out GameObject shadowobj)
    {
        shadowobj= null;
        // Ids below 40001, or at or above 600001, return null before any object is created, and
        // shadowobj stays null.
        if (uPrefeb < 40001 || uPrefeb >= 600001) { return null; }
        AvatarRoot avatar = new AvatarRoot();

        avatar.AvatarGenerator = this.gameObject.GetComponent<AvatarGenerator>();
        if (avatar.AvatarGenerator == null)
        {
            avatar.AvatarGenerator = this.gameObject.AddComponent<AvatarGenerator>();
        }
        avatar.CreateAvatar(uPrefeb);

        // CreateAvatar can leave m_primefield unset; returning here skips the shadow and parenting
        // steps that use its transform, and shadowobj stays null.
        if (avatar.m_primefield == null)
        {
            return null;
        }

        avatar.BackupMaterials();

        // The shadow is attached before the model is moved under this object, so SetShadowSize
        // reads the model's lossyScale as it is before reparenting.
        shadowobj = SetShadowSize(avatar.m_primefield.transform, fShadow);

        avatar.m_primefield.transform.parent = this.gameObject.transform;

        characterPrefab.Add(avatar.m_primefield);
        
        return avatar;
    }

    public AvatarRoot CreateCharacterObject(byte gender, _JOBDATA_ jobdata, Solleren.Network.Protocols.EquipmentInfomation equipInfo,out GameObject shadowobj)
    {
        uint[] primeIds = new uint[4] 
        {
            equipInfo.Face,
            equipInfo.Hair,
            equipInfo.HairColor,
            equipInfo.BirthDay
        };

        // Slot order for the array overloads: head, mask, back, ride, suit, off hand, an empty
        // slot, then main hand twice; index 7 keeps the main hand only when its item data exists
        // and IsDualWeapon holds for its type, else 0.
        uint[] outlookitemIds = new uint[9] 
        {
            equipInfo.Head, 
            equipInfo.Mask, 
            equipInfo.Back, 
            
            equipInfo.Ride, 
            equipInfo.Suit, 
            
            equipInfo.OffHand, 
            0, 
            
            (_GAMEDATA_<uint, _ITEMDATA_>.GetData(equipInfo.MainHand) != null && _ITEMDATA_.IsDualWeapon(_GAMEDATA_<uint, _ITEMDATA_>.GetData(equipInfo.MainHand).cType)) ? equipInfo.MainHand : (uint)0, 
            equipInfo.MainHand, 
        };

        // Job defaults use five slots: suit, shield, 0, the default weapon again only when it has
        // item data and is a dual weapon, and the default weapon.
        uint[] job = new uint[5] 
        {
            jobdata.uDefaultSuit,
            jobdata.uDefaultShield,
            0,
            (_GAMEDATA_<uint, _ITEMDATA_>.GetData(jobdata.uDefaultWeapon) == null) ? 0 : (_ITEMDATA_.IsDualWeapon(_GAMEDATA_<uint, _ITEMDATA_>.GetData(jobdata.uDefaultWeapon).cType) ? jobdata.uDefaultWeapon : 0), 
            jobdata.uDefaultWeapon
        };

        return CreateCharacterObject(gender, primeIds, job, outlookitemIds, true,out shadowobj);
    }

    /// <summary>
    /// The caller's arrays are copied by index, so ava_base needs at least 4 entries, equipoutlook
    /// 9 and job_outlook 5, or an IndexOutOfRangeException is thrown.
    /// </summary>
    public AvatarRoot CreateCharacterObject(byte gender, uint[] job_outlook, uint[] ava_base, uint[] equipoutlook, out GameObject shadowobj)
    {
        uint[] primeIds = new uint[4] 
        {  
            ava_base[0], 
            ava_base[1], 
            ava_base[2],
            ava_base[3]
        };

        uint[] outlookitemIds = new uint[9] 
        {
            equipoutlook[0], 
            equipoutlook[1], 
            equipoutlook[2], 
            
            equipoutlook[3], 
            equipoutlook[4], 
            
            equipoutlook[5], 
            equipoutlook[6], 
            
            equipoutlook[7], 
            equipoutlook[8], 
        };

        // Slots 2 and 3 are forced to 0, so job_outlook[2] and job_outlook[3] never reach the
        // avatar.
        uint[] job = new uint[5] 
        {
            job_outlook[0],
            job_outlook[1],
            0,
            0,
            job_outlook[4]
        };

        return CreateCharacterObject(gender, primeIds, job, outlookitemIds, true,out shadowobj);
    }

    /// <summary>
    /// Routes through the shadowless overloads, so NPC avatars get no shadow object.
    /// </summary>
    public AvatarRoot CreateCharacterObject(NPCCharacter NPCData)
    {
        return CreateCharacterObject(NPCData.m_cSex, NPCData.JobData, NPCData.equips);
    }

    public AvatarRoot CreateCharacterObject(byte gender, _JOBDATA_ jobdata, Solleren.Network.Protocols.EquipmentInfomation equipInfo)
    {
        uint[] primeIds = new uint[4] 
        {
            equipInfo.Face,
            equipInfo.Hair,
            equipInfo.HairColor,
            equipInfo.BirthDay
        };

        uint[] outlookitemIds = new uint[9] 
        {
            equipInfo.Head, 
            equipInfo.Mask, 
            equipInfo.Back, 
            
            equipInfo.Ride, 
            equipInfo.Suit, 
            
            equipInfo.OffHand, 
            0, 
            
            (_GAMEDATA_<uint, _ITEMDATA_>.GetData(equipInfo.MainHand) != null && _ITEMDATA_.IsDualWeapon(_GAMEDATA_<uint, _ITEMDATA_>.GetData(equipInfo.MainHand).cType)) ? equipInfo.MainHand : (uint)0, 
            equipInfo.MainHand, 
        };

        uint[] job = new uint[5] 
        {
            jobdata.uDefaultSuit,
            jobdata.uDefaultShield,
            0,
            (_GAMEDATA_<uint, _ITEMDATA_>.GetData(jobdata.uDefaultWeapon) == null) ? 0 : (_ITEMDATA_.IsDualWeapon(_GAMEDATA_<uint, _ITEMDATA_>.GetData(jobdata.uDefaultWeapon).cType) ? jobdata.uDefaultWeapon : 0), 
            jobdata.uDefaultWeapon
        };

        return CreateCharacterObject(gender, primeIds, job, outlookitemIds, true);
    }

    /// <summary>
    /// Unlike the prefab-id path, the model is neither parented under this object nor added to
    /// characterPrefab, and the shadow's half-extent is fixed at 0.5 world units.
    /// </summary>
    public AvatarRoot CreateCharacterObject(byte gender, uint[] primeIds, uint[] joboutlook, uint[] outlookitemIds, bool bReplace,out GameObject shadowobj)
    {
        AvatarRoot avatar = new AvatarRoot();

        avatar.AvatarGenerator = this.gameObject.GetComponent<AvatarGenerator>();
        if (avatar.AvatarGenerator == null)
        {
            avatar.AvatarGenerator = this.gameObject.AddComponent<AvatarGenerator>();
        }
        avatar.CreateAvatar(gender, primeIds, outlookitemIds,joboutlook);
        avatar.HairAttach();
        avatar.EquipmentAttach();
        avatar.BackupMaterials();

        shadowobj = SetShadowSize(avatar.m_primefield.transform, 0.5f);
        return avatar;
    }

    public AvatarRoot CreateCharacterObject(byte gender, uint[] primeIds, uint[] joboutlook, uint[] outlookitemIds, bool bReplace)
    {
        AvatarRoot avatar = new AvatarRoot();
        // m_bRebuild stays true only while the avatar is built, attached and backed up, and is
        // cleared before returning.
        avatar.m_bRebuild = true;
        avatar.AvatarGenerator = this.gameObject.GetComponent<AvatarGenerator>();
        if (avatar.AvatarGenerator == null)
        {
            avatar.AvatarGenerator = this.gameObject.AddComponent<AvatarGenerator>();
        }
        avatar.CreateAvatar(gender, primeIds, outlookitemIds, joboutlook);
        avatar.HairAttach();
        avatar.EquipmentAttach();
        avatar.BackupMaterials();
        avatar.m_bRebuild = false;
        return avatar;
    }

    public GameObject LoadShadowObjct()
    {
        GameObject shadowPrefab = GData.dataLoadManager.LoadShadow();

        if (shadowPrefab == null)
        {
            const string message = "CreateCharacter: shadow object is null";
            // A missing shadow prefab throws ArgumentException rather than yielding null, so
            // callers such as SetShadowSize get an exception.
            throw new ArgumentException(message);
        }


        var shadowObj = (GameObject)Instantiate(shadowPrefab);

        shadowObj.SetActive(true);
        shadowObj.name = shadowPrefab.name;

        {
            // シャドウオブジェクトのマテリアル複製
            foreach (Renderer renderer in shadowObj.GetComponentsInChildren<Renderer>(true))
	        {
                // Each renderer, including inactive ones, gets a new Material built from its
                // current one, so each shadow instance owns its materials.
                renderer.material = new Material(renderer.material);   
	        }
        }
        return shadowObj;
        }

    #region OutlookCharacterCreate

    public GameObject SetShadowSize(Transform Owner,float Scale)
    {

        var shadowobj = LoadShadowObjct();
        shadowobj.transform.parent = Owner;

        if (shadowobj == null)
        {
            return null;
	    }

        var shadowComponent = shadowobj.GetComponent<CharacterShadowComponent>();
        var shadowMesh = shadowComponent.transform.GetComponent<MeshFilter>();

        // Sets x and z so the mesh's world half-extent equals Scale: Scale 0.5, owner lossyScale.x
        // 2 and extents.x 0.25 give localScale.x = 0.5 / 2 / 0.25 = 1, and 0.25 × 1 × 2 = 0.5; y
        // keeps its current value.
        shadowComponent.transform.localScale = new Vector3(Scale / Owner.lossyScale.x / shadowMesh.mesh.bounds.extents.x, shadowComponent.transform.localScale.y, Scale / Owner.lossyScale.z / shadowMesh.mesh.bounds.extents.z);
        return shadowobj;
    }


    #endregion OutlookCharacterCreate
}
