/*
 * Plain server-side object state: a field id, a position and facing direction, and three flags
 * that default to true; a player object adds an equipment record.
 */
using Solleren.Network.Protocols;
using Oblefen.GameData;
using UnityEngine;

namespace Solleren.Filament.Server{
	public class ServerObjectBase
	{
		public uint FieldID;
		public Vector3 Position = Vector3.zero;
		public float direction;
		public bool gravity = true;
		public bool shadow = true;
		public bool ObjectCollision = true;

		public void SetPosition(float x, float y, float z) {
			Position.x = x;
			Position.y = y;
			Position.z = z;
		}
	}

	public class PlayerObject : ServerObjectBase
	{
		public EquipmentInfomation Equip = new EquipmentInfomation();
	}
}
