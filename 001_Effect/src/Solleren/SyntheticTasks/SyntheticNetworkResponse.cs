/*
 * Holds a network response mode; construction, Update and Delete have empty bodies, so the class
 * only carries that value.
 */
using Solleren.Network;
using Solleren.Network.Protocols;
using Oblefen.GameData;
using Oblefen;
using UnityEngine;
using Solleren.NetworkTasks;

namespace Solleren.SyntheticTasks
{
	public class SyntheticNetworkResponse
	{
		public NetworkResponseMode networkResponseMode;

		public SyntheticNetworkResponse() {
		}

		public void Update() {
		}

		public void Delete() {
		}

	}
}
