/*
 * Copies a CharacterModel's position and rotation to this object each physics step, and only when
 * the model reports Updated. Once the model is flagged Deletion, it destroys the object at once,
 * with no fade.
 */
using UnityEngine;
using Solleren.Characters;

public class CharacterView : MonoBehaviour {
	
	CharacterModel characterModel;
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
	
	void FixedUpdate () {

		if( characterModel == null ) return;
		
		if( characterModel.Deletion ) {
			GameObject.Destroy( gameObject );
			// Clearing the reference stops later steps from acting before the deferred Destroy
			// completes.
			characterModel = null;
			return;
		}

		if( !characterModel.Updated ) return;

		transform.position	= characterModel.Position;
		transform.eulerAngles = characterModel.Rotation;
	}
}
