// Stand-in for the Android side of the game: registers each Java plug-in class the game calls
// through AndroidJavaClass/AndroidJavaObject under its Java class name.
using UnityEngine;

namespace Android
{
	public static class Plugins
	{
		/// <summary>
		/// Registers every Java class stand-in with a fresh activity and returns that activity, the
		/// device side the host acts on as the user would.
		/// </summary>
		public static UnityPlayerActivity RegisterAll()
		{
			UnityPlayerActivity activity = new UnityPlayerActivity();
			AndroidJavaRegistry.Register("com.unity3d.player.UnityPlayer", new UnityPlayer(activity));
			AndroidJavaRegistry.Register("net.adways.appdriver.sdk.AppDriverTracker", new AppDriverTracker());
			return activity;
		}
	}
}
