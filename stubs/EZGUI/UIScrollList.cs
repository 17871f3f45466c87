// Stand-in for the widget library's scroll list (UIScrollList) and its item holder
// (UIListItemContainer). The list holds its items in order as children of its child "Mover" (as the
// library does: an item's parent is the mover, the mover's the list), lays them out one after
// another along its orientation (each as long as its sprites, itemSpacing apart), and scrolls them
// through viewableArea: ScrollPosition is the share (0..1) of the scroll range, kept in step with
// the list's slider. ScrollToItem glides to an item over the given time, snaps to it and then
// calls the item-snapped delegates. A tap on an item selects it. Items added are activated.
// Nothing draws or clips.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollList : MonoBehaviour, IUIObject
{
	public enum ORIENTATION { HORIZONTAL, VERTICAL }

	public ORIENTATION orientation = ORIENTATION.VERTICAL;
	/// <summary>The size of the window the items are seen through.</summary>
	public Vector2 viewableArea;
	public float itemSpacing;
	public UISlider slider;
	/// <summary>Items placed in the scene that the list takes when it starts.</summary>
	public GameObject[] sceneItems = new GameObject[0];

	protected readonly List<IUIListObject> items = new List<IUIListObject>();
	protected readonly List<float> m_itemStarts = new List<float>();
	protected float m_contentExtent;
	protected float m_offset;
	protected IUIListObject m_snappedItem;
	protected IUIListObject m_selectedItem;
	protected ItemSnappedDelegate itemSnappedDel;
	protected EZInputDelegate inputDelegate;
	protected object m_data;
	protected bool m_started;

	bool m_gliding;
	float m_glideFrom;
	float m_glideTo;
	float m_glideTime;
	float m_glideElapsed;
	float m_dragPoint;
	bool m_movingSlider;

	public int Count { get { return items.Count; } }
	public IUIListObject SnappedItem { get { return m_snappedItem; } }
	public IUIListObject SelectedItem { get { return m_selectedItem; } }

	public object Data
	{
		get { return m_data; }
		set { m_data = value; }
	}

	public float ScrollPosition
	{
		get
		{
			float range = ScrollRange;
			return range > 0 ? m_offset / range : 0f;
		}
		set { ScrollListTo(value); }
	}

	/// <summary>Index of the last item that shows in the window, or -1 when none does.</summary>
	public int VisableLastItem
	{
		get
		{
			float viewEnd = m_offset + ViewExtent;
			for (int i = items.Count - 1; i >= 0; i--)
			{
				float start = m_itemStarts[i];
				float end = start + ItemExtent(items[i]);
				if (start < viewEnd && end >= m_offset)
					return i;
			}
			return -1;
		}
	}

	protected float ViewExtent
	{
		get { return orientation == ORIENTATION.VERTICAL ? viewableArea.y : viewableArea.x; }
	}

	protected float ScrollRange
	{
		get { return Mathf.Max(0f, m_contentExtent - ViewExtent); }
	}

	public virtual void Start()
	{
		if (m_started)
			return;
		m_started = true;
		if (slider != null)
			slider.AddValueChangedDelegate(SliderMoved);
		if (sceneItems != null)
		{
			foreach (GameObject go in sceneItems)
			{
				IUIListObject item = go != null ? FindListObject(go) : null;
				if (item != null && !items.Contains(item))
					AddItem(item);
			}
		}
	}

	public void Update()
	{
		if (!m_gliding)
			return;
		m_glideElapsed += Time.deltaTime;
		float t = m_glideTime > 0 ? Mathf.Clamp01(m_glideElapsed / m_glideTime) : 1f;
		SetOffset(Mathf.Lerp(m_glideFrom, m_glideTo, t));
		if (t >= 1f)
		{
			m_gliding = false;
			CallSnappedDelegate();
		}
	}

	public void AddItemSnappedDelegate(ItemSnappedDelegate del)
	{
		itemSnappedDel += del;
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegate += del;
	}

	public void AddItem(IUIListObject item)
	{
		InsertItem(item, items.Count);
	}

	public void AddItem(IUIListObject item, string text)
	{
		item.Text = text;
		InsertItem(item, items.Count);
	}

	public IUIListObject AddItem(GameObject itemGO)
	{
		IUIListObject item = FindListObject(itemGO);
		if (item == null)
		{
			Debug.LogError("GameObject " + itemGO.name + " has no list item component.");
			return null;
		}
		InsertItem(item, items.Count);
		return item;
	}

	/// <summary>Clones the prefab, gives the clone the text and puts it at the index.</summary>
	public IUIListObject CreateItem(GameObject prefab, int index, string text)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		IUIListObject item = FindListObject(go);
		if (item == null)
		{
			Debug.LogError("Prefab " + prefab.name + " has no list item component.");
			Object.Destroy(go);
			return null;
		}
		if (text != null)
			item.Text = text;
		InsertItem(item, index);
		return item;
	}

	public void InsertItem(IUIListObject item, int index)
	{
		index = Mathf.Clamp(index, 0, items.Count);
		// as the library does by default, an item added to the list is activated
		item.gameObject.SetActive(true);
		item.transform.parent = Mover();
		item.List = this;
		items.Insert(index, item);
		PositionItems();
	}

	/// <summary>The child that holds the items, made with the first item.</summary>
	Transform Mover()
	{
		Transform mover = transform.Find("Mover");
		if (mover == null)
		{
			mover = new GameObject("Mover").transform;
			mover.parent = transform;
			mover.localPosition = Vector3.zero;
			mover.localRotation = Quaternion.identity;
			mover.localScale = Vector3.one;
		}
		return mover;
	}

	public IUIListObject GetItem(int index)
	{
		if (index < 0 || index >= items.Count)
			return null;
		return items[index];
	}

	public void RemoveItem(int index, bool destroy)
	{
		if (index < 0 || index >= items.Count)
			return;
		IUIListObject item = items[index];
		items.RemoveAt(index);
		if (item == m_snappedItem)
			m_snappedItem = null;
		if (item == m_selectedItem)
			m_selectedItem = null;
		item.List = null;
		if (destroy)
			Object.Destroy(item.gameObject);
		else
			item.transform.parent = null;
		PositionItems();
	}

	public void RemoveItem(IUIListObject item, bool destroy)
	{
		RemoveItem(items.IndexOf(item), destroy);
	}

	public void ClearList(bool destroy)
	{
		while (items.Count > 0)
			RemoveItem(items.Count - 1, destroy);
		m_offset = 0;
		m_gliding = false;
	}

	public void SetSelectedItem(int index)
	{
		m_selectedItem = GetItem(index);
	}

	/// <summary>Called by an item that was tapped.</summary>
	public void DidSelect(IUIListObject item)
	{
		m_selectedItem = item;
	}

	public void ScrollListTo(float pos)
	{
		m_gliding = false;
		SetOffset(Mathf.Clamp01(pos) * ScrollRange);
	}

	public void ScrollToItem(int index, float scrollTime)
	{
		IUIListObject item = GetItem(index);
		if (item == null)
			return;
		m_snappedItem = item;
		float target = Mathf.Clamp(m_itemStarts[index], 0f, ScrollRange);
		if (scrollTime <= 0f)
		{
			m_gliding = false;
			SetOffset(target);
			CallSnappedDelegate();
			return;
		}
		m_glideFrom = m_offset;
		m_glideTo = target;
		m_glideTime = scrollTime;
		m_glideElapsed = 0f;
		m_gliding = true;
	}

	public void ScrollToItem(IUIListObject item, float scrollTime)
	{
		ScrollToItem(items.IndexOf(item), scrollTime);
	}

	/// <summary>Scrolls one window length on.</summary>
	public void NextView()
	{
		m_gliding = false;
		SetOffset(Mathf.Min(m_offset + ViewExtent, ScrollRange));
	}

	/// <summary>Scrolls one window length back.</summary>
	public void PreviousView()
	{
		m_gliding = false;
		SetOffset(Mathf.Max(m_offset - ViewExtent, 0f));
	}

	/// <summary>Takes the items' sizes again and lays them out.</summary>
	public void SetupCameraAndSizes()
	{
		PositionItems();
	}

	public void RepositionItems()
	{
		PositionItems();
	}

	/// <summary>Numbers the items in order and places them one after another.</summary>
	public void PositionItems()
	{
		m_itemStarts.Clear();
		float start = 0f;
		for (int i = 0; i < items.Count; i++)
		{
			items[i].Index = i;
			m_itemStarts.Add(start);
			start += ItemExtent(items[i]) + itemSpacing;
		}
		m_contentExtent = items.Count > 0 ? start - itemSpacing : 0f;
		SetOffset(Mathf.Clamp(m_offset, 0f, ScrollRange));
	}

	/// <summary>Pointer input on the list: dragging scrolls it.</summary>
	public void OnInput(ref POINTER_INFO ptr)
	{
		if (inputDelegate != null)
			inputDelegate(ref ptr);
		float point = AxisPoint(ptr.ray);
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
		{
			m_gliding = false;
			m_dragPoint = point;
		}
		else if (ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
		{
			// Up a vertical list (or left along a horizontal one) shows later items.
			float delta = orientation == ORIENTATION.VERTICAL ? point - m_dragPoint : m_dragPoint - point;
			m_dragPoint = point;
			m_snappedItem = null;
			SetOffset(Mathf.Clamp(m_offset + delta, 0f, ScrollRange));
		}
	}

	float AxisPoint(Ray ray)
	{
		Plane plane = new Plane(-transform.forward, transform.position);
		float dist;
		plane.Raycast(ray, out dist);
		Vector3 local = transform.InverseTransformPoint(ray.origin + ray.direction * dist);
		return orientation == ORIENTATION.VERTICAL ? local.y : local.x;
	}

	void SliderMoved(IUIObject obj)
	{
		if (!m_movingSlider)
			ScrollListTo(slider.Value);
	}

	void SetOffset(float offset)
	{
		m_offset = offset;
		for (int i = 0; i < items.Count; i++)
		{
			Transform t = items[i].transform;
			float along = m_itemStarts[i] - m_offset;
			t.localPosition = orientation == ORIENTATION.VERTICAL
				? new Vector3(t.localPosition.x, -along, t.localPosition.z)
				: new Vector3(along, t.localPosition.y, t.localPosition.z);
		}
		if (slider != null)
		{
			m_movingSlider = true;
			slider.Value = ScrollPosition;
			m_movingSlider = false;
		}
	}

	void CallSnappedDelegate()
	{
		if (itemSnappedDel != null && m_snappedItem != null)
			itemSnappedDel(m_snappedItem);
	}

	/// <summary>An item is as long as its sprites along the list.</summary>
	float ItemExtent(IUIListObject item)
	{
		float extent = 0f;
		foreach (SpriteRoot sprite in item.gameObject.GetComponentsInChildren<SpriteRoot>(true))
			extent = Mathf.Max(extent, orientation == ORIENTATION.VERTICAL ? sprite.height : sprite.width);
		return extent;
	}

	static IUIListObject FindListObject(GameObject go)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			IUIListObject item = c as IUIListObject;
			if (item != null)
				return item;
		}
		return null;
	}
}

/// <summary>An item of a UIScrollList that holds other controls; its text is that of its first
/// SpriteText.</summary>
public class UIListItemContainer : MonoBehaviour, IUIListObject
{
	int m_index;
	UIScrollList m_list;
	object m_data;

	public int Index
	{
		get { return m_index; }
		set { m_index = value; }
	}

	public UIScrollList List
	{
		get { return m_list; }
		set { m_list = value; }
	}

	public object Data
	{
		get { return m_data; }
		set { m_data = value; }
	}

	public SpriteText spriteText
	{
		get { return GetComponentInChildren<SpriteText>(); }
	}

	public string Text
	{
		get
		{
			SpriteText st = spriteText;
			return st != null ? st.Text : "";
		}
		set
		{
			SpriteText st = spriteText;
			if (st != null)
				st.Text = value;
		}
	}

	/// <summary>A tap on the container selects it in its list.</summary>
	public void OnInput(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && m_list != null)
			m_list.DidSelect(this);
	}
}
