/*
 * Slider that works in whole numbers: it keeps a range SmallValue..LargeValue and a clamped
 * current number, steps the number on taps and writes the matching 0..1 Value, and after a knob
 * drag derives the number back from Value through ValueConversion. Whenever Value changes, the
 * number is shown as the label text.
 */
using UnityEngine;

[AddComponentMenu("EZ GUI/Controls/SliderExSimple")]
public class UISliderExSimple : UISlider 
{
	private int m_nLargeValue = 1;
	private int m_nSmallValue = 0;
	
	private int	m_nCurrentNumberValue = 0;
	
	public int LargeValue
	{
		get
		{
			return m_nLargeValue;
		}

		set 
		{
			// An out-of-order bound swaps the two, so SmallValue never exceeds LargeValue.
			if(value <= m_nSmallValue)
			{
				m_nLargeValue = m_nSmallValue;
				m_nSmallValue = value;
			}
			else
			{
				m_nLargeValue = value;
			}
			
			if(m_nCurrentNumberValue > m_nLargeValue)
			{
				m_nCurrentNumberValue = m_nLargeValue;
			}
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
			if(value >= m_nLargeValue)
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
		}
	}

	public int CurrentNumberValue
	{
		get { return m_nCurrentNumberValue; }
		set { m_nCurrentNumberValue = Mathf.Clamp(value, m_nSmallValue, m_nLargeValue); }
	}

	public void OnIncreaseTap()
	{
		// Guarded so the division below never has a zero range: range 0..5 at 2 steps to 3 and
		// Value 0.6.
		if(m_nLargeValue > m_nSmallValue)
		{
			CurrentNumberValue++;
			this.Value = (m_nCurrentNumberValue - m_nSmallValue) / (( m_nLargeValue - m_nSmallValue) * 1f);
		}
	}
	
	public void OnDecreaseTap()
	{
		if(m_nLargeValue > m_nSmallValue)
		{
			CurrentNumberValue--;
			this.Value = (m_nCurrentNumberValue - m_nSmallValue) / (( m_nLargeValue - m_nSmallValue) * 1f);
		}
	}

	public int ValueConversion()
	{
		if ((0 == m_nLargeValue && 0 == m_nSmallValue) || (m_nLargeValue == m_nSmallValue)) 
		{
			return m_nSmallValue;
		}
		
		return m_nSmallValue + (int)(Value * (m_nLargeValue - m_nSmallValue) + 0.1f);
	}
	
	public override float Value 
	{
		get { return m_value; }
		set 
		{
			float oldValue = m_value;
			m_value = Mathf.Clamp01(value);
			
			if ( m_value != oldValue )	// make sure we're not setting to the current value
			{
				// Changes under 0.001 are undone and skip UpdateValue, yet the label is still
				// refreshed.
				if ( m_value - oldValue < 0.001f && m_value - oldValue > -0.001f )
				{
					m_value = oldValue;
				}
				else
				{
					UpdateValue();
				}
				
				if (spriteText != null)
				{
					Text = m_nCurrentNumberValue.ToString();
				}
			}
		}
	}

    public override void ScrollKnobMoved( UIScrollKnob knob, float val )
	{
		base.ScrollKnobMoved(knob, val);
		
		// Re-derives the number after the base class has applied the drag to Value.
		m_nCurrentNumberValue = ValueConversion();
		
		if (spriteText != null)
		{
			Text = m_nCurrentNumberValue.ToString();
		}
	}
}
