/// <summary>
/// Icon ids (icon table) of the item windows, the same ids the bank, mall, equipment and skill
/// windows set as numbers: 16 blank, 1001/1002 allowed/refused, 1003/1004 open/closed gem socket,
/// 1008/1009 girl/boy, 1014 and 109 the quick-key open/close button.
/// </summary>
public enum ICON_INDEX : uint
{
	BLANK				= 16,
	CLOSE_QUICKWND		= 109,
	OX_O				= 1001,
	OX_X				= 1002,
	SLOT_OPEN			= 1003,
	SLOT_CLOSE			= 1004,
	LIGHT1				= 1005,		// lit slot of the exchange window
	OX_S_X				= 1006,		// disabled bag slot
	GIRL				= 1008,
	SEX_GIRL			= 1008,
	BOY					= 1009,
	SEX_BOY				= 1009,
	REVERSION_ITEM		= 1011,		// use button of an equippable item
	OPEN_QUICKWND		= 1014,
}
