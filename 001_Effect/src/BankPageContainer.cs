/*
 * Holds the bank scroll list and page counters: current page, total pages, valid slots and maximum
 * slots.
 */
using UnityEngine;

public class BankPageContainer : MonoBehaviour
{
    public UIScrollList m_ListData;

    [HideInInspector]
    public int m_nCurrentPageNumeber = 0;
    [HideInInspector]
    public int m_nTotalPage = 0;
    [HideInInspector]
    public int m_nTotalVaildSlots = 0;
    [HideInInspector]
    public int m_nMaxSlotNums = 0;
}
