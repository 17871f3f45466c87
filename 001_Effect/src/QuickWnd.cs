using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Oblefen.GameData;
using Solleren;
using Solleren.Network.Protocols.GameClient.GameServer;
using Solleren.Tasks.Base;
using Solleren.Network.Protocols.Structure;
using Solleren.NetworkTasks;
using Solleren.FieldTasks;

public class QuickWnd : MonoBehaviour {
    private Solleren.FieldTasks.FieldTask m_Field = null;
	
	/// <summary>
	/// Buttons per bar. The page offset elsewhere in this class is written as the literal 5 for the
	/// same count.
	/// </summary>
	public const int QUICK_PER_BUTTON = 5;
    public UIButton[] m_QuickButton = new UIButton[QUICK_PER_BUTTON];
    public SpriteText[] m_QuickText = new SpriteText[QUICK_PER_BUTTON];
	/// <summary>
	/// Cooldown group and duration of each slot's skill or item, rewritten on each refresh. The
	/// time is the table value divided by 1000, so 2500 becomes 2.5. Both are zero after the first
	/// handler in UpdateQuickKey clears a slot.
	/// </summary>
	public uint[] m_uCooldownGroup = new uint[QUICK_PER_BUTTON];
	public float[] m_fCooldownTime = new float[QUICK_PER_BUTTON];
    /// <summary>
    /// Highlight objects spawned over the pressed button. The handlers in this class destroy and
    /// clear the list before adding a new one.
    /// </summary>
    public List<GameObject> m_BtnWnd = new List<GameObject>();
    /// <summary>
    /// Page of this bar. Slot i shows quick key i + m_nPage * 5, so slot 3 on page 2 is key 13.
    /// </summary>
    public int m_nPage = 0;
    
    public GameObject m_MoveFrame;
    /// <summary>
    /// Whether each slot may be used now. UpdateQuickKey resets the entry to true, and a failed
    /// check in a handler sets it back to false.
    /// </summary>
    public bool[] m_bQuickKeyUsable = new bool[QUICK_PER_BUTTON];

	private bool m_bNeedUpdate = false;

	void Awake()
	{
	}
	
	void Start() {
        // The press handlers reach QuickWndGM and the static cast through this cached field, so
        // they depend on Start having run.
        m_Field = (Solleren.FieldTasks.FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
	}

    public void SetNeedUpdate()
    {
        // The flag is set and cleared within this one call, so it is false again on return and all
        // five slots are redrawn at once.
        m_bNeedUpdate = true;

        if (m_bNeedUpdate == true)
        {
            m_bNeedUpdate = false;

			for (int i = 0; i < QUICK_PER_BUTTON; ++i)
			{
				UpdateQuickKey(i);
			}
        }
    }
	
	void Update() {
		// Turns the component off while player parameters are missing. Unity then stops calling
		// Update, and turning the component back on runs OnEnable, which refreshes every slot.
		if (GData.PlayerParams == null)
		{
			enabled = false;
			return;
		}
	}

    private bool IsCastableWithEquip(_MAGICDATA_ magicdata)
    {
        DB_ITEM_DATA weapon;
        _ITEMDATA_ weapondata;
        // uEquip is a mask of weapon-type bits. If the claw bit is set, a main-hand item must
        // exist and be of claw type, or the skill is refused.
        if ((magicdata.uEquip & _ITEMDATA_.WeaponJobFlagTransform((byte)ITEM_TYPE.CLAW)) != 0)
        {
            if ((weapon = ItemWnd.GetItemBySlot((int)RequestItemCommand.EQUIPTYPE.EQT_MAIN)) == null) return false;
            if ((weapondata = _GAMEDATA_<uint, _ITEMDATA_>.GetData(weapon.uItemID)) == null || weapondata.cType != (byte)ITEM_TYPE.CLAW) return false;
        }
        // These are the remaining bits with the claw bit cleared. Zero means no other weapon is
        // needed, so a claw-only mask with a claw equipped passes here.
        uint weaponflag = magicdata.uEquip & ~_ITEMDATA_.WeaponJobFlagTransform((byte)ITEM_TYPE.CLAW);
        if (weaponflag == 0) return true;
        if ((weapon = ItemWnd.GetItemBySlot((int)RequestItemCommand.EQUIPTYPE.EQT_MAIN)) == null) return false;
        if ((weapondata = _GAMEDATA_<uint, _ITEMDATA_>.GetData(weapon.uItemID)) == null) return false;
        // The final test uses the whole mask, so the equipped weapon's own type bit must be one of
        // the listed bits, claw included.
        return (magicdata.uEquip & _ITEMDATA_.WeaponJobFlagTransform(weapondata.cType)) != 0;
    }

    /// <summary>
    /// Checks an item's sex and level limits against the player. Before checking, it also destroys
    /// and clears this bar's highlight objects.
    /// </summary>
    private bool CheckBaseLimit(_ITEMDATA_ itemdata)
    {
        if (m_BtnWnd.Count > 0)
        {
            foreach (GameObject iconWnd in m_BtnWnd)
            {
                Destroy(iconWnd);
            }

            m_BtnWnd.Clear();
        }

        // These defaults stand until LimitReturn fills the values by ref. A sex of 2 is read below
        // as no sex limit.
        int sex = 2;
        int job = 0;
        int levelMin = 1;
        int levelMax = 0;

        _ITEMDATA_.LimitReturn(itemdata, ref levelMin, ref sex, ref job, ref levelMax);

        if (sex != 2 && GData.Self.m_cSex != sex)
        {
            return false;
        }

        // The player's level must lie within levelMin to levelMax inclusive. With limits 5 to 30,
        // level 4 or 31 fails.
        if (levelMin > GData.PlayerParams.Level || levelMax < GData.PlayerParams.Level)
        {
            return false;
        }

        return true;
    }

    private bool CheckEquipmentJobLimit(_ITEMDATA_ itemdata)
    {
        // Items whose type is not job-limited pass. Other items need their type's weapon flag to
        // share a bit with the player's job flag.
        if (!_ITEMDATA_.IsJobLimitedEquipment(itemdata.cType))
        {
            return true;
        }

        if ((_ITEMDATA_.WeaponJobFlagTransform(itemdata.cType) & GData.Self.JobData.uFlag) == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Redraws slot idx from quick key idx + page * 5. The slot starts as usable. Each handler
    /// indexes this window's arrays by param, the idx given to the call, and sets the icon, text,
    /// visibility and cooldown, and may mark the slot unusable.
    /// </summary>
    public void UpdateQuickKey(int idx)
    {
		m_bQuickKeyUsable[idx] = true;
		
        // The first handler blanks the icon and both texts, hides the button and zeroes its
        // cooldown.
        QuickWndSet.ToDoQuickKey (idx + (m_nPage * 5), idx, (index, param) => {
            m_QuickButton [param].SetIcon (0);
            m_QuickButton [param].Text = string.Empty;
            m_QuickText [param].Text = string.Empty;

            m_QuickButton [param].gameObject.SetActive (false);
			
			m_uCooldownGroup[param] = 0;
			m_fCooldownTime[param] = 0f;
        }, (int index, int param, _MAGICDATA_ magicdata, byte level) => {
            m_QuickButton [param].SetIcon (magicdata.uIcon);
            m_QuickText [param].Text = string.Empty;

            m_QuickButton [param].gameObject.SetActive (true);
			
			m_uCooldownGroup[param] = magicdata.uCooldownGroup;
			m_fCooldownTime[param] = magicdata.uCooldownTime / 1000f;

            // For skills the checks run in this order, and the first one that fails marks the slot
            // unusable: skill level, whether the job allows the skill group, weapon fit, then the
            // cost item count.
            if (level <= 0)
            {
                m_bQuickKeyUsable[param] = false;
            }
            else if (GData.Self.JobData == null || !GData.Self.JobData.CanUseMagic(magicdata.uGroup))
            {
                m_bQuickKeyUsable[param] = false;
            }
            else if (!IsCastableWithEquip(magicdata))
            {
                m_bQuickKeyUsable[param] = false;
            }
            else if (magicdata.uCostItem != 0 && ItemWnd.GetItemTotalCount(magicdata.uCostItem) < Mathf.Abs(magicdata.nCostItemNum))
            {
                m_bQuickKeyUsable[param] = false;
            }
            else if (magicdata.cRule == _MAGICDATA_.CASTRULE_CATCH
                && ItemWnd.GetItemTotalCount((uint)magicdata.GetParam_Catch_CastItem1()) < Mathf.Abs(magicdata.nCostItemNum)
                && ItemWnd.GetItemTotalCount((uint)magicdata.GetParam_Catch_CastItem2()) < Mathf.Abs(magicdata.nCostItemNum))
            {
                m_bQuickKeyUsable[param] = false;
            }

            //Cost buff
            if (m_bQuickKeyUsable[param] && GData.Self != null && magicdata.nCostBuff != 0)
            {
                _MAGICDATA_ costBuff = _GAMEDATA_<uint, _MAGICDATA_>.GetData((uint)Mathf.Abs(magicdata.nCostBuff));

                if (costBuff == null)
                {
                    m_bQuickKeyUsable[param] = false;
                }
                else if (!GData.Self.m_BuffDict.ContainsKey(costBuff.uHighPower))
                {
                    m_bQuickKeyUsable[param] = false;
                }
            }
        }, (int index, int param, _ITEMDATA_ itemdata) => { // Projectile
            // The projectile shows its total held count as xN, for example x12. With zero it stays
            // visible but is marked unusable.
            uint counts = ItemWnd.GetItemTotalCount(itemdata.id);

            // Icon 0 is used when the item lists no icons.
            m_QuickButton[param].SetIcon(itemdata.uIcons.Length >= 1 ? itemdata.uIcons[0] : 0);
            m_QuickButton[param].Text = string.Empty;
            m_QuickText[param].Text = "x" + counts.ToString();

            m_QuickButton[param].gameObject.SetActive(true);

            m_uCooldownGroup[param] = itemdata.uCooldownGroup;
            m_fCooldownTime[param] = itemdata.uCooldownTime / 1000f;

            if (counts <= 0)
            {
                m_bQuickKeyUsable[param] = false;
            }
            else if (!CheckBaseLimit(itemdata))
            {
                m_bQuickKeyUsable[param] = false;
            }
        }, null, (int index, int param, _ITEMDATA_ itemdata, DB_ITEM_DATA dbdata) => { // Item
            m_QuickButton[param].SetIcon(itemdata.uIcons.Length >= 1 ? itemdata.uIcons[0] : 0);
            m_QuickButton[param].Text = string.Empty;
            // The badge shows +N for equipment refined above zero, LVN with the level for pets,
            // and stays blank otherwise.
            if (_ITEMDATA_.IsEquipment(itemdata.cType) && dbdata.GetParam_Equip_Refine() > 0)
            {
                m_QuickText[param].Text = "+" + dbdata.GetParam_Equip_Refine().ToString();
            }
            else if (itemdata.cType == (byte)ITEM_TYPE.PET)
            {
                m_QuickText[param].Text = "LV" + dbdata.GetParam_Pet_Level().ToString();
            }
            else
            {
                m_QuickText[param].Text = string.Empty;
            }

            m_QuickButton[param].gameObject.SetActive(true);

            m_uCooldownGroup[param] = itemdata.uCooldownGroup;
            m_fCooldownTime[param] = itemdata.uCooldownTime / 1000f;

            if (!CheckBaseLimit(itemdata))
            {
                m_bQuickKeyUsable[param] = false;
            }
            else if (!_ITEMDATA_.IsWeapon(itemdata.cType) && !_ITEMDATA_.IsEquipment(itemdata.cType))
            {
                m_bQuickKeyUsable[param] = true;
            }
            else if (!CheckEquipmentJobLimit(itemdata))
            {
                m_bQuickKeyUsable[param] = false;
            }
        });
    }
	
    /// <summary>
    /// Sends or stages a cast of magicdata. Self-targeted skills send nothing, and so does a call
    /// with a null field or a controlled NPC id of 0. An enemy-target skill with a focused enemy is
    /// cast on that enemy. Other targets, except master and pet, are stored as the field's
    /// FocusMagic with nothing sent. Master or pet skills are cast at a position beside the player
    /// when the range type is 3, and on the controlled NPC otherwise.
    /// </summary>
    public static void PrepareCast(_MAGICDATA_ magicdata, FieldTask field) {
        if (magicdata.cTarget == _MAGICDATA_.Target.SELF) {
            return;
		}
		
        if (field == null || field.ContorolNPCID == 0) {
            return;
        }

        // Check whether the player is locked on an enemy.
        FieldTask field2 = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);

        if (FieldTask.m_FocusNPC != null
			&& FieldTask.m_FocusNPC.m_bEnemy
            && magicdata.cTarget == _MAGICDATA_.Target.ENEMY)
        {
            RequestCastTarget protocol = new RequestCastTarget();
			protocol.magic = magicdata.id;
            protocol.target = FieldTask.m_FocusNPC.Id;
            NetworkTask.PostPacket(protocol);
        }
        else if (magicdata.cTarget != _MAGICDATA_.Target.MASTER
			&& magicdata.cTarget != _MAGICDATA_.Target.PET)
        {
            field.FocusMagic = magicdata;
        }
        else if (magicdata.cRangeType == 3)
        {
            if (GData.Self == null || GData.Self.prefabobject == null)
            {
                return;
            }

            RequestCastPos protocol = new RequestCastPos();
            protocol.magic = magicdata.id;
            // The position is the player's x and z, moved one unit on x: down when the model's x
            // scale is zero or positive, up when it is negative. At x 10 with scale 1, the request
            // carries 9.
            protocol.pos = new Vector2D(GData.Self.GetPosition().x, GData.Self.GetPosition().z);

            if (GData.Self.prefabobject.transform.localScale.x >= 0)
            {
                --protocol.pos.x;
            }
            else
            {
                ++protocol.pos.x;
            }
				
			// Before sending, clears the highlight of the bar that owns the last pressed key in
			// QuickWndGM: keys 0-4 belong to bar 1, 5-9 to bar 2, and 10 and above to bar 3.
			if (field2.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().m_nQuickBtn <= 4)
			{
                if (field2.m_StatusObject.m_QuickWnd1.m_BtnWnd.Count > 0)
                {
                    foreach (GameObject iconWnd in field2.m_StatusObject.m_QuickWnd1.m_BtnWnd)
                    {
                        Destroy(iconWnd);
                    }

                    field2.m_StatusObject.m_QuickWnd1.m_BtnWnd.Clear();
                }
			}
			else if (field2.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().m_nQuickBtn > 4
				&& field2.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().m_nQuickBtn <= 9)
			{
                if (field2.m_StatusObject.m_QuickWnd2.m_BtnWnd.Count > 0)
                {
                    foreach (GameObject iconWnd in field2.m_StatusObject.m_QuickWnd2.m_BtnWnd)
                    {
                        Destroy(iconWnd);
                    }

                    field2.m_StatusObject.m_QuickWnd2.m_BtnWnd.Clear();
                }
			}
			else if (field2.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().m_nQuickBtn > 9)
			{
                if (field2.m_StatusObject.m_QuickWnd3.m_BtnWnd.Count > 0)
                {
                    foreach (GameObject iconWnd in field2.m_StatusObject.m_QuickWnd3.m_BtnWnd)
                    {
                        Destroy(iconWnd);
                    }

                    field2.m_StatusObject.m_QuickWnd3.m_BtnWnd.Clear();
                }
			}
				
            NetworkTask.PostPacket(protocol);
        }
        else {
            // casting the magic right away
            if (field2.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().m_nQuickBtn <= 4) {
                if (field2.m_StatusObject.m_QuickWnd1.m_BtnWnd.Count > 0) {
                    foreach (GameObject iconWnd in field2.m_StatusObject.m_QuickWnd1.m_BtnWnd) {
                        Destroy (iconWnd);
                    }

                    field2.m_StatusObject.m_QuickWnd1.m_BtnWnd.Clear ();
                }
            } else if (field2.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM> ().m_nQuickBtn > 4
                && field2.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM> ().m_nQuickBtn <= 9) {
                if (field2.m_StatusObject.m_QuickWnd2.m_BtnWnd.Count > 0) {
                    foreach (GameObject iconWnd in field2.m_StatusObject.m_QuickWnd2.m_BtnWnd) {
                        Destroy (iconWnd);
                    }

                    field2.m_StatusObject.m_QuickWnd2.m_BtnWnd.Clear ();
                }
            } else if (field2.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM> ().m_nQuickBtn > 9) {
                if (field2.m_StatusObject.m_QuickWnd3.m_BtnWnd.Count > 0) {
                    foreach (GameObject iconWnd in field2.m_StatusObject.m_QuickWnd3.m_BtnWnd) {
                        Destroy (iconWnd);
                    }

                    field2.m_StatusObject.m_QuickWnd3.m_BtnWnd.Clear ();
                }
            }

            RequestCastTarget protocol = new RequestCastTarget();
            protocol.magic = magicdata.id;
            // Targets the controlled NPC by its id.
            protocol.target = field.ContorolNPCID;
            NetworkTask.PostPacket(protocol);
        }
    }

    private void PrepareCast(int idx)
    {
		// Acts on slot idx of the current page through the same lookup as UpdateQuickKey. No
		// handler is given for the first position, and a skill at level 0 or below does nothing.
		QuickWndSet.ToDoQuickKey (idx + (m_nPage * 5), idx, null, (int index, int param, _MAGICDATA_ magicdata, byte level) => {
            if (level <= 0) // 技能未解锁
            {
                return;
            }

            PrepareCast(magicdata, m_Field);
        }, (int index, int param, _ITEMDATA_ itemdata) => {
            // Uses the first inventory item whose id matches. If no such item is held, nothing is
            // sent.
            DB_ITEM_DATA item = ItemWnd.FindItemByFunc((found) => { return found.uItemID == itemdata.id; });

            if (item == null)
            {
                return;
            }

            RequestItemCommand order = new RequestItemCommand();

			// Only these types are used. Any other type returns without a packet. The use command
			// carries the item's slot with both params at -1.
			if (itemdata.cType == (byte)ITEM_TYPE.PROJECTILE_FOR_HUMAN
				|| itemdata.cType == (byte)ITEM_TYPE.PROJECTILE_FOR_ELF
				|| itemdata.cType == (byte)ITEM_TYPE.PROJECTILE_FOR_RO
				|| itemdata.cType == (byte)ITEM_TYPE.PET
				|| itemdata.cType == (byte)ITEM_TYPE.EGG
				|| itemdata.cType == (byte)ITEM_TYPE.GAIN
				|| itemdata.cType == (byte)ITEM_TYPE.MALTA
				|| itemdata.cType == (byte)ITEM_TYPE.WIND
				|| itemdata.cType == (byte)ITEM_TYPE.RAIN
				|| itemdata.cType == (byte)ITEM_TYPE.SNOW
				|| _ITEMDATA_.IsWeapon(itemdata.cType)
				|| _ITEMDATA_.IsEquipment(itemdata.cType)
				)
			{
				order.cCommand = (int)RequestItemCommand.COMMAND.COMMAND_USE;
				order.nSlot = item.nSlot;
				order.nParam1 = -1;
				order.nParam2 = -1;

                // A pet with no HP left also opens a reborn dialog that holds a reborn request for
                // its slot and shows a price based on its level. The use packet below is still
                // posted afterwards.
                if (item.cItemType == (byte)ITEM_TYPE.PET && item.GetParam_Pet_HP() <= 0)
                {
                    GameObject picAlternative = GData.dataLoadManager.LoadObjectWithCopy("CommonWndAlternative", "Data/GUI/");
                    picAlternative.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
                    CommonWnd wnd = picAlternative.GetComponent<CommonWnd>();

                    if (wnd != null)
                    {
                        C2Mc_RequestPetReborn prot = new C2Mc_RequestPetReborn();
                        prot.nPetItemSlot = item.nSlot;
                        prot.nRebornItemSlot = 0;
                        wnd.m_cType = (byte)CommonWnd.REQUEST_TYPE.REQUEST_TYPE_PET_REBORN;
                        wnd.m_protocol = prot;
                        wnd.m_Text.Text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(744).pString,
                            _ITEMDATA_.GetPetRebornPrice((int)item.GetParam_Pet_Level()));
                    }
                }
			}
			else
			{
				return;
			}
			
			NetworkTask.PostPacket(order);
        }, null, (int index, int param, _ITEMDATA_ itemdata, DB_ITEM_DATA dbdata) => { // Item
            RequestItemCommand order = new RequestItemCommand();

            if (itemdata.cType == (byte)ITEM_TYPE.PROJECTILE_FOR_HUMAN
                || itemdata.cType == (byte)ITEM_TYPE.PROJECTILE_FOR_ELF
                || itemdata.cType == (byte)ITEM_TYPE.PROJECTILE_FOR_RO
                || itemdata.cType == (byte)ITEM_TYPE.PET
                || itemdata.cType == (byte)ITEM_TYPE.EGG
                || itemdata.cType == (byte)ITEM_TYPE.GAIN
                || itemdata.cType == (byte)ITEM_TYPE.MALTA
                || itemdata.cType == (byte)ITEM_TYPE.WIND
                || itemdata.cType == (byte)ITEM_TYPE.RAIN
                || itemdata.cType == (byte)ITEM_TYPE.SNOW
                || _ITEMDATA_.IsWeapon(itemdata.cType)
                || _ITEMDATA_.IsEquipment(itemdata.cType)
                )
            {
                order.cCommand = (int)RequestItemCommand.COMMAND.COMMAND_USE;
                order.nSlot = dbdata.nSlot;
                order.nParam1 = -1;
                order.nParam2 = -1;

                if (dbdata.cItemType == (byte)ITEM_TYPE.PET && dbdata.GetParam_Pet_HP() <= 0)
                {
                    GameObject picAlternative = GData.dataLoadManager.LoadObjectWithCopy("CommonWndAlternative", "Data/GUI/");
                    picAlternative.transform.parent = GData.gameMainObject.guiController.guiCamera.transform;
                    CommonWnd wnd = picAlternative.GetComponent<CommonWnd>();

                    if (wnd != null)
                    {
                        C2Mc_RequestPetReborn prot = new C2Mc_RequestPetReborn();
                        prot.nPetItemSlot = dbdata.nSlot;
                        prot.nRebornItemSlot = 0;
                        wnd.m_cType = (byte)CommonWnd.REQUEST_TYPE.REQUEST_TYPE_PET_REBORN;
                        wnd.m_protocol = prot;
                        wnd.m_Text.Text = string.Format(_GAMEDATA_<uint, _STRINGDATA_>.GetData(744).pString,
                            _ITEMDATA_.GetPetRebornPrice((int)dbdata.GetParam_Pet_Level()));
                    }
                }
            }
            else
            {
                return;
            }

            NetworkTask.PostPacket(order);
        });
    }
	
	/// <summary>
	/// Press handler for slot 0; the four handlers after it differ only in the slot. A slot still
	/// drawn with the cooldown shader ignores the press. Otherwise the old highlight is replaced by
	/// a 56 by 56 copy of SelectedBtn, offset -1 on z from the button. The global key is then
	/// recorded in QuickWndGM, which clears the other bars, and the slot is acted on.
	/// </summary>
	void ObjUseMagic1() {

        // Dirty fixation for cooldown mark on Quick slot
        if(m_QuickButton[0].gameObject.renderer.material.shader.name == "FY/Cooldown")
        { return; }

        if (m_BtnWnd.Count > 0)
        {
            foreach (GameObject iconWnd in m_BtnWnd)
            {
                Destroy(iconWnd);
            }

            m_BtnWnd.Clear();
        }

        GameObject SelectBtn = GData.dataLoadManager.LoadObjectWithCopy("SelectedBtn", "Data/GUI/ItemWnd/");
        SelectBtn.SetActive(true);
        SelectBtn.GetComponent<UIButton>().width = 56;
        SelectBtn.GetComponent<UIButton>().height = 56;
        m_BtnWnd.Add(SelectBtn);
        
        SelectBtn.transform.parent = transform;
		
        SelectBtn.transform.position = m_QuickButton[0].transform.position + new Vector3(0, 0, -1);
        // This must come before PrepareCast, because the static overload reads this key to decide
        // which bar's highlight to clear.
        m_Field.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().QuickBtn(m_nPage * 5);
        this.PrepareCast(0);
	}
	
	void ObjUseMagic2() {

        // Dirty fixation for cooldown mark on Quick slot
        if (m_QuickButton[1].gameObject.renderer.material.shader.name == "FY/Cooldown")
        { return; }

        if (m_BtnWnd.Count > 0)
        {
            foreach (GameObject iconWnd in m_BtnWnd)
            {
                Destroy(iconWnd);
            }

            m_BtnWnd.Clear();
        }

        GameObject SelectBtn = GData.dataLoadManager.LoadObjectWithCopy("SelectedBtn", "Data/GUI/ItemWnd/");
        SelectBtn.SetActive(true);
        SelectBtn.GetComponent<UIButton>().width = 56;
        SelectBtn.GetComponent<UIButton>().height = 56;
        m_BtnWnd.Add(SelectBtn);
        SelectBtn.transform.parent = transform;
		
        SelectBtn.transform.position = m_QuickButton[1].transform.position + new Vector3(0, 0, -1);
        // Records key page * 5 + 1, so slot 1 on page 1 gives 6.
        m_Field.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().QuickBtn(m_nPage * 5 + 1);
        this.PrepareCast(1);
	}
	
	void ObjUseMagic3() {

        // Dirty fixation for cooldown mark on Quick slot
        if (m_QuickButton[2].gameObject.renderer.material.shader.name == "FY/Cooldown")
        { return; }

        if (m_BtnWnd.Count > 0)
        {
            foreach (GameObject iconWnd in m_BtnWnd)
            {
                Destroy(iconWnd);
            }

            m_BtnWnd.Clear();
        }

        GameObject SelectBtn = GData.dataLoadManager.LoadObjectWithCopy("SelectedBtn", "Data/GUI/ItemWnd/");
        SelectBtn.SetActive(true);
        SelectBtn.GetComponent<UIButton>().width = 56;
        SelectBtn.GetComponent<UIButton>().height = 56;
        m_BtnWnd.Add(SelectBtn);
        SelectBtn.transform.parent = transform;
		
        SelectBtn.transform.position = m_QuickButton[2].transform.position + new Vector3(0, 0, -1);
        // Records key page * 5 + 2, so slot 2 on page 2 gives 12 and falls in the bar 3 range.
        m_Field.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().QuickBtn(m_nPage * 5 + 2);
        this.PrepareCast(2);
	}
	
	void ObjUseMagic4() {

        // Dirty fixation for cooldown mark on Quick slot
        if (m_QuickButton[3].gameObject.renderer.material.shader.name == "FY/Cooldown")
        { return; }

        if (m_BtnWnd.Count > 0)
        {
            foreach (GameObject iconWnd in m_BtnWnd)
            {
                Destroy(iconWnd);
            }

            m_BtnWnd.Clear();
        }

        GameObject SelectBtn = GData.dataLoadManager.LoadObjectWithCopy("SelectedBtn", "Data/GUI/ItemWnd/");
        SelectBtn.SetActive(true);
        SelectBtn.GetComponent<UIButton>().width = 56;
        SelectBtn.GetComponent<UIButton>().height = 56;
        m_BtnWnd.Add(SelectBtn);
        SelectBtn.transform.parent = transform;
		
        SelectBtn.transform.position = m_QuickButton[3].transform.position + new Vector3(0, 0, -1);
        // Records key page * 5 + 3.
        m_Field.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().QuickBtn(m_nPage * 5 + 3);
        this.PrepareCast(3);
	}
	
	void ObjUseMagic5() {
        // Dirty fixation for cooldown mark on Quick slot
        if (m_QuickButton[4].gameObject.renderer.material.shader.name == "FY/Cooldown")
        { return; }

        if (m_BtnWnd.Count > 0)
        {
            foreach (GameObject iconWnd in m_BtnWnd)
            {
                Destroy(iconWnd);
            }

            m_BtnWnd.Clear();
        }

        GameObject SelectBtn = GData.dataLoadManager.LoadObjectWithCopy("SelectedBtn", "Data/GUI/ItemWnd/");
        SelectBtn.SetActive(true);
        SelectBtn.GetComponent<UIButton>().width = 56;
        SelectBtn.GetComponent<UIButton>().height = 56;
        m_BtnWnd.Add(SelectBtn);
        SelectBtn.transform.parent = transform;
		
        SelectBtn.transform.position = m_QuickButton[4].transform.position + new Vector3(0, 0, -1);
        // Records key page * 5 + 4, the last key of the page.
        m_Field.m_StatusObject.m_QuickWnd.GetComponent<QuickWndGM>().QuickBtn(m_nPage * 5 + 4);
        this.PrepareCast(4);
	}

    void OnEnable()
    {
        // Every enable refreshes all slots, with the refresh delayed by the coroutine until the
        // end of the frame.
        StartCoroutine(UpdateQuickKeyOnEnable());
    }

    IEnumerator UpdateQuickKeyOnEnable()
    {
        yield return new WaitForEndOfFrame();

        for (int i = 0; i < QUICK_PER_BUTTON; ++i)
        {
            UpdateQuickKey(i);
        }
    }
}
