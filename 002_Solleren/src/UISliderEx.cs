/*
 * Extends the EZ GUI slider with a whole-number range SmallValue..LargeValue, a clamped current
 * number and increase/decrease buttons whose visibility follows the position. With no scroll list,
 * taps step the number and write (number - SmallValue) / TotalContainer back into the slider
 * Value, and ValueConversion maps Value back to a number. With a scroll list, LargeValue is reset
 * to list count + SmallValue, and item index and number are tied by index = LargeValue - number,
 * so taps scroll the list to that index. Setup and ReSetup end in ItemActive to refresh the
 * buttons, as do the list-free tap paths.
 */
using UnityEngine;

[AddComponentMenu("EZ GUI/Controls/SliderEx")]
public class UISliderEx : UISlider 
{
	public UIScrollList	m_ScrollList	= null;
	
	public bool	m_bDisableWithItem		= false;
	protected int 	m_nLargeValue 			= 0;
	protected int	m_nSmallValue 			= 0;
	protected uint	m_uTotalContainer		= 0;

	
	protected int	m_nCurrentNumberValue	= 0;
	
    /// <summary>
    /// Set by each tap; IsNeedUpdate returns it once and clears it, so a poller sees each tap only
    /// once.
    /// </summary>
    protected bool  m_bIsNeedUpdate         = false;
    public bool IsNeedUpdate
    {
        get
        {
            bool isNeedUpdate = m_bIsNeedUpdate;
            if (isNeedUpdate)
                m_bIsNeedUpdate = false;

            return isNeedUpdate;
        }
    }

	public int LargeValue
	{
		get
		{
			return m_nLargeValue;
		}
	
		set 
		{
			// A value at or below SmallValue swaps the bounds: with small 5 and large 8, setting 3
			// gives small 3 and large 5, keeping small <= large so the uint difference below
			// cannot wrap.
			if(value <= m_nSmallValue)
			{
				m_nLargeValue = m_nSmallValue;
				m_nSmallValue = value;
			}
			else
			{
				m_nLargeValue = value;
			}

			// Keeps the current number from exceeding the new upper bound.
			if(m_nCurrentNumberValue > m_nLargeValue)
			{
				m_nCurrentNumberValue = m_nLargeValue;
			}

			m_uTotalContainer = (uint)(m_nLargeValue - m_nSmallValue);
		}
	}

	public int SmallValue
	{
		get
		{
			return m_nSmallValue;
		}
	
		set 
		{
            // Mirror of LargeValue: a value at or above LargeValue becomes the new upper bound and
            // the old upper bound becomes the lower one.
            if (value >= m_nLargeValue)
            {
                m_nSmallValue = m_nLargeValue;
                m_nLargeValue = value;
            }
            else
            {
                m_nSmallValue = value;
            }
			
			if(m_nCurrentNumberValue < m_nSmallValue)
			{
				m_nCurrentNumberValue = m_nSmallValue;
			}

			m_uTotalContainer = (uint)(m_nLargeValue - m_nSmallValue);
		}
	}

	public uint TotalContainer
	{
		get
		{
			return m_uTotalContainer;
		}
	}

	/// <summary>
	/// Maps the slider's 0..1 Value onto the range; the 0.1 offset absorbs float error before
	/// truncation, so with small 0, total 10 and Value 0.2999 the result is int(2.999 + 0.1) = 3.
	/// An empty range returns SmallValue.
	/// </summary>
	public int ValueConversion()
	{
		if ((0 == m_nLargeValue && 0 == m_nSmallValue) || (m_nLargeValue == m_nSmallValue)) 
		{
			return m_nSmallValue;
		}
		
		return m_nSmallValue + (int)(Value * m_uTotalContainer + 0.1f);
	}

	public int CurrentNumberValue
	{ 
		get 
		{ 
			return m_nCurrentNumberValue; 
		} 
		set 
		{
			// Clamps to [SmallValue, LargeValue], so every path that assigns through this property
			// stays in range.
			if(value >= m_nLargeValue)
			{
				m_nCurrentNumberValue = m_nLargeValue;
			}
			else if(value <= m_nSmallValue)
			{
				m_nCurrentNumberValue = m_nSmallValue;
			}
			else
			{
				m_nCurrentNumberValue = value;
			}
		} 
	}

	public UIButton m_IncreaseButton;
	public UIButton m_DecreaseButton;
		
	public override void Start()
	{
		// Skips the base start-up when it has already run.
		if (m_started)
			return;
		
		base.Start();
	}

	/// <summary>
	/// Shows or hides the step buttons for the current position; it only toggles visibility and
	/// changes no value.
	/// </summary>
	protected void ItemActive()
	{
		float fValue = 0;
		
		// Item mode: index = LargeValue - number, so number LargeValue is index 0 (decrease
		// hidden) and index Count - 1 is the last item (increase hidden); an empty list hides
		// both.
		if(m_ScrollList != null && m_bDisableWithItem)
		{
			if(0 == m_ScrollList.Count)
			{
				m_IncreaseButton.gameObject.SetActive(false);
				m_DecreaseButton.gameObject.SetActive(false);
				
				return;
			}
			if(LargeValue - m_nCurrentNumberValue + 1 == m_ScrollList.Count)
			{
				m_IncreaseButton.gameObject.SetActive(false);
				m_DecreaseButton.gameObject.SetActive(true);
			}
			else if(LargeValue - m_nCurrentNumberValue == 0)
			{
				m_IncreaseButton.gameObject.SetActive(true);
				m_DecreaseButton.gameObject.SetActive(false);
			}
			else
			{
				m_IncreaseButton.gameObject.SetActive(true);
				m_DecreaseButton.gameObject.SetActive(true);
			}
			
			return;
		}
		else
		{	
			// Otherwise the position comes from the list's scroll position if a list exists, else
			// from the slider's own Value.
			if(m_ScrollList != null)
			{
				fValue = m_ScrollList.ScrollPosition;
			}
			else
			{
				fValue = this.Value;
			}
			
			// An empty range hides both buttons; returning here also keeps TotalContainer - 1
			// below from wrapping as a uint.
			if(0 == m_uTotalContainer)
			{
				if(m_IncreaseButton != null)
				{
					m_IncreaseButton.gameObject.SetActive(false);
				}
				
				if(m_DecreaseButton != null)
				{
					m_DecreaseButton.gameObject.SetActive(false);
				}
				
				return;
			}

            if (m_bDisableWithItem)
            {
                // Truncates position times total to a step: with total 4, 0.8 gives 3 (both shown)
                // and only 1.0 reaches 4 (increase hidden).
                if((int)(fValue * (float)TotalContainer) >= TotalContainer)
                {
                    m_IncreaseButton.gameObject.SetActive(false);
                    m_DecreaseButton.gameObject.SetActive(true);
                }
                else if ((int)(fValue * (float)TotalContainer) <= 0)
                {
                    m_IncreaseButton.gameObject.SetActive(true);
                    m_DecreaseButton.gameObject.SetActive(false);
                }
                else
                {
                    m_IncreaseButton.gameObject.SetActive(true);
                    m_DecreaseButton.gameObject.SetActive(true);
                }
            }
            else if (fValue >= (TotalContainer - 1) / (TotalContainer * 1f))
            {
                m_IncreaseButton.gameObject.SetActive(false);
                m_DecreaseButton.gameObject.SetActive(true);
            }
            else if (fValue <= 1 / (TotalContainer * 1f))
            {
                m_IncreaseButton.gameObject.SetActive(true);
                m_DecreaseButton.gameObject.SetActive(false);
            }
            else
            {
                m_IncreaseButton.gameObject.SetActive(true);
                m_DecreaseButton.gameObject.SetActive(true);
            }
		}
	}
	
	/// <summary>
	/// Reads the index of the snapped item, or else the last visible item, turns it into a number,
	/// scrolls the list to the clamped index over 0.5 and refreshes the buttons; Setup does the
	/// same without scrolling.
	/// </summary>
	public void ReSetup()
	{
		if(m_ScrollList != null)
		{
			int nIndex = 0;
			if(m_ScrollList.SnappedItem != null)
				nIndex = m_ScrollList.SnappedItem.Index;
			else
				nIndex = m_ScrollList.VisableLastItem;

            CurrentNumberValue = LargeValue - nIndex;
            // Clamping may change the number, so the scroll target is recomputed from it: with
            // LargeValue 10, SmallValue 0 and index 12 the number clamps from -2 to 0 and the list
            // scrolls to 10.
            m_ScrollList.ScrollToItem(LargeValue - CurrentNumberValue, 0.5f);
		}
        else
        {
            CurrentNumberValue = ValueConversion();
        }
		
		ItemActive();
	}

    public void Setup()
    {
        if (m_ScrollList != null)
        {
            int nIndex = 0;
            if (m_ScrollList.SnappedItem != null)
                nIndex = m_ScrollList.SnappedItem.Index;
            else
                nIndex = m_ScrollList.VisableLastItem;

            CurrentNumberValue = LargeValue - nIndex;
        }
        else
        {
            CurrentNumberValue = ValueConversion();
        }

        ItemActive();
    }
	
	protected override void OnEnable()
	{
		base.OnEnable();
		
		// Unity object test; the range is rebuilt from the list size each time the control is
		// enabled, before ReSetup reads positions.
		if (m_ScrollList)
		{
			LargeValue = m_ScrollList.Count + SmallValue;
		}

		ReSetup();
	}

	public void OnIncreaseTap()
	{
		if(m_IncreaseButton == null)
		{
			return;
		}

        // Raised before the end-of-list check, which lowers it again when the tap is ignored.
        m_bIsNeedUpdate = true;
        if (m_ScrollList != null)
		{
			// Refreshed on each tap so the range follows the current list size.
			LargeValue = m_ScrollList.Count + SmallValue;
			
			int nIndex = 0;
			if(m_ScrollList.SnappedItem == null)
			{
				// With neither a snapped nor a visible item, the index is estimated from the
				// scroll position: total 10 at 0.25 gives 10 - 2 - 1 = 7.
				if(m_ScrollList.VisableLastItem == -1)
				{
                    nIndex = (int)(m_uTotalContainer - (int)(m_ScrollList.ScrollPosition * m_uTotalContainer) - 1);
				}
				else
				{
					nIndex = m_ScrollList.VisableLastItem;
				}
			}
			else
			{
                nIndex = m_ScrollList.SnappedItem.Index + 1;
			}
			// Already at the last step outside item mode: with 5 items, a Value from 0.8 up
			// ignores the tap. This reads the slider Value, not the list's scroll position.
			if(Value >= (m_ScrollList.Count -1) / (m_ScrollList.Count * 1f) && !m_bDisableWithItem)
			{
				m_bIsNeedUpdate = false;
                return;
			}

            CurrentNumberValue = LargeValue - nIndex;
            m_ScrollList.ScrollToItem(m_nLargeValue - CurrentNumberValue, 0.5f);
		}
        else
        {
            // Steps by one through the clamping property, then writes the matching 0..1 position:
            // range 0..10 at 3 becomes 4 and Value 0.4.
            CurrentNumberValue++;
            Value = (m_nCurrentNumberValue - m_nSmallValue) / (m_uTotalContainer * 1f);
            ItemActive();
        }
	}

	public void OnDecreaseTap()
	{
		if(m_DecreaseButton == null)
		{
			return;
		}
        m_bIsNeedUpdate = true;

        if (m_ScrollList != null)
		{
			LargeValue = m_ScrollList.Count + SmallValue;
			
			int nIndex = 0;
			// With no snapped item the target is index 0, which maps to number LargeValue.
			if(m_ScrollList.SnappedItem == null)
			{
				nIndex = 0;
			}
			else
			{
				nIndex = m_ScrollList.SnappedItem.Index - 1;
			}
			
			// Mirror of the increase check: with 5 items, a Value at or below 0.2 ignores the tap.
			if(Value <= 1 / (m_ScrollList.Count * 1f) && !m_bDisableWithItem)
			{
				m_bIsNeedUpdate = false;
				return;
			}
            CurrentNumberValue = LargeValue - nIndex;
            m_ScrollList.ScrollToItem(m_nLargeValue - CurrentNumberValue, 0.5f);
		}
        else
        {
            m_nCurrentNumberValue--;
            Value = (m_nCurrentNumberValue - m_nSmallValue) / (m_uTotalContainer * 1f);
            ItemActive();
        }
	}
}
