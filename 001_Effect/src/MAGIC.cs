/// <summary>
/// Magic constants of the item texts. Chances are in tenths of a percent, so NO_LIMIT (1000) is
/// a sure chance, which is not printed.
/// </summary>
public static class MAGIC
{
	public const uint NO_LIMIT = 1000;
}
