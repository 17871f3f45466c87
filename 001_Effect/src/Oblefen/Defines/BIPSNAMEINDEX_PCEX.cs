/*
 * Indexes the four extra Ivan bones, so LENGTH equals 4.
 */
namespace Oblefen.Defines
{
	// BIPSNAMEINDEX_PCEX
	public enum BIPSNAMEINDEX_PCEX
	{
		TAGLIVAN_UP,
		TAGLIVAN_DOWN,
		TAGRIVAN_UP,
		TAGRIVAN_DOWN,
		LENGTH
	}
}
