using UnityEngine;

/// <summary>
/// Small quest panel on the self status; MainStatus keeps it hidden.
/// </summary>
public class QuestSimpleWnd : MonoBehaviour
{
}
