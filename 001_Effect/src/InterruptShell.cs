using UnityEngine;
/// <summary>
/// Marks an effect object spawned by a skill script, and hosts the fades of an object that is
/// moved out from under its SkillShell so that it outlives the shell.
/// </summary>
public class InterruptShell : MonoBehaviour
{
}
