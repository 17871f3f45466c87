/*
 * Payload carrying only the id of the server selected for starting OAuth.
 */
namespace Solleren.Title
{
	public class MessageObject_Dummy_Oauth_Start
	{
		public MessageObject_Dummy_Oauth_Start(uint SelectServer)
		{
			uSelectServer = SelectServer;
		}

		public uint	uSelectServer;
	}
}
