// Stand-in for UnityEngine.Texture, Texture2D and RenderTexture: sizes and pixels kept in memory; nothing is drawn.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public class Texture2D : Texture
	{
		private Color[] m_Pixels;

		/// <summary>A blank 0x0 texture (the placeholder for missing art).</summary>
		private Texture2D() : this(0, 0) { }

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new Color[width * height];
		}

		private Color GetPixel(int x, int y)
		{
			if (m_Pixels.Length == 0)
				return new Color(0f, 0f, 0f, 0f);
			x = Math.Min(Math.Max(x, 0), m_Width - 1);
			y = Math.Min(Math.Max(y, 0), m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		private void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
				m_Pixels[y * m_Width + x] = color;
		}

		/// <summary>Places the textures side by side in rows into one atlas of at most maximumAtlasSize
		/// on a side, copies their pixels, and returns each one's place as a fraction of the atlas.</summary>
		public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
		{
			Rect[] rects = new Rect[textures.Length];
			int[] px = new int[textures.Length], py = new int[textures.Length];
			int x = 0, y = 0, rowHeight = 0, usedWidth = 0;
			for (int i = 0; i < textures.Length; i++)
			{
				Texture2D t = textures[i];
				if (x > 0 && x + t.m_Width > maximumAtlasSize)
				{
					x = 0;
					y += rowHeight + padding;
					rowHeight = 0;
				}
				px[i] = x;
				py[i] = y;
				x += t.m_Width + padding;
				usedWidth = Math.Max(usedWidth, x - padding);
				rowHeight = Math.Max(rowHeight, t.m_Height);
			}
			int w = Math.Max(1, Math.Min(usedWidth, maximumAtlasSize));
			int h = Math.Max(1, Math.Min(y + rowHeight, maximumAtlasSize));
			m_Width = w;
			m_Height = h;
			m_Pixels = new Color[w * h];
			for (int i = 0; i < textures.Length; i++)
			{
				Texture2D t = textures[i];
				for (int ty = 0; ty < t.m_Height; ty++)
					for (int tx = 0; tx < t.m_Width; tx++)
						SetPixel(px[i] + tx, py[i] + ty, t.GetPixel(tx, ty));
				rects[i] = new Rect((float)px[i] / w, (float)py[i] / h, (float)t.m_Width / w, (float)t.m_Height / h);
			}
			return rects;
		}
	}

	public class RenderTexture : Texture
	{
		/// <summary>A blank 0x0 render texture (the placeholder for missing art).</summary>
		private RenderTexture() { }

		public RenderTexture(int width, int height, int depth)
		{
			m_Width = width;
			m_Height = height;
		}

		/// <summary>Nothing is drawn, so no shader reads it.</summary>
		public void SetGlobalShaderProperty(string propertyName) { }
	}
}
