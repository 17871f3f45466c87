using UnityEngine;

/// <summary>
/// Holds the inspector-assigned widgets of the full item info panel.
/// </summary>
public class ItemInfoCollection : MonoBehaviour {

	public EZUIButton m_IconBoy;
	public EZUIButton m_IconGirl;
	public SpriteText m_ItemLevel;
	public SpriteText m_ItemName;
	public SpriteText m_ItemRefine;
	public SpriteText m_ItemType;
	public SpriteText m_ItemWeight;
	public EZUIButton m_IconDrop;
	public EZUIButton m_IconStorage;
	public EZUIButton m_IconTrade;
}
