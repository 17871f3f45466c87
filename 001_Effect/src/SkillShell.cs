using UnityEngine;
using System.Collections;
using Oblefen.Defines;
using Effect.Data;
using Effect.Function;
/// <summary>
/// Hosts one CHARGE, CAST or HIT script: runs the delegate for the script's m_CurrentShow as a
/// coroutine on itself, and destroys itself when the owner is gone, or when the script has ended
/// and no child objects remain.
/// </summary>
public class SkillShell : MonoBehaviour
{
    protected bool m_bIsFinished;
    public SCRIPT_DATA m_ScriptInfos;

    public SkillCast SkillCastDelegateShell = null;
    public SkillMagic SkillMagicDelegateShell = null;
    public SkillHit SkillHitDelegateShell = null;

    void Start()
    {
        StartCoroutine(StartScriptCoroutine());
    }

    IEnumerator StartScriptCoroutine()
    {
        ScriptInfo info = m_ScriptInfos.Script.ScriptContainer;
        IEnumerator script = null;

        // CHARGE plays the cast delegate, CAST the magic delegate and HIT the hit delegate; the
        // field sends the hit index in the animation rate slot.
        switch (info.m_CurrentShow)
        {
            case SCRIPT_TYPE.CHARGE:
                if (SkillCastDelegateShell != null)
                    script = SkillCastDelegateShell(this, info.m_Attacker, info.m_Defender, info.m_hitPosition, info.m_fAnimSpeedRate, info.m_MagicData);
                break;
            case SCRIPT_TYPE.CAST:
                if (SkillMagicDelegateShell != null)
                    script = SkillMagicDelegateShell(this, info.m_Attacker, info.m_Defender, info.m_hitPosition, info.m_fAnimSpeedRate, info.m_MagicData);
                break;
            case SCRIPT_TYPE.HIT:
                if (SkillHitDelegateShell != null)
                    script = SkillHitDelegateShell(this, info.m_Attacker, info.m_Defender, info.m_MagicData, (int)info.m_fAnimSpeedRate);
                break;
        }

        // The script runs inside this coroutine, so the shell knows when it has ended, also when it
        // stops on an error.
        try
        {
            while (script != null && script.MoveNext())
            {
                yield return script.Current;
            }
        }
        finally
        {
            m_bIsFinished = true;
        }
    }

    void Update()
    {
        // As in EffectShell, the owner check comes first, so the shell is removed even while
        // children remain once the owner is null or flagged for deletion.
        Solleren.Characters.NPCCharacter owner = m_ScriptInfos.Script.ScriptContainer.m_Owner;
        if (owner == null || owner.Deletion)
        {
            Destroy(gameObject);

            StopAllCoroutines();
            return;
        }

        // Effect objects the script spawns are children of this transform, so the shell waits
        // while any of them are alive.
        if (transform.GetChildCount() > 0)
        {
            return;
        }

        if (m_bIsFinished)
        {
            Destroy(gameObject);

            StopAllCoroutines();
        }
    }

    void OnDestroy()
    {
        GData.g_ScriptCollections.RemoveScript(m_ScriptInfos.uOwner, m_ScriptInfos.Script.uSortedID);
    }
}
