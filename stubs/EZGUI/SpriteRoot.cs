// Stand-in for the widget library's sprite classes (SpriteRoot, SpriteRootMirror, AutoSpriteBase,
// SimpleSprite, EZUISprite): they keep the size, icon, frame, colour and visibility the code sets.
// Nothing draws.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public float width;
	public float height;
	public bool pixelPerfect;
	public Color color = Color.white;
	public Camera renderCamera;
	/// <summary>Cleared when the UVs must be computed again.</summary>
	public bool uvsInitialized;
	[SerializeField]
	protected bool m_hidden;

	public virtual void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}

	public virtual void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public virtual void SetCamera(Camera c)
	{
		renderCamera = c;
	}

	public virtual void SetColor(Color c)
	{
		color = c;
	}
}

/// <summary>The state of a sprite taken at one moment, to tell later whether it changed.</summary>
public class SpriteRootMirror
{
	public float width;
	public float height;
	public bool pixelPerfect;
	public Color color;
	public Camera renderCamera;
	public bool hidden;

	public virtual void Mirror(SpriteRoot s)
	{
		width = s.width;
		height = s.height;
		pixelPerfect = s.pixelPerfect;
		color = s.color;
		renderCamera = s.renderCamera;
		hidden = s.IsHidden();
	}

	public virtual bool DidChange(SpriteRoot s)
	{
		return s.width != width || s.height != height || s.pixelPerfect != pixelPerfect
			|| !s.color.Equals(color) || s.renderCamera != renderCamera || s.IsHidden() != hidden;
	}
}

/// <summary>A sprite with animation frames; controls are built on it.</summary>
public class AutoSpriteBase : SpriteRoot
{
	protected int m_curFrame;
	protected bool m_animating = true;

	public void SetCurFrame(int index)
	{
		m_curFrame = index;
	}

	public void PauseAnim()
	{
		m_animating = false;
	}
}

/// <summary>A sprite cut from one rectangle of its texture.</summary>
public class SimpleSprite : SpriteRoot
{
	public Vector2 lowerLeftPixel;
	public Vector2 pixelDimensions;
	public uint m_nIcon;

	public void SetIcon(uint icon)
	{
		m_nIcon = icon;
		uvsInitialized = false;
	}

	public void SetIcon(int icon)
	{
		SetIcon((uint)icon);
	}

	/// <summary>Takes the size and placement again from the camera it is drawn with.</summary>
	public void UpdateCamera()
	{
		SetCamera(renderCamera);
	}
}

/// <summary>Names of the icons in the game's interface sprite set (the numbers SetIcon takes).</summary>
public class EZUISprite
{
	public enum eSpriteSet : uint
	{
		UI_BLANK = 16,
		BASE_P_PAGE_FRAMETOP = 1003,
		BASE_P_PAGE_FRAMETOPBIG = 1004,
		WOMANIMG = 1008,
		MANIMG = 1009,
	}
}
