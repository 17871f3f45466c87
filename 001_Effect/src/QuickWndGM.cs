/*
 * Records the global index of the last pressed quick key and clears the highlight objects on the
 * three quick bars, which it reaches through the MainStatus on its parent. Keys 0-4 belong to bar
 * 1, keys 5-9 to bar 2, and keys 10 and above to bar 3. QuickBtn clears a bar other than the
 * pressed key's own, while DestoryBtnWnd clears the pressed key's own bar.
 */
using UnityEngine;
using Solleren.FieldTasks;
using Oblefen.GameData;
using Solleren.Network.Protocols.Structure;

public class QuickWndGM : MonoBehaviour
{
    public UIScrollList m_QuickWndScroll;
    private MainStatus m_MainStatus;
	
    /// <summary>
    /// Last pressed global key, computed as page * 5 + slot. QuickWnd.PrepareCast and DestoryBtnWnd
    /// read it to find the owning bar, so 7 means bar 2.
    /// </summary>
    public int m_nQuickBtn = 0;
	
    // Use this for initialization
    void Start()
    {
    	// QuickBtn uses this cached status, so it depends on Start having run first.
    	m_MainStatus = transform.parent.GetComponent<MainStatus>();
    }

    /// <summary>
    /// Stores the key, then clears one other bar: whichever of the two others, in the order
    /// written, first holds any highlight objects. With key 3, bar 2 is cleared if it has any, and
    /// bar 3 otherwise.
    /// </summary>
    public void QuickBtn(int nQuickBtn)
    {
        m_nQuickBtn = nQuickBtn;
        // A negative key also takes this first branch.
        if (nQuickBtn <= 4)
        {
            if (m_MainStatus.m_QuickWnd2.m_BtnWnd.Count > 0)
            {
                foreach (GameObject iconWnd in m_MainStatus.m_QuickWnd2.m_BtnWnd)
                {
                    Destroy(iconWnd);
                }

                m_MainStatus.m_QuickWnd2.m_BtnWnd.Clear();
            }
            else if (m_MainStatus.m_QuickWnd3.m_BtnWnd.Count > 0)
            {
                foreach (GameObject iconWnd in m_MainStatus.m_QuickWnd3.m_BtnWnd)
                {
                    Destroy(iconWnd);
                }

                m_MainStatus.m_QuickWnd3.m_BtnWnd.Clear();
            }
        }
        else if (nQuickBtn > 4 && nQuickBtn <= 9)
        {
            if (m_MainStatus.m_QuickWnd1.m_BtnWnd.Count > 0)
            {
                foreach (GameObject iconWnd in m_MainStatus.m_QuickWnd1.m_BtnWnd)
                {
                    Destroy(iconWnd);
                }

                m_MainStatus.m_QuickWnd1.m_BtnWnd.Clear();
            }
            else if (m_MainStatus.m_QuickWnd3.m_BtnWnd.Count > 0)
            {
                foreach (GameObject iconWnd in m_MainStatus.m_QuickWnd3.m_BtnWnd)
                {
                    Destroy(iconWnd);
                }

                m_MainStatus.m_QuickWnd3.m_BtnWnd.Clear();
            }
        }
        else if (nQuickBtn > 9)
        {
            if (m_MainStatus.m_QuickWnd1.m_BtnWnd.Count > 0)
            {
                foreach (GameObject iconWnd in m_MainStatus.m_QuickWnd1.m_BtnWnd)
                {
                    Destroy(iconWnd);
                }

                m_MainStatus.m_QuickWnd1.m_BtnWnd.Clear();
            }
            else if (m_MainStatus.m_QuickWnd2.m_BtnWnd.Count > 0)
            {
                foreach (GameObject iconWnd in m_MainStatus.m_QuickWnd2.m_BtnWnd)
                {
                    Destroy(iconWnd);
                }

                m_MainStatus.m_QuickWnd2.m_BtnWnd.Clear();
            }
        }
    }
	
    /// <summary>
    /// Removes the highlight from the bar that owns the last pressed key, using the same 0-4, 5-9
    /// and 10+ ranges. The field calls it on its touches whether or not this window was ever shown,
    /// and MainStatus.Awake hides the window before its Start runs, so the status is looked up here.
    /// </summary>
    public void DestoryBtnWnd()
    {
        m_MainStatus = transform.parent.GetComponent<MainStatus>();
        if (m_nQuickBtn <= 4)
        {
            if (m_MainStatus.m_QuickWnd1.m_BtnWnd.Count > 0)
            {
                foreach (GameObject iconWnd in m_MainStatus.m_QuickWnd1.m_BtnWnd)
                {
                    Destroy(iconWnd);
                }

                m_MainStatus.m_QuickWnd1.m_BtnWnd.Clear();
            }
        }
        else if (m_nQuickBtn > 4 && m_nQuickBtn <= 9)
        {
            if (m_MainStatus.m_QuickWnd2.m_BtnWnd.Count > 0)
            {
                foreach (GameObject iconWnd in m_MainStatus.m_QuickWnd2.m_BtnWnd)
                {
                    Destroy(iconWnd);
                }

                m_MainStatus.m_QuickWnd2.m_BtnWnd.Clear();
            }
        }
        else if (m_nQuickBtn > 9)
        {
            if (m_MainStatus.m_QuickWnd3.m_BtnWnd.Count > 0)
            {
                foreach (GameObject iconWnd in m_MainStatus.m_QuickWnd3.m_BtnWnd)
                {
                    Destroy(iconWnd);
                }

                m_MainStatus.m_QuickWnd3.m_BtnWnd.Clear();
            }
        }
    }
}
