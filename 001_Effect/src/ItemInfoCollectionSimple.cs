/*
 * Inspector references for a smaller item panel: gender icons, name, refine and type.
 */
using UnityEngine;

public class ItemInfoCollectionSimple : MonoBehaviour {

	public UIButton m_IconBoy;
	public UIButton m_IconGirl;
	public SpriteText m_ItemName;
	public SpriteText m_ItemRefine;
	public SpriteText m_ItemType;
}
