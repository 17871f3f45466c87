// The host's part of the device's own prompts: the terms of service prompt that the Android side
// shows is put to the user at the console, and the line the user types is the tap on it ("y"
// accepts, anything else refuses). Without a console the prompt waits, as the device would.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public class DevicePrompt : MonoBehaviour
{
	public Android.UnityPlayerActivity m_Device;

	readonly ConcurrentQueue<string> m_Lines = new ConcurrentQueue<string>();
	bool m_bAsked;

	void Start()
	{
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) m_Lines.Enqueue(line);
		});
		reader.IsBackground = true;
		reader.Start();
	}

	void Update()
	{
		if (!m_Device.TermsOfServiceShown)
		{
			m_bAsked = false;
			return;
		}
		if (!m_bAsked)
			Console.WriteLine("Device: accept the terms of service? [y/n]");
		m_bAsked = true;
		if (m_Lines.TryDequeue(out string answer))
			m_Device.AnswerTermsOfService(answer.Trim().ToLowerInvariant() == "y");
	}
}
