/*
 * Wraps one game item as two parts: a per-instance record (DB_ITEM_DATA) and a shared template
 * (_ITEMDATA_) found by item ID in the _GAMEDATA_ table. Accessors read directly from whichever
 * part holds the value. Restriction checks combine bits from both parts, so either can impose a
 * rule. Subclasses for equipment, weapons and appearance items override the virtual stat getters
 * and send them to the matching category getter on the template; the base returns 0 for each.
 */
using UnityEngine;
using Oblefen.GameData;
using Solleren;
using Solleren.Network;
using Solleren.Network.Protocols;
using Solleren.Network.Protocols.Structure;

public class ItemObject
{
	/// <summary>
	/// Instance record: count, slot, owner, binder, creation time, unique ID and per-instance
	/// flags; null when the object was built from a template or an ID.
	/// </summary>
	protected DB_ITEM_DATA m_DbItemData;
	/// <summary>
	/// Template shared by all items with one ID: name, icons, type, quality, price, weight and
	/// template flags.
	/// </summary>
	protected _ITEMDATA_ m_ItemData;
	
	public ItemObject ()
	{
		
	}
	
	/// <summary>
	/// Stores the record, then loads the template by the record's uItemID. A null record leaves
	/// both fields null; an unknown ID leaves m_ItemData null.
	/// </summary>
	public ItemObject (DB_ITEM_DATA ItemDBData)
	{
		if ( ItemDBData == null )
			return;
		
		SetItemDBData(ItemDBData);
		
		_ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(m_DbItemData.uItemID);
		
		if ( pItemData == null )
			return;
		
		SetItemData(pItemData);	
	}
	
	public ItemObject (_ITEMDATA_ ItemData)
	{
		if ( ItemData == null )
			return;
		
		SetItemData(ItemData);
	}
	
	public ItemObject (uint ItemDataID)
	{
		// ID 0 counts as no item and leaves both fields null.
		if ( 0 == ItemDataID )
			return;
			
		_ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(ItemDataID);
	
		if ( pItemData == null )
			return;
				
		SetItemData(pItemData);
	}

    /// <summary>
    /// Record accessors dereference m_DbItemData directly, so they require an object built from a
    /// DB record or given one through SetItemDBData.
    /// </summary>
    public byte GetItemStorageType()
	{
		return m_DbItemData.cStorageType;
	}
	
	public uint GetItemCount()
	{
		return m_DbItemData.uItemCount;
	}

	public uint GetMaxCount()
	{
		// The stack limit comes from the template's type through the static
		// _ITEMDATA_.GetItemCountMax, not from the instance.
		return _ITEMDATA_.GetItemCountMax(m_ItemData.cType);
	}
	
	public ulong GetItemUniqueID()
	{
		return m_DbItemData.lUniqueID;
	}
	
	public int GetItemSlot()
	{
		return m_DbItemData.nSlot;
	}
	
	public long GetItemCreateTime()
	{
		return m_DbItemData.lCreateTime;
	}
	
	/// <summary>
	/// True if any requested bit is set: with uDBflag 5, a query of 2 gives 5&amp;2 = 0, false, and
	/// a query of 4 gives 4, true.
	/// </summary>
	public bool CheckItemDBFlag(uint uFlag)
	{
		if ( (m_DbItemData.uDBflag & uFlag) != 0 )
			return true;
		
		return false;
	}
	
	public bool CheckItemFlag(uint uFlag)
	{
		if ( (m_ItemData.uFlag & uFlag) != 0 )
			return true;
		
		return false;
	}
	
	public uint GetItemOwnerID()
	{
		return m_DbItemData.uOwnerID;
	}
	
	public uint[] GetItemIcons()
	{
		return m_ItemData.uIcons;
	}
	
	public string GetItemProtoName()
	{
		return m_ItemData.pProtoName;
	}
	
	public string GetItemName()
	{
		return m_ItemData.pName;
	}
	
	public string GetItemCommemt()
	{
		return m_ItemData.pComment;
	}
	
	public byte GetItemQuality()
	{
		return m_ItemData.cQuality;
	}
	
	public uint GetItemWeight()
	{
		return m_ItemData.uWeight;
	}
	
	public byte GetItemType()
	{
		return m_ItemData.cType;
	}
	
	public uint GetItemFlag()
	{
		return m_ItemData.uFlag;
	}
	
	public uint GetItemID()
	{
		return m_ItemData.id;
	}
	
	public uint GetItemPreice()
	{
		return m_ItemData.uPrice;
	}

	public uint GetItemRecycle()
	{
		return m_ItemData.uRecycle;
	}
	
	/// <summary>
	/// Refine level is per instance, read from the record's equipment parameters rather than the
	/// template.
	/// </summary>
	public int GetItemRefine()
	{
		return m_DbItemData.GetParam_Equip_Refine();
	}

	/// <summary>
	/// Bit 1 means no trading. Either source is enough: a template flag of 0 with a record flag of
	/// 1 still returns true. The checks below follow the same pattern with bits 2, 4, 8, 16, 32,
	/// 128 and 256.
	/// </summary>
	public bool IsNoTrade()
	{
		if ( CheckItemDBFlag(1) ||
			CheckItemFlag(1) )
			return true;
		
		return false;
	}

	public bool IsNoStored()
	{
		if ( CheckItemDBFlag(2) ||
			CheckItemFlag(2) )
			return true;
		
		return false;
	}
	
	public bool IsNoDelete()
	{
		if ( CheckItemDBFlag(4) ||
			CheckItemFlag(4) )
			return true;
		
		return false;
	}
	
	public bool IsNoRebate()
	{
		if ( CheckItemDBFlag(8) ||
			CheckItemFlag(8) )
			return true;
		
		return false;
	}
	
	public bool IsNoDecrease()
	{
		if ( CheckItemDBFlag(16) ||
			CheckItemFlag(16) )
			return true;
		
		return false;
	}

	public void SetItemDBData(DB_ITEM_DATA ItemDbData)
	{
		m_DbItemData = ItemDbData;
	}
	
	public void SetItemData(_ITEMDATA_ ItemData)
	{
		m_ItemData = ItemData;
	}
	
	public DB_ITEM_DATA GetItemDBData()
	{
		return m_DbItemData;
	}
	
	public _ITEMDATA_ GetItemData()
	{
		return m_ItemData;
	}

	public bool IsBoradCase()
	{
		if (CheckItemDBFlag(32) ||
			CheckItemFlag(32))
			return true;

		return false;
	}

    public bool IsEquptSoulBind()
    {
        if (CheckItemDBFlag(128) ||
            CheckItemFlag(128))
            return true;

        return false;
    }

    public bool IsGetSoulBind()
    {
        if (CheckItemDBFlag(256) ||
            CheckItemFlag(256))
            return true;

        return false;
    }


    /// <summary>
    /// Bound state depends only on a nonzero uBinderID, independent of the 128 and 256 flag checks
    /// above.
    /// </summary>
    public bool IsSoulBinded()
    {
        if (m_DbItemData.uBinderID != 0)
            return true;

        return false;
    }

    public uint GetBinderID()
    {
        return m_DbItemData.uBinderID;
    }
	
    /// <summary>
    /// Base versions of the category stats return 0, so callers get 0 for items whose subclass does
    /// not override a getter.
    /// </summary>
    public virtual int GetLevelLimit()
    {
        return 0;
    }

    public virtual int GetSexLimit()
    {
        return 0;
    }

    public virtual int GetCampLimit()
    {
        return 0;
    }

    public virtual int GetMagic()
    {
        return 0;
    }

    public virtual int GetStrikeMagic()
    {
        return 0;
    }

    public virtual int GetStrikeMagicProb()
    {
        return 0;
    }

    public virtual int GetPunchLimit()
    {
        return 0;
    }

    public virtual int GetTotalUseTime()
    {
        return 0;
    }

    public virtual int GetLevelUpperLimit()
    {
        return 0;
    }
               
}

/// <summary>
/// Sends each stat to the template's GetEquipment getters; the constructors just pass through to
/// ItemObject.
/// </summary>
public class EquipItemObject : ItemObject
{
	public EquipItemObject()
	{
		
	}
	
	public EquipItemObject (DB_ITEM_DATA ItemDBData) : base(ItemDBData)
	{
		
	}
	
	public EquipItemObject (_ITEMDATA_ ItemData) : base(ItemData)
	{
		
	}
	
	public EquipItemObject (uint ItemDataID) : base(ItemDataID)
	{
		
	}
	
	public override int GetLevelLimit()
	{
		return m_ItemData.GetEquipmentLevelLimit();
	}

	public override int GetSexLimit()
	{
		return m_ItemData.GetEquipmentSexLimit();
	}

	public override int GetCampLimit()
	{
		return m_ItemData.GetEquipmentCampLimit();
	}

	// 魔力值
	public override int GetMagic()
	{
		return m_ItemData.GetEquipmentMagic();
	}

	public override int GetStrikeMagic()
	{
		return m_ItemData.GetEquipmentStrikeMagic();
	}

	public override int GetStrikeMagicProb()
	{
		return m_ItemData.GetEquipmentStrikeMagicProb();
	}
	// 镶嵌上限
	public override int GetPunchLimit()
	{
		return m_ItemData.GetEquipmentPunchLimit();
	}
	// 耐久度
	public override int GetTotalUseTime()
	{
		return m_ItemData.GetEquipmentTotalUseTime();
	}

	public override int GetLevelUpperLimit()
	{
		return m_ItemData.GetEquipmentLevelUpperLimit();
	}
}

/// <summary>
/// Sends stats to the template's GetWeapon getters. It overrides neither GetStrikeMagic nor
/// GetStrikeMagicProb, so those return the base 0, and it adds GetAttackMagic and
/// GetAttackMagicProb instead.
/// </summary>
public class WeaponItemObject : ItemObject
{
	public WeaponItemObject()
	{
		
	}
	
	public WeaponItemObject (DB_ITEM_DATA ItemDBData) : base(ItemDBData)
	{
		
	}
	
	public WeaponItemObject (_ITEMDATA_ ItemData) : base(ItemData)
	{
		
	}
	
	public WeaponItemObject (uint ItemDataID) : base(ItemDataID)
	{
		
	}
	
	/// <summary>
	/// Prefab value read from the template's weapon data.
	/// </summary>
	public virtual int GetPrefeb()
	{
		return m_ItemData.GetWeaponPrefeb();
	}

	public override int GetLevelLimit()
	{
		return m_ItemData.GetWeaponLevelLimit();
	}

	public override int GetSexLimit()
	{
		return m_ItemData.GetWeaponSexLimit();
	}

	public override int GetCampLimit()
	{
		return m_ItemData.GetWeaponCampLimit();
	}

	// 魔力值
	public override int GetMagic()
	{
		return m_ItemData.GetWeaponMagic();
	}
	
	public virtual int GetAttackMagic()
	{
		return m_ItemData.GetWeaponAttackMagic();
	}
					 
	public virtual int GetAttackMagicProb()
	{
		return m_ItemData.GetWeaponAttackMagicProb();
	}
	// 镶嵌上限
	public override int GetPunchLimit()
	{
		return m_ItemData.GetWeaponPunchLimit();
	}
	// 耐久度
	public override int GetTotalUseTime()
	{
		return m_ItemData.GetWeaponTotalUseTime();
	}

	public override int GetLevelUpperLimit()
	{
		return m_ItemData.GetWeaponLevelUpperLimit();
	}
}

/// <summary>
/// Sends stats to the template's GetOutLook getters; the head, suit and back subclasses replace
/// only the level upper limit and add one part-specific value.
/// </summary>
public class OutLookEquipItemObject : ItemObject
{
	public OutLookEquipItemObject()
	{
		
	}
	
	public OutLookEquipItemObject (DB_ITEM_DATA ItemDBData) : base(ItemDBData)
	{
		
	}
	
	public OutLookEquipItemObject (_ITEMDATA_ ItemData) : base(ItemData)
	{
		
	}
	
	public OutLookEquipItemObject (uint ItemDataID) : base(ItemDataID)
	{
		
	}
	
	public virtual int GetPrefeb()
	{
		return m_ItemData.GetOutLookPrefeb();
	}
	
	public override int GetLevelLimit()
	{
		return m_ItemData.GetOutLookLevelLimit();
	}

	public override int GetSexLimit()
	{
		return m_ItemData.GetOutLookSexLimit();
	}

	public override int GetCampLimit()
	{
		return m_ItemData.GetOutLookCampLimit();
	}

	// 魔力值
	public override int GetMagic()
	{
		return m_ItemData.GetOutLookMagic();
	}

	public override int GetStrikeMagic()
	{
		return m_ItemData.GetOutLookStrikeMagic();
	}
	
	public override int GetStrikeMagicProb()
	{
		return m_ItemData.GetOutLookStrikeMagicProb();
	}
	// 镶嵌上限
	public override int GetPunchLimit()
	{
		return m_ItemData.GetOutLookPunchLimit();
	}
	// 耐久度
	public override int GetTotalUseTime()
	{
		return m_ItemData.GetOutLookTotalUseTime();
	}

	public override int GetLevelUpperLimit()
	{
		return m_ItemData.GetOutLookLevelUpperLimit();
	}
}

/// <summary>
/// Adds a hair-change value and reads the level upper limit from head-specific template data.
/// </summary>
public class OutLookHeadEquipItemObject : OutLookEquipItemObject
{
	public OutLookHeadEquipItemObject()
	{
	
	}
	
	public OutLookHeadEquipItemObject (DB_ITEM_DATA ItemDBData) : base(ItemDBData)
	{
		
	}
	
	public OutLookHeadEquipItemObject (_ITEMDATA_ ItemData) : base(ItemData)
	{
		
	}
	
	public OutLookHeadEquipItemObject (uint ItemDataID) : base(ItemDataID)
	{
		
	}

	public int GetHairChange()
	{
		return m_ItemData.GetOutLookHeadHairChange();
	}

	public override int GetLevelUpperLimit()
	{
		return m_ItemData.GetOutLookHeadLevelUpperLimit();
	}
}

public class OutLookSuitEquipItemObject : OutLookEquipItemObject
{
	public OutLookSuitEquipItemObject()
	{
		
	}
	
	public OutLookSuitEquipItemObject (DB_ITEM_DATA ItemDBData) : base(ItemDBData)
	{
		
	}
	
	public OutLookSuitEquipItemObject (_ITEMDATA_ ItemData) : base(ItemData)
	{
		
	}
	
	public OutLookSuitEquipItemObject (uint ItemDataID) : base(ItemDataID)
	{
		
	}

	/// <summary>
	/// The result depends on the sex byte passed in, which goes straight to the template.
	/// </summary>
	public int GetAnimationChange(byte cSex)
	{
		return m_ItemData.GetOutLookSuitAnimationData(cSex);
	}

	public override int GetLevelUpperLimit()
	{
		return m_ItemData.GetOutLookSuitLevelUpperLimit();
	}
}

public class OutLookBackEquipItemObject : OutLookEquipItemObject
{
	public OutLookBackEquipItemObject()
	{
		
	}
	
	public OutLookBackEquipItemObject (DB_ITEM_DATA ItemDBData) : base(ItemDBData)
	{
		
	}
	
	public OutLookBackEquipItemObject (_ITEMDATA_ ItemData) : base(ItemData)
	{
		
	}
	
	public OutLookBackEquipItemObject (uint ItemDataID) : base(ItemDataID)
	{
		
	}

	public bool IsAnimation()
	{
		// Only a positive animation value counts; zero or negative gives false.
		if ( m_ItemData.GetOutLookBackAnimationData() > 0 )
			return true;
		
		return false;
	}

	public override int GetLevelUpperLimit()
	{
		return m_ItemData.GetOutLookBackLevelUpperLimit();
	}
}
