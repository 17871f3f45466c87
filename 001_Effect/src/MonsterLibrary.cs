using UnityEngine;

/// <summary>
/// Monster library window opened from the status menu (MainStatus.OpenMonsterLibraryWnd); the kill
/// counts it presents are GData.m_MonsterLibrary.
/// </summary>
public class MonsterLibrary : MonoBehaviour
{
	public void ObjShow(bool bShow)
	{
		gameObject.SetActive(bShow);
	}
}
