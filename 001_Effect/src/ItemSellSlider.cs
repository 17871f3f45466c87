/*
 * Drives a quantity slider for selling an item. SlideValueInitial must run first: it sets the
 * slider range and loads the item template, caching its recycle price and the button that owns the
 * item. Each slide then recomputes the count, shows the increase and decrease buttons only when
 * not at a bound, and refreshes the count and money labels. Confirm sends the negated count to the
 * item button; both confirm and cancel hide the panel and its step buttons.
 */
using UnityEngine;
using Oblefen.GameData;
public class ItemSellSlider : MonoBehaviour{

	public UISliderEx	m_Slider;
	public SpriteText	m_Sprite1;
	public SpriteText	m_Sprite2;
	public UIScrollList m_MoneyString;
	public UIButton	m_Icon;
	public SpriteText	m_ItemName;
		
	/// <summary>
	/// Per-unit recycle price from the template, used as the base sell price.
	/// </summary>
	private uint		m_nItemValue;
		
	private ItemObject	m_pItemObject;
	private ItemButton	m_pItemButton;
	public UIButton m_pDecreaseButton;//减
	public UIButton m_pIncreaseButton;//加
	public void SlideValueInitial(int nSmallValue, int nLargeValue, int nCurValue, uint uItemID, ItemButton pItemButton)
	{	
		m_Slider.Value = 1.0f;
		m_Slider.LargeValue = nLargeValue;
		m_Slider.SmallValue = nSmallValue;
		m_Slider.CurrentNumberValue = nCurValue;
		m_Slider.Text = "0";

		// The template is read without a null check, so uItemID must exist in the item table.
		_ITEMDATA_ pItemData = _GAMEDATA_<uint, _ITEMDATA_>.GetData(uItemID);
	
		
		m_nItemValue = pItemData.uRecycle;
		m_pItemButton = pItemButton;

		m_ItemName.Text = pItemData.pName;
		
		m_Icon.SetIcon(pItemData.uIcons[0]);

		// The value is unsigned, so this hides the money display only when the recycle price is 0.
		if ( m_nItemValue <= 0 )
			m_MoneyString.gameObject.SetActive(false);
		else
			m_MoneyString.gameObject.SetActive(true);

		m_pIncreaseButton.Hide(false);
		m_pDecreaseButton.Hide(false);
		
		// Puts the slider's default position at the current count's share of TotalContainer.
		m_Slider.defaultValue = (float)m_Slider.CurrentNumberValue / (float)m_Slider.TotalContainer * 1.0f;
	}
	public void OnConfirm()
	{
		// Passes a negative amount, so selling 3 calls Delete(-3).
		m_pItemButton.Delete( (-1) * m_Slider.CurrentNumberValue );
		this.gameObject.SetActive(false);
		m_pIncreaseButton.Hide(true);
		m_pDecreaseButton.Hide(true);
	}

	public void OnCancel()
	{
		this.gameObject.SetActive(false);
		m_pIncreaseButton.Hide(true);
		m_pDecreaseButton.Hide(true);
	}

	public void UpdateWhileSlide() {

		// When the slider does not flag its own update, the count is rebuilt from the slider
		// position.
		if ( !m_Slider.IsNeedUpdate )
			m_Slider.CurrentNumberValue = m_Slider.ValueConversion();

		// At the maximum the increase button hides, and at the minimum the decrease button hides.
		m_pIncreaseButton.gameObject.SetActive(m_Slider.CurrentNumberValue<m_Slider.LargeValue ? true:false);
		m_pDecreaseButton.gameObject.SetActive(m_Slider.CurrentNumberValue>m_Slider.SmallValue? true:false);
		UpdateContent();
	}

	private void UpdateContent()
	{
		// Applies a rate in thousandths: count 3, price 100 and rate 200 give 3*100*1200/1000 =
		// 360.
		uint nMoney = (uint)(m_Slider.CurrentNumberValue*m_nItemValue*(1000+GData.PlayerParams.m_nExpensiveSellRate)/1000.0f);
		// String 281 from the string table is the label prefix before the count.
		m_Sprite2.Text = _GAMEDATA_<uint, _STRINGDATA_>.GetData(281).pString + m_Slider.CurrentNumberValue.ToString();
		m_Sprite1.Text = nMoney.ToString();

	}
}
