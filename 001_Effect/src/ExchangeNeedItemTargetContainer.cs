/*
 * Shows a 3D preview of one map object, either an NPC or a monster, identified by a map ID and
 * tag, and sends the player to it when tapped. SetTarget looks up the object's data, takes the
 * name and prefab from the monster table for monsters and from the object data otherwise, and
 * starts a looping idle clip on the prefab. It then places a copy under this container and scales
 * it to fit a 200 by 140 box. Only after a successful lookup does it store the map ID and tag.
 * OnTargetButtonTap reads them to post a talk packet and a map-change packet, records the target
 * in FieldTask's static fields, and closes the status window one frame later.
 */
using Solleren.FieldTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.GameData;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExchangeNeedItemTargetContainer : MonoBehaviour
{
    public SpriteText m_TargetName;

    GameObject m_NPCObject;

    /// <summary>
    /// Both stay 0 until SetTarget gets past its data lookups; OnTargetButtonTap treats a 0 in
    /// either as "no target" and does nothing.
    /// </summary>
    uint m_uMapID = 0;
    byte m_cTag = 0;

    /// <summary>
    /// Chooses which table supplies the name and prefab, and which idle clip name ("fp" or "npcfp")
    /// is played.
    /// </summary>
    bool m_bIsMonster;

    public void SetTarget(uint uMapID, byte cTag)
    {
        _OBJECTDATA_ TargetNPCData = _OBJECTDATA_.GetData(uMapID, cTag);

        if (TargetNPCData == null)
            return;

        if (TargetNPCData.cType == _OBJECTDATA_.Type.MONSTER)
        {
            m_bIsMonster = true;
        }
        else
        {
            m_bIsMonster = false;
        }
       
        GameObject p_Object;
        if (m_bIsMonster)
        {
            // For monsters the object data only holds a generated monster ID; if that ID has no
            // monster entry the method returns before the map ID and tag are stored, so the tap
            // stays disabled.
            _MONSTERDATA_ MonsterData = _GAMEDATA_<uint, _MONSTERDATA_>.GetData((uint)TargetNPCData.GetParam_GenMonsterID());

            if (MonsterData == null)
                return;

            m_TargetName.Text = MonsterData.pName;
            p_Object = GData.dataLoadManager.LoadObject(MonsterData.uPrefeb);
        }
        else
        {
            m_TargetName.Text = TargetNPCData.pName;
            p_Object = GData.dataLoadManager.LoadObject(TargetNPCData.uPrefeb);
        }

        m_uMapID = uMapID;
        m_cTag = cTag;

        // The clip is started and set to Loop on the loaded prefab before it is instantiated;
        // models without an Animation component are shown still.
        Animation p_Animation = p_Object.GetComponent<Animation>();
        if (p_Animation != null)
        {
            AnimationState p_State;
            if (m_bIsMonster)
            {
                p_Animation.Play("fp");
                p_State = p_Animation["fp"];
            }
            else
            {
                p_Animation.Play("npcfp");
                p_State = p_Animation["npcfp"];
            }

            if (p_State != null)
            {
                p_State.wrapMode = WrapMode.Loop;
            }
        }
        m_NPCObject = (GameObject)GameObject.Instantiate(p_Object);
        m_NPCObject.SetActive(true);
        m_NPCObject.name = p_Object.name;
        m_NPCObject.transform.parent = this.transform;
        // Places the model 55 units below and 40 units along negative z from the container, in
        // world space.
        m_NPCObject.transform.position = this.transform.position + new Vector3(0, -55, -40);
        // Scale is reset to one so the renderer bounds measured below are the model's size at
        // scale one.
        m_NPCObject.transform.localScale = Vector3.one;

        // Starting max at float.MinValue and min at float.MaxValue lets the first renderer's
        // bounds replace both.
        Vector3 p_MaxPosition = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        Vector3 p_MinPosition = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);

        // The true argument includes inactive children, so every sub-model is moved to the GUI
        // layer and counted in the bounds.
        foreach (Renderer SubModelRenderer in m_NPCObject.GetComponentsInChildren<Renderer>(true))
        {
            SubModelRenderer.gameObject.layer = LayerMask.NameToLayer("GUI");
            p_MaxPosition.x = Mathf.Max(SubModelRenderer.bounds.max.x, p_MaxPosition.x);
            p_MaxPosition.y = Mathf.Max(SubModelRenderer.bounds.max.y, p_MaxPosition.y);
            p_MaxPosition.z = Mathf.Max(SubModelRenderer.bounds.max.z, p_MaxPosition.z);

            p_MinPosition.x = Mathf.Min(SubModelRenderer.bounds.min.x, p_MinPosition.x);
            p_MinPosition.y = Mathf.Min(SubModelRenderer.bounds.min.y, p_MinPosition.y);
            p_MinPosition.z = Mathf.Min(SubModelRenderer.bounds.min.z, p_MinPosition.z);
        }

        // The smaller of the two ratios fits the model inside a 200 by 140 box; for bounds 2 wide
        // and 4 tall, 200/2=100 and 140/4=35, so the scale is 35.
        float p_Scale = Mathf.Min(200 / (p_MaxPosition.x - p_MinPosition.x), 140 / (p_MaxPosition.y - p_MinPosition.y));

        // Very small models would get huge ratios; for bounds 0.25 by 0.3 the ratios are 800 and
        // about 466, so the scale is capped at 400.
        if (p_Scale > 400)
        {
            p_Scale = 400;
        }
        m_NPCObject.transform.localScale = new Vector3(p_Scale, p_Scale, p_Scale);
        m_NPCObject.transform.Rotate(new Vector3(0, 240, 0));

        // The copy was activated above, so it is hidden again when the container itself is not
        // active in the hierarchy.
        if (!this.gameObject.activeInHierarchy)
        {
            m_NPCObject.SetActive(false);
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void OnTargetButtonTap()
    {
        if (m_uMapID <= 0 || m_cTag <= 0)
            return;
        Solleren.NetworkTasks.NetworkTask.PostPacket(
            new TalkEvent()
            {
                type = TalkEvent.CS.TER_OPEN,
            });
        //移動到該地
        Solleren.NetworkTasks.NetworkTask.PostPacket(
            new CMD_ChangeMapByClient
            {
                uMapID = m_uMapID,
                cTag = m_cTag,
            });

        // Records the target in FieldTask's static fields for whatever handles the talk after the
        // map change.
        FieldTask.g_uTalkMapID = m_uMapID;
        FieldTask.g_cTalkTag = m_cTag;
        StartCoroutine(CloseWnd());
    }
    /// <summary>
    /// Closing is deferred to the end of the current frame rather than done inside the tap handler.
    /// </summary>
    IEnumerator CloseWnd()
    {
        yield return new WaitForEndOfFrame();
        var field = GData.GetTask(Solleren.Tasks.Base.TaskType.FieldTask) as FieldTask;
        field.m_StatusObject.CloseWnd();
    }
}
