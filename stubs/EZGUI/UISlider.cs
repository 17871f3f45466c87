// Stand-in for the widget library's slider (UISlider) and its knob (UIScrollKnob). The slider
// holds Value (0..1); a change moves the knob and calls the value-changed delegates and, as the
// library's MonoBehaviour.Invoke on scriptWithMethodToInvoke does, a frame later the inspector's
// methodToInvoke there (also while the slider itself is hidden). Dragging the
// knob along the slider's width reports the new value through ScrollKnobMoved. Start shows the
// inspector's defaultValue unless a value was set before it (a window's Awake sets defaultValue,
// the title's creation page its first random look). Nothing draws.
using UnityEngine;

public class UISlider : AutoSpriteControlBase
{
	public float defaultValue;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	protected float m_value;
	protected bool m_started;
	protected UIScrollKnob knob;

	public virtual void Start()
	{
		if (m_started)
			return;
		m_started = true;

		GameObject knobObject = new GameObject(name + " - Knob");
		knobObject.transform.parent = transform;
		knobObject.transform.localPosition = Vector3.zero;
		knob = knobObject.AddComponent<UIScrollKnob>();
		knob.SetSlider(this);

		if (m_value == 0f)
			m_value = Mathf.Clamp01(defaultValue);
		knob.SetPosition(m_value);
	}

	protected virtual void OnEnable()
	{
	}

	public virtual float Value
	{
		get { return m_value; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == m_value)
				return;
			m_value = v;
			UpdateValue();
		}
	}

	/// <summary>Moves the knob to the value and reports the change.</summary>
	protected void UpdateValue()
	{
		if (knob != null)
			knob.SetPosition(m_value);
		CallChangeDelegate();
		if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
			scriptWithMethodToInvoke.StartCoroutine(InvokeLater());
	}

	System.Collections.IEnumerator InvokeLater()
	{
		yield return null;
		InvokeMethod(scriptWithMethodToInvoke, methodToInvoke);
	}

	public virtual void ScrollKnobMoved(UIScrollKnob knob, float val)
	{
		Value = val;
	}
}

/// <summary>The part of a slider that the pointer drags; it lies at Value along the slider's width,
/// centred on the slider.</summary>
public class UIScrollKnob : UIButton
{
	protected UISlider m_slider;

	public void SetSlider(UISlider s)
	{
		m_slider = s;
	}

	public void SetPosition(float val)
	{
		if (m_slider == null)
			return;
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3((val - 0.5f) * m_slider.width, pos.y, pos.z);
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		base.OnInput(ref ptr);
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.DRAG || m_slider == null || m_slider.width <= 0)
			return;
		float dist;
		if (!m_slider.GetDragPlane().Raycast(ptr.ray, out dist))
			return;
		Vector3 local = m_slider.transform.InverseTransformPoint(ptr.ray.origin + ptr.ray.direction * dist);
		m_slider.ScrollKnobMoved(this, Mathf.Clamp01(local.x / m_slider.width + 0.5f));
	}
}
