/*
 * Holds inspector-assigned references to the item detail widgets: gender icons, level, name,
 * refine, type, weight, and the drop, storage and trade icons.
 */
using UnityEngine;

public class ItemInfoCollection : MonoBehaviour {

	public UIButton m_IconBoy;
	public UIButton m_IconGirl;
	public SpriteText m_ItemLevel;
	public SpriteText m_ItemName;
	public SpriteText m_ItemRefine;
	public SpriteText m_ItemType;
	public SpriteText m_ItemWeight;
	public UIButton m_IconDrop;
	public UIButton m_IconStorage;
	public UIButton m_IconTrade;
}
