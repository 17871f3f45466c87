/*
 * Connection states; IDLE is 0, the value of an unset field.
 */
namespace Solleren.NetworkTasks
{
	// ConnectStatus
	public enum ConnectStatus
	{
		IDLE,
		Connecting,
		Connected,
		FaileConnect,
		DisConnected
	}
}
