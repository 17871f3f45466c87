/*
 * Links an NPCCharacter to its Unity object. Trigger entries are passed to hitcallback with the
 * NPC. Each LateUpdate advances the NPC's behaviour by the frame time and then runs its
 * npcupdatemethod.
 */
using UnityEngine;
using Solleren.Characters;

public delegate void Delegate_OnTriggerEnter(NPCCharacter npc,Collider collider);

public class NPCObjectView : MonoBehaviour {
	
	NPCCharacter npcModel = null;
	public NPCCharacter NPCModel {
		set {
			npcModel = value;
		}
		get {
			return npcModel;
		}
	}
	
	public delegate void OnTriggerEnterCallback(NPCCharacter npc,Collider collider);
	public Delegate_OnTriggerEnter hitcallback;
	
	
	public FilController GetCharacterController() {
		return GetComponent<FilController>();
	}
	
	void OnTriggerEnter( Collider collider ) {
		if (this.hitcallback != null) {
			hitcallback(npcModel,collider);
		}
	}
	
	void FixedUpdate() {
		
	}

	void LateUpdate () {
		if( NPCModel == null ) 
			return;
		
		// A false result from UpDateBehaviour detaches the model permanently, because nothing here
		// assigns it again.
		if(!NPCModel.UpDateBehaviour(Time.deltaTime))
		{
			NPCModel=null;
		}
		// The check is repeated so that npcupdatemethod is skipped on the frame the model was
		// detached.
		if( NPCModel == null ) 
			return;
		if (this.NPCModel.npcupdatemethod != null)
			this.NPCModel.npcupdatemethod(this.NPCModel);
	}
}
