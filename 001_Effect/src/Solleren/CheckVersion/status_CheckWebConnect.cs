/*
 * Web connection check states; UNCHECK is 0, the value of an unset field.
 */
namespace Solleren.CheckVersion
{
	// status_CheckWebConnect
	public enum status_CheckWebConnect
	{
		UNCHECK,
		CONNECTWEB,
		CHECKWEBCONNECT,
		CHECKWEBUNCONNECT,
		CHECKDISCONNECT
	}
}
