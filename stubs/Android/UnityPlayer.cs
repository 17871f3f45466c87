// Stand-in for the Java class com.unity3d.player.UnityPlayer: its static currentActivity field and
// UnitySendMessage, which delivers a message from Java to a named GameObject on a later frame.
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
	public class UnityPlayer
	{
		/// <summary>The Java static field currentActivity.</summary>
		public UnityPlayerActivity currentActivity;

		public UnityPlayer(UnityPlayerActivity activity)
		{
			currentActivity = activity;
		}

		/// <summary>
		/// Queues methodName(message) for the GameObject named gameObjectName; like Java's call it
		/// never runs inside the call that sent it, only at the next Update.
		/// </summary>
		public static void UnitySendMessage(string gameObjectName, string methodName, string message)
		{
			UnitySendMessageQueue.Enqueue(gameObjectName, methodName, message);
		}
	}

	internal class UnitySendMessageQueue : MonoBehaviour
	{
		static readonly Queue<string[]> s_Messages = new Queue<string[]>();
		static UnitySendMessageQueue s_Instance;

		internal static void Enqueue(string gameObjectName, string methodName, string message)
		{
			s_Messages.Enqueue(new string[] { gameObjectName, methodName, message });
			if (s_Instance == null)
				s_Instance = new GameObject("UnitySendMessageQueue").AddComponent<UnitySendMessageQueue>();
		}

		void Update()
		{
			while (s_Messages.Count > 0)
			{
				string[] message = s_Messages.Dequeue();
				GameObject target = GameObject.Find(message[0]);
				if (target == null)
					Debug.Log("UnitySendMessage: GameObject " + message[0] + " not found; " + message[1] + " dropped");
				else
					target.SendMessage(message[1], message[2]);
			}
		}
	}
}
