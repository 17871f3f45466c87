using UnityEngine;

/**
 * A SpriteMirror is a structure that stores the configuration for a sprite.
 * It generally stores the minimum amount necessary to reproduce the current state of the sprite.
 *
 * The structure is used to determine if a sprite has changed from its previous state, because
 * it generally uses less memory and is quicker to compute than a redraw of the sprite.
**/

public class SimpleSpriteMirror : SpriteRootMirror
{
	/// <summary>
	/// Snapshot values compared against the live sprite on the next DidChange call.
	/// </summary>
	public Vector2 lowerLeftPixel; // To measure changes.
	public Vector2 pixelDimensions;

    public SimpleSpriteMirror()
    {
    }

    /// <summary>
    /// Reads In values of this object being mirrored
    /// from passed in object (s).
    /// Also calls base object's mirror.
    /// </summary>
    public override void Mirror(SpriteRoot s)
    {
		base.Mirror(s);
		
		// The cast throws if the sprite isn't a SimpleSprite, so this mirror must only be paired
		// with SimpleSprite instances.
		lowerLeftPixel = ((SimpleSprite)s).lowerLeftPixel;
        pixelDimensions = ((SimpleSprite)s).pixelDimensions;
    }

    public override bool DidChange(SpriteRoot s)
    {
        // A base-class change already forces a redraw, so the UV checks are skipped.
        if (base.DidChange(s))
		{
            return true;
        }
		// it is a change if any of the lowerleft (uv's) has changed
		if( ((SimpleSprite)s).lowerLeftPixel != lowerLeftPixel)
		{
			// The vertices will change when the UVs change.	
			// But the visibility doesn't change.
			s.uvsInitialized = false;
			// notice how we don't set boundsDirty to true.
			return true;
		}
		// A new pixel size also changes the UV rectangle, so it is handled the same way as a moved
		// corner.
		if( ((SimpleSprite)s).pixelDimensions != pixelDimensions)
		{
			// The vertices will change when the UVs change.	
			// But the visibility doesn't change.
			s.uvsInitialized = false;
			// notice how we don't set boundsDirty to true.
			return true;
		}

		// Doesn't make assumptions about how other elements (width/height/etc.) are stored.
        return false;
    }
}
