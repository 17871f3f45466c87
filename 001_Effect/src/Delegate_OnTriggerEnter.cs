using Solleren.Characters;

using UnityEngine;

// Delegate_OnTriggerEnter
public delegate void Delegate_OnTriggerEnter(NPCCharacter fromnpc, Collider collider);
