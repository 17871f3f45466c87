/*
 * Plain data holder for a selected id, slot id and position.
 */
using UnityEngine;

namespace Solleren.GUI {

public class GUIControllerParams {
	public uint SelectId ;
	public short SelectSlotId;
	public Vector3 SelectPosition ;
}

}
