using UnityEngine;

namespace Oblefen.Utilities
{
	/// <summary>
	/// Shows or hides a window object and asks whether it is shown, in one place for all windows.
	/// </summary>
	public static class Utilities
	{
		public static void setActive(GameObject pObject, bool bActive)
		{
			pObject.SetActive(bActive);
		}

		/// <summary>
		/// The object's own flag, as the last setActive left it, whatever its parents are.
		/// </summary>
		public static bool isActive(GameObject pObject)
		{
			return pObject.activeSelf;
		}
	}
}
