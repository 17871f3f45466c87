/*
 * Three states: None (0, the value of an unset field), Wait and Response.
 */
namespace Solleren.SyntheticTasks
{
	// NetworkResponseMode
	public enum NetworkResponseMode
	{
		None,
		Wait,
		Response
	}
}
