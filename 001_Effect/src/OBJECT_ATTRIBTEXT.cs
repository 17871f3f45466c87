/// <summary>
/// First string table ids of the attribute labels in item texts. A common attribute key k
/// (_ATTRIBDATA_.Index below OFTEN_NUM) is labelled by row OUTPUT_RES_ID_BEGIN + k; a seldom
/// attribute group g (key / OBJECT_ATTRIBEXT.NEXT_KEY) by row INPUT_RES_ID_BEGIN + g, or
/// INPUT_RES_ID_BEGIN2 + g for a negative value.
/// </summary>
public enum OBJECT_ATTRIBTEXT : uint
{
	OUTPUT_RES_ID_BEGIN		= 5000,
	INPUT_RES_ID_BEGIN		= 5200,
	INPUT_RES_ID_BEGIN2		= 5300,
}
