/// <summary>
/// Row ids of the word filter table (_FILTERDATA_): rows 1 to 10 hold the masks for words of that
/// length, the banned words start at row 11.
/// </summary>
public enum FilterStatus
{
	LENGTH_1		= 1,
	LENGTH_10		= 10,
	WORD1_LENGTH1	= 11,
}
