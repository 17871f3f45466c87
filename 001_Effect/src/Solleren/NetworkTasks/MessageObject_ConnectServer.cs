/*
 * Connect request payload holding a host string, port and timeout exactly as given; the login task
 * sends a timeout of 10.
 */
using System;

namespace Solleren.NetworkTasks
{
	public class MessageObject_ConnectServer
	{
		public MessageObject_ConnectServer(string ip, UInt16 port, float timeout)
		{
			this.ipaddress = ip;
			this.port = port;
			this.timeout = timeout;
		}

		public string ipaddress;
		public UInt16 port;
		public float timeout;
	}
}
