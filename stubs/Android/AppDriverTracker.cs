// Stand-in for the Java class net.adways.appdriver.sdk.AppDriverTracker (the AppDriver ad and
// statistics SDK): this device has no such service, so every call does nothing.
namespace Android
{
	public class AppDriverTracker
	{
		public void setTestMode(bool testMode)
		{
		}

		public void setRefresh(int refreshTime, string refreshUrl)
		{
		}

		public void requestAppDriver(object activity, int siteId, string siteKey)
		{
		}

		public void targetComplete(string target)
		{
		}
	}
}
