/*
 * Touch gesture kinds: one- or two-finger slide or stay, each horizontal or vertical, plus pinch
 * in and out; None is 0.
 */
namespace Solleren.Utils
{
	// InputPattern
	public enum InputPattern
	{
		None,
		SingleSlideHorizontal,
		SingleSlideVertical,
		SingleStayHorizontal,
		SingleStayVertical,
		PinchIn,
		PinchOut,
		DoubleSlideHorizontal,
		DoubleSlideVertical,
		DoubleStayHorizontal,
		DoubleStayVertical
	}
}
