/*
 * Mirrors a field monster's CharacterModel onto this object each physics step, and destroys the
 * object immediately once the model is flagged Deletion. When an object named exactly
 * PlayerCharacter enters its trigger, it sends an encounter message carrying the model's Id to the
 * field task.
 */
using UnityEngine;
using Solleren.Characters;
using Solleren.Tasks.Base;
using Oblefen.GameData;

public class FieldMobView : MonoBehaviour {

	CharacterModel characterModel = null;
	public CharacterModel CharacterModel {
		set {
			characterModel = value;
		}
		get {
			return characterModel;
		}
	}

	public FilController GetCharacterController() {
		return GetComponent<FilController>();
	}

	void OnTriggerEnter( Collider collider ) {
		if (collider.gameObject.name == "PlayerCharacter")
		{
			// This reads CharacterModel.Id, so the model must be assigned before a trigger can
			// fire.
			GData.SendMessage(TaskType.FieldTask, Solleren.FieldTasks.FieldTask.Message_Encount, CharacterModel.Id);

		}
	}

	void FixedUpdate() {

		if( CharacterModel == null ) return;
		
		if(CharacterModel.Deletion) {
			GameObject.Destroy( gameObject );
			CharacterModel = null;
			return;
		}

		if( !CharacterModel.Updated ) return;
		
		transform.position	= CharacterModel.Position;
		transform.eulerAngles = CharacterModel.Rotation;
	}
}
