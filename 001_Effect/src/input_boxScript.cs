using UnityEngine;

using Solleren.FieldTasks;
using Solleren.NetworkTasks;
using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.GameData;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class input_boxScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
