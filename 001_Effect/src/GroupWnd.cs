/*
 * Keeps a group panel of partner rows and relation rows (master, servant and the own pet) in step
 * with server data. Each row is a PartnerWnd copied from a prefab. Partner rows are held in
 * m_PartnerList and are keyed by login ID in m_Partners, and relation rows are held the same way
 * in m_RelationList and m_Relations. The pet row sits in m_RelationList only and is kept in
 * m_PetWnd. UpdatePartner refreshes known rows and builds a new one only while m_bPartner or
 * m_bRelation is set, the Remove methods drop rows, and ShowPartner and ShowRelation fold each
 * list.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using Solleren.Characters;
using Solleren.FieldTasks;
using System.Collections.Generic;
using Solleren.NetworkTasks;

public class GroupWnd : MonoBehaviour
{
    /// <summary>
    /// Login ID whose partner row gets the L marker; UpdateInfo compares it with the own character
    /// to set g_bLeader.
    /// </summary>
    public uint m_uLeaderLoginID = 0;
    /// <summary>
    /// Login IDs whose relation rows get the M and S markers; only these two IDs get a new relation
    /// row, and RemoveRelation falls back to the servant ID for unknown IDs.
    /// </summary>
    public uint m_uMasterLoginID = 0;
    public uint m_uServantLoginID = 0;

    /// <summary>
    /// Login IDs of new partner rows in the order they were added; the shown code only appends to
    /// it.
    /// </summary>
    private List<uint> m_PartnerIDlist = new List<uint>();
    public List<uint> m_uPartnerID = new List<uint>();
    /// <summary>
    /// Rows keyed by login ID, added to and removed from their scroll lists together with the list
    /// items. They are created in Start, so a call that reaches them before Start throws a null
    /// reference.
    /// </summary>
    public SortedList<uint, PartnerWnd> m_Partners;
    public SortedList<uint, PartnerWnd> m_Relations;
    public UIScrollList m_PartnerList;
    public UIScrollList m_RelationList;
    /// <summary>
    /// Single pet row, created by the first UpdatePet and set back to null by RemovePet; it lives
    /// in m_RelationList but never in m_Relations.
    /// </summary>
    public PartnerWnd m_PetWnd;
    public FieldTask m_Field;
    public uint m_uGroup = 0;

    public bool m_bMasterBye = false;
    /// <summary>
    /// One-shot permissions: while one is set, the next UpdatePartner for an unknown login ID
    /// builds a new partner or relation row, and then the flag is cleared.
    /// </summary>
    public bool m_bPartner = false;
    public bool m_bRelation = false;

    public UIButton m_BtnShowPartner;
    public UIButton m_BtnShowPartnerArrow;
    public UIButton m_BtnShowRelation;
    public UIButton m_BtnShowRelationArrow;

    /// <summary>
    /// Fold state of each list; true means expanded, so the first ShowPartner or ShowRelation call
    /// folds that list.
    /// </summary>
    private bool m_bShowPartner = true;
    private bool m_bShowRelation = true;
    /// <summary>
    /// Static, so all instances share it; only UpdateInfo sets it.
    /// </summary>
    public static bool g_bLeader = false;

    // Use this for initialization
    void Start()
    {
        m_Partners = new SortedList<uint, PartnerWnd>();
        m_Relations = new SortedList<uint, PartnerWnd>();
        // The panel starts hidden and is shown when a row or the pet is added.
        gameObject.SetActive(false);
        m_Field = (FieldTask)GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Flips the panel between shown and hidden.
    /// </summary>
    private void ObjActive()
    {
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Applies one PARTNER_DATA in two independent passes, first the partner side and then the
    /// relation side, so an ID present in both maps updates both rows. On each side an unknown ID
    /// gets a new row only while that side's one-shot flag is set; otherwise that side ignores the
    /// data.
    /// </summary>
    public void UpdatePartner(Solleren.Network.Protocols.GameClient.GameServer.PARTNER_DATA partnerData)
    {
        if (m_Partners.ContainsKey(partnerData.uLoginID))
        {
            PartnerWnd partnerInfo = null;
            // The key was just found in m_Partners, so the first lookup succeeds and the
            // m_Relations lookup is not reached.
            if (m_Partners.TryGetValue(partnerData.uLoginID, out partnerInfo) ||
                m_Relations.TryGetValue(partnerData.uLoginID, out partnerInfo))
            {
                Debug.Log(partnerData.nMP);

                partnerInfo.m_PartnerData = partnerData;

                // HP and MP become bar values by dividing by int.MaxValue, e.g. nHP of
                // int.MaxValue / 2 fills half the bar.
                partnerInfo.m_PartnerHP.Value = partnerData.nHP / ((float)int.MaxValue);
                partnerInfo.m_PartnerSP.Value = partnerData.nMP / ((float)int.MaxValue);
                partnerInfo.m_pPartnerName = partnerData.pName;
                partnerInfo.m_Level.Text = partnerData.cLevel.ToString();
                partnerInfo.m_JobPic.SetIcon(800 + partnerData.cJob);
                partnerInfo.m_ulMapID = partnerData.ulMapID;
                partnerInfo.UpdateMapStatus();

                // Only the leader row keeps a visible marker, labelled L; the marker of every
                // other partner row is hidden on each refresh.
                if (partnerData.uLoginID == m_uLeaderLoginID)
                {
                    partnerInfo.m_Leader.SetActive(true);
                    partnerInfo.m_Leader.GetComponent<SpriteText>().Text = "L";
                }
                else
                {
                    partnerInfo.m_Leader.SetActive(false);
                }
            }
        }
        else if (m_bPartner == true)
        {
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }


            Debug.Log(partnerData.nMP);

            // New row copied from the PartnerWnd prefab; its back reference to this panel is set
            // before it is listed.
            PartnerWnd partnerInfo = GData.dataLoadManager.LoadObjectWithCopy("PartnerWnd", "Data/GUI/GroupWnd/").
                GetComponent<PartnerWnd>();

            partnerInfo.m_PartnerData = partnerData;

            partnerInfo.m_PartnerHP.Value = partnerData.nHP / ((float)int.MaxValue);
            partnerInfo.m_PartnerSP.Value = partnerData.nMP / ((float)int.MaxValue);
            partnerInfo.m_pPartnerName = partnerData.pName;
            partnerInfo.m_ulMapID = partnerData.ulMapID;
            partnerInfo.UpdateMapStatus();
            partnerInfo.m_Level.Text = partnerData.cLevel.ToString();
            partnerInfo.m_JobPic.SetIcon(800 + partnerData.cJob);
            partnerInfo.m_GroupWnd = this;

            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }

            // Both branches list the row the same way, in m_PartnerList, m_PartnerIDlist and
            // m_Partners, and differ only in the marker: the leader's is labelled L and keeps the
            // prefab's active state, and others are hidden. The ContainsKey check above keeps
            // m_Partners.Add from meeting a duplicate key.
            if (partnerData.uLoginID == m_uLeaderLoginID)
            {
                partnerInfo.m_bCommand = true;
                m_PartnerList.AddItem(partnerInfo.gameObject.GetComponent<UIListItem>());
                m_PartnerIDlist.Add(partnerData.uLoginID);
                m_Partners.Add(partnerData.uLoginID, partnerInfo);
                partnerInfo.m_Leader.GetComponent<SpriteText>().Text = "L";
            }
            else
            {
                partnerInfo.m_bCommand = true;
                m_PartnerList.AddItem(partnerInfo.gameObject.GetComponent<UIListItem>());
                m_PartnerIDlist.Add(partnerData.uLoginID);
                m_Partners.Add(partnerData.uLoginID, partnerInfo);
                partnerInfo.m_Leader.SetActive(false);
            }

            // Each fold button is shown only while its list has rows.
            if (m_PartnerList.Count > 0)
            {
                m_BtnShowPartner.gameObject.SetActive(true);
            }
            else if (m_PartnerList.Count <= 0)
            {
                m_BtnShowPartner.gameObject.SetActive(false);
            }

            if (m_RelationList.Count > 0)
            {
                m_BtnShowRelation.gameObject.SetActive(true);
            }
            else if (m_RelationList.Count <= 0)
            {
                m_BtnShowRelation.gameObject.SetActive(false);
            }
            // Clearing the flag allows only one new partner row per arming.
            m_bPartner = false;
        }

        // The relation pass runs whether or not the partner pass matched.
        if (m_Relations.ContainsKey(partnerData.uLoginID))
        {
            PartnerWnd partnerInfo = null;
            if (m_Relations.TryGetValue(partnerData.uLoginID, out partnerInfo))
            {
                partnerInfo.m_PartnerData = partnerData;

                partnerInfo.m_PartnerHP.Value = partnerData.nHP / ((float)int.MaxValue);
                partnerInfo.m_PartnerSP.Value = partnerData.nMP / ((float)int.MaxValue);
                partnerInfo.m_pPartnerName = partnerData.pName;
                partnerInfo.m_Level.Text = partnerData.cLevel.ToString();
                partnerInfo.m_JobPic.SetIcon(800 + partnerData.cJob);
                partnerInfo.m_ulMapID = partnerData.ulMapID;
                partnerInfo.UpdateMapStatus();

                // The marker becomes M for the master and S for the servant; for any other ID it
                // keeps its earlier state.
                if (partnerData.uLoginID == m_uMasterLoginID)
                {
                    partnerInfo.m_Leader.SetActive(true);
                    partnerInfo.m_Leader.GetComponent<SpriteText>().Text = "M";
                }
                else if (partnerData.uLoginID == m_uServantLoginID)
                {
                    partnerInfo.m_Leader.SetActive(true);
                    partnerInfo.m_Leader.GetComponent<SpriteText>().Text = "S";
                }
            }
        }
        else if (m_bRelation == true)
        {
            // A row is built for any unknown ID, but only the master or servant ID is listed and
            // mapped below.
            PartnerWnd partnerInfo = GData.dataLoadManager.LoadObjectWithCopy("PartnerWnd", "Data/GUI/GroupWnd/").
                GetComponent<PartnerWnd>();

            partnerInfo.m_PartnerData = partnerData;

            partnerInfo.m_PartnerHP.Value = partnerData.nHP / ((float)int.MaxValue);
            partnerInfo.m_PartnerSP.Value = partnerData.nMP / ((float)int.MaxValue);
            partnerInfo.m_pPartnerName = partnerData.pName;
            partnerInfo.m_ulMapID = partnerData.ulMapID;
            partnerInfo.UpdateMapStatus();
            partnerInfo.m_Level.Text = partnerData.cLevel.ToString();
            partnerInfo.m_JobPic.SetIcon(800 + partnerData.cJob);
            partnerInfo.m_GroupWnd = this;

            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }

            if (partnerData.uLoginID == m_uMasterLoginID)
            {
                // Relation rows get m_bCommand false, whereas partner rows get true.
                partnerInfo.m_bCommand = false;
                m_RelationList.AddItem(partnerInfo.gameObject.GetComponent<UIListItem>());
                m_Relations.Add(partnerData.uLoginID, partnerInfo);
                partnerInfo.m_Leader.SetActive(true);
                partnerInfo.m_Leader.GetComponent<SpriteText>().Text = "M";
            }
            else if (partnerData.uLoginID == m_uServantLoginID)
            {
                partnerInfo.m_bCommand = false;
                m_RelationList.AddItem(partnerInfo.gameObject.GetComponent<UIListItem>());
                m_Relations.Add(partnerData.uLoginID, partnerInfo);
                partnerInfo.m_Leader.SetActive(true);
                partnerInfo.m_Leader.GetComponent<SpriteText>().Text = "S";
            }

            if (m_PartnerList.Count > 0)
            {
                m_BtnShowPartner.gameObject.SetActive(true);
            }
            else if (m_PartnerList.Count <= 0)
            {
                m_BtnShowPartner.gameObject.SetActive(false);
            }

            if (m_RelationList.Count > 0)
            {
                m_BtnShowRelation.gameObject.SetActive(true);
            }
            else if (m_RelationList.Count <= 0)
            {
                m_BtnShowRelation.gameObject.SetActive(false);
            }
            // Cleared even when the ID matched neither master nor servant, so one arming covers
            // one UpdatePartner call.
            m_bRelation = false;
        }
    }

    /// <summary>
    /// Pushes the character's buff values into its row; a character in neither map is ignored, and
    /// one in both maps has both rows updated.
    /// </summary>
    public void UpdatePartnerBuff(NPCCharacter ch)
    {
        PartnerWnd partnerInfo = null;
        if (!m_Partners.TryGetValue(ch.Id, out partnerInfo) &&
            !m_Relations.TryGetValue(ch.Id, out partnerInfo))
        {
            return;
        }

        if (m_Partners.TryGetValue(ch.Id, out partnerInfo))
        {
            partnerInfo.m_BuffWnd.UpdateBuffWnd(ch.m_BuffDict.Values.ToArray());
        }
        if (m_Relations.TryGetValue(ch.Id, out partnerInfo))
        {
            partnerInfo.m_BuffWnd.UpdateBuffWnd(ch.m_BuffDict.Values.ToArray());
        }
    }

    /// <summary>
    /// Builds the pet row on first use and refreshes it from a pet packet. The row's PARTNER_DATA
    /// carries only the pet's ID, in uLoginID, and the marker text is cleared.
    /// </summary>
    public void UpdatePet(Solleren.Network.Protocols.GameClient.GameServer.PushCharacterSelfPetPop PetParam)
    {
        // The row goes into m_RelationList only, not m_Relations, so loops over the maps skip it.
        if (m_PetWnd == null)
        {
            m_PetWnd = GData.dataLoadManager.LoadObjectWithCopy("PartnerWnd", "Data/GUI/GroupWnd/").
                GetComponent<PartnerWnd>();
            m_RelationList.AddItem(m_PetWnd.gameObject.GetComponent<UIListItem>());
        }
        m_PetWnd.gameObject.SetActive(true);

        // A reused row keeps its earlier PARTNER_DATA, and only uLoginID is overwritten.
        if (m_PetWnd.m_PartnerData == null)
        {
            m_PetWnd.m_PartnerData = new Solleren.Network.Protocols.GameClient.GameServer.PARTNER_DATA();
        }

        m_PetWnd.m_PartnerData.uLoginID = PetParam.id;
        m_PetWnd.m_GroupWnd = this;

        m_PetWnd.m_Leader.GetComponent<SpriteText>().Text = string.Empty;
        UpdatePetHP(PetParam);
        UpdatePetSP(PetParam);

        // The name comes from the pet table; a missing entry leaves it blank.
        Oblefen.GameData._PETDATA_ pet = Oblefen.GameData._GAMEDATA_<uint, Oblefen.GameData._PETDATA_>.GetData((uint)PetParam.pet);
        if (pet == null)
        {
            m_PetWnd.m_PartnerName.Text = string.Empty;
        }
        else
        {
            m_PetWnd.m_PartnerName.Text = pet.pName;
        }
        m_PetWnd.m_Level.Text = PetParam.level.ToString();
        m_PetWnd.m_JobPic.SetIcon(819u);

        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }

        if (m_PartnerList.Count > 0)
        {
            m_BtnShowPartner.gameObject.SetActive(true);
        }
        else if (m_PartnerList.Count <= 0)
        {
            m_BtnShowPartner.gameObject.SetActive(false);
        }

        if (m_RelationList.Count > 0)
        {
            m_BtnShowRelation.gameObject.SetActive(true);
        }
        else if (m_RelationList.Count <= 0)
        {
            m_BtnShowRelation.gameObject.SetActive(false);
        }

        UIButton button = m_PetWnd.m_PartnerBtn.GetComponent<UIButton>();
        if (button != null)
        {
            // The tap handler is named by a string, so renaming OnPetWndTap breaks this wiring
            // without a compile error.
            button.scriptWithMethodToInvoke = this;
            button.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
            button.methodToInvoke = "OnPetWndTap";
        }
    }

    public void UpdatePetHP(Solleren.Network.Protocols.GameClient.GameServer.PushCharacterSelfPetPop PetParam)
    {
        if (m_PetWnd != null)
        {
            // Fraction of the maximum, e.g. hp 30 of max_hp 120 gives 0.25; with float division a
            // max_hp of 0 yields infinity or NaN rather than an exception.
            m_PetWnd.m_PartnerHP.Value = (float)PetParam.hp / (float)PetParam.max_hp;
        }
    }

    public void UpdatePetSP(Solleren.Network.Protocols.GameClient.GameServer.PushCharacterSelfPetPop PetParam)
    {
        if (m_PetWnd != null)
        {
            m_PetWnd.m_PartnerSP.Value = (float)PetParam.mp / (float)PetParam.max_mp;
        }
    }

    public void UpdatePetBuff(NPCCharacter ch)
    {
        if (m_PetWnd != null)
        {
            m_PetWnd.m_BuffWnd.UpdateBuffWnd(ch.m_BuffDict.Values.ToArray());
        }
    }

    /// <summary>
    /// When the focused spell targets a pet, the tap casts it on the own pet and clears the focus;
    /// otherwise the tap toggles the pet window of the MainStatus on the parent object.
    /// </summary>
    private void OnPetWndTap()
    {
        if (m_Field != null && m_Field.FocusMagic != null && m_Field.FocusMagic.cTarget == Oblefen.GameData._MAGICDATA_.Target.PET)
        {
            Solleren.Network.Protocols.GameClient.GameServer.RequestCastTarget param =
                new Solleren.Network.Protocols.GameClient.GameServer.RequestCastTarget();
            param.magic = m_Field.FocusMagic.id;
            param.target = GData.PetParams.id;

            Solleren.NetworkTasks.NetworkTask.PostPacket(param);
            m_Field.FocusMagic = null;
        }
        else
        {
            MainStatus group = transform.parent.GetComponent<MainStatus>();
            group.m_PetWnd.gameObject.SetActive(!group.m_PetWnd.gameObject.activeInHierarchy);
        }
    }

    /// <summary>
    /// Removing the row and nulling m_PetWnd makes the next UpdatePet build a fresh row; with no
    /// pet row, nothing happens.
    /// </summary>
    public void RemovePet()
    {
        if (m_PetWnd == null)
        {
            return;
        }

        m_RelationList.RemoveItem(m_PetWnd.GetComponent<UIListItem>(), true);
        m_PetWnd = null;
        if (m_RelationList.Count <= 0 &&
            gameObject.activeInHierarchy)
        {
            m_BtnShowRelation.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Removes one partner row by login ID. When the ID is the own character's instead, every row
    /// except the pet row leaves m_PartnerList and m_Partners is emptied; any other unknown ID is
    /// ignored.
    /// </summary>
    public void RemovePartner(uint uLoginID)
    {
        if (m_Partners.ContainsKey(uLoginID))
        {
            PartnerWnd partnerInfo = null;
            if (m_Partners.TryGetValue(uLoginID, out partnerInfo))
            {
                m_PartnerList.RemoveItem(partnerInfo.GetComponent<UIListItem>(), true);
            }

            m_Partners.Remove(uLoginID);
            if (m_PartnerList.Count <= 0 &&
                gameObject.activeInHierarchy)
            {
                m_BtnShowPartner.gameObject.SetActive(false);
            }
        }
        else if (GData.Self != null && GData.Self.Id == uLoginID)
        {
            int i = 0;
            // i only advances past a kept row, because removing item i shifts the next item into
            // place; e.g. rows A, pet, B: A is removed at 0, the pet is kept at 0, then B is
            // removed at 1.
            while (i < m_PartnerList.Count)
            {
                PartnerWnd info = m_PartnerList.GetItem(i).gameObject.GetComponent<PartnerWnd>();
                if (info == m_PetWnd)
                {
                    ++i;
                }
                else
                {
                    m_PartnerList.RemoveItem(i, true);
                }
            }
            m_Partners.Clear();

            if (m_PartnerList.Count <= 0)
            {
                m_BtnShowPartner.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// An ID that is not in m_Relations removes the servant's row instead, whatever ID was given.
    /// </summary>
    public void RemoveRelation(uint uLoginID)
    {
        if (m_Relations.ContainsKey(uLoginID))
        {
            PartnerWnd partnerInfo = null;
            if (m_Relations.TryGetValue(uLoginID, out partnerInfo))
            {
                m_RelationList.RemoveItem(partnerInfo.GetComponent<UIListItem>(), true);
            }

            m_Relations.Remove(uLoginID);
        }
        else
        {
            PartnerWnd partnerInfo = null;
            if (m_Relations.TryGetValue(m_uServantLoginID, out partnerInfo))
            {
                m_RelationList.RemoveItem(partnerInfo.GetComponent<UIListItem>(), true);
            }

            m_Relations.Remove(m_uServantLoginID);
        }
        // The fold button is hidden only when no relation rows remain, no pet row exists and the
        // panel is active.
        if (m_RelationList.Count <= 0 && m_PetWnd == null &&
            gameObject.activeInHierarchy)
        {
            m_BtnShowRelation.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// While there is no own character, g_bLeader keeps its old value.
    /// </summary>
    public void UpdateInfo()
    {
        if (GData.Self != null)
        {
            if (GData.Self.Id == m_uLeaderLoginID)
            {
                g_bLeader = true;
            }
            else
            {
                g_bLeader = false;
            }
        }
    }

    /// <summary>
    /// Refreshes the map status of every mapped row; the pet row is not in either map, so it is
    /// skipped.
    /// </summary>
    public void UpdatePartnerMapStatus()
    {
        if (m_Partners != null ||
            m_Relations != null)
        {
            foreach (PartnerWnd info in m_Partners.Values)
            {
                info.UpdateMapStatus();
            }

            foreach (PartnerWnd info in m_Relations.Values)
            {
                info.UpdateMapStatus();
            }
        }
    }

    /// <summary>
    /// Folding hides the partner rows and turns the arrow 180 degrees; expanding shows them again
    /// with each row's tooltip and action buttons hidden.
    /// </summary>
    public void ShowPartner()
    {
        if (m_bShowPartner)
        {
            foreach (PartnerWnd info in m_Partners.Values)
            {
                info.gameObject.SetActive(false);
            }
            m_BtnShowPartnerArrow.transform.localRotation = Quaternion.Euler(0, 0, 180);
            m_bShowPartner = false;
        }
        else
        {
            foreach (PartnerWnd info in m_Partners.Values)
            {
                info.gameObject.SetActive(true);
                info.m_BuffWnd.m_Tooltip.gameObject.SetActive(false);
                info.m_DisbandServant.gameObject.SetActive(false);
                info.m_Kick_Promote.gameObject.SetActive(false);
                info.m_Leave.gameObject.SetActive(false);
            }
            m_BtnShowPartnerArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
            m_bShowPartner = true;
        }
    }

    /// <summary>
    /// Folds or expands the relation rows and the pet row together; this arrow turns the opposite
    /// way from the partner arrow, 0 degrees when folded and 180 when expanded.
    /// </summary>
    public void ShowRelation()
    {
        if (m_bShowRelation)
        {
            // Relation rows are hidden only when the list holds more than the pet row, or, with no
            // pet, any row at all; the pet row is hidden separately below.
            if (m_PetWnd != null &&
                m_RelationList.Count > 1)
            {
                foreach (PartnerWnd info in m_Relations.Values)
                {
                    info.gameObject.SetActive(false);
                }
            }
            else if (m_PetWnd == null && m_RelationList.Count > 0)
            {
                foreach (PartnerWnd info in m_Relations.Values)
                {
                    info.gameObject.SetActive(false);
                }
            }
            
            if (m_PetWnd != null)
            {
                m_PetWnd.gameObject.SetActive(false);
            }
            m_BtnShowRelationArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
            m_bShowRelation = false;
        }
        else
        {
            foreach (PartnerWnd info in m_Relations.Values)
            {
                info.gameObject.SetActive(true);
                info.m_BuffWnd.m_Tooltip.gameObject.SetActive(false);
                info.m_DisbandServant.gameObject.SetActive(false);
                info.m_Kick_Promote.gameObject.SetActive(false);
                info.m_Leave.gameObject.SetActive(false);
            }

            if (m_PetWnd != null)
            {
                m_PetWnd.gameObject.SetActive(true);
                m_PetWnd.m_BuffWnd.m_Tooltip.gameObject.SetActive(false);
                m_PetWnd.m_DisbandServant.gameObject.SetActive(false);
                m_PetWnd.m_Kick_Promote.gameObject.SetActive(false);
                m_PetWnd.m_Leave.gameObject.SetActive(false);
            }
            m_BtnShowRelationArrow.transform.localRotation = Quaternion.Euler(0, 0, 180);
            m_bShowRelation = true;
        }
    }


}
