/*
 * A MonoBehaviour that starts its effect script coroutine in Start. It destroys its own game
 * object once started with no children left, or at once if the owner is null or flagged for
 * deletion. On destroy it removes its entry by m_SortedID, or clears every effect when it lacks a
 * script or ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren;
using Solleren.Characters;
using Oblefen;
using Effect.Function;
using GameData = Oblefen.GameData;
public class EffectShell : MonoBehaviour
{
    protected bool m_bIsStarted;
    protected bool m_bBreak;
    public bool Break { get { return m_bBreak; } set { m_bBreak = value; } }
    public NPCCharacter m_Owner; // 이펙트 실행을 요청한 오브젝트
    public Vector3 m_StartPosition; // Effect를 출력할 초기의 위치값을 넘겨온다.
    public string m_EffectName; // 이펙트 오브젝트 명
    public string m_DisplayValue;// 표시할 값
    public uint m_SortedID;

    public GameData._MAGICDATA_ m_Magicdata;

    public Effect.Function.FieldScriptDelegate m_EffectScript = null;

    //===============================================
    //  이펙트 관련 함수들
    //===============================================
    public int GetContainerCount()
    {
        return transform.GetChildCount();
    }
    void Start()
    {
        StartCoroutine(StartScriptCoroutine());
    }

    IEnumerator StartScriptCoroutine()
    {
        if (m_EffectScript != null)
        {
            StartCoroutine(m_EffectScript(this, m_StartPosition));
        }

        // Set once the script coroutine has been launched; until then Update never destroys an
        // empty shell.
        m_bIsStarted = true;
        yield break;
    }

    void Update()
    {
        if (m_Owner == null || m_Owner.Deletion)
        {
            Destroy(gameObject);

            StopAllCoroutines();
            return;
        }

        // While any child is present the shell stays alive, whatever the started flag says.
        if (GetContainerCount() > 0)
        {
            return;
        }

        if (m_bIsStarted)
        {
            // 없을 경우에는 파괴하는 것으로..
            Destroy(gameObject);

            StopAllCoroutines();
        }
    }

    void OnDestroy()
    {
        if (m_EffectScript != null && m_SortedID != 0)
        {
            GData.g_ScriptCollections.RemoveEffect(m_SortedID);
        }
        else
        {
            Debug.Log("Delete Faild");
            GData.g_ScriptCollections.RemoveEffects();
        }
    }
}
