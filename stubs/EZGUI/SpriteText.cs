// Stand-in for the widget library's SpriteText: a text label. It keeps the text, colour and
// character size, strips the [#RRGGBB] colour tags for display, wraps at maxWidth and measures the
// lines (one character is characterSize * characterSpacing wide). Nothing draws.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public float characterSize = 16f;
	/// <summary>Width of one character as a share of characterSize.</summary>
	public float characterSpacing = 0.5f;
	/// <summary>Height of one line as a share of characterSize.</summary>
	public float lineSpacing = 1.1f;
	/// <summary>Lines wrap at this width; 0 does not wrap.</summary>
	public float maxWidth;
	public Camera renderCamera;

	float m_width;
	float m_height;

	static readonly Regex s_colorTag = new Regex(@"\[#[0-9A-Fa-f]{6,8}\]");

	public string Text
	{
		get { return text; }
		set { text = value ?? ""; }
	}

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	public float LineSpan { get { return characterSize * lineSpacing; } }
	public float width { get { CalcSize(); return m_width; } }
	public float height { get { CalcSize(); return m_height; } }

	/// <summary>The text without its colour tags.</summary>
	public string DisplayString { get { return s_colorTag.Replace(text, ""); } }

	public void SetColor(Color c)
	{
		color = c;
	}

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}

	public void SetCamera(Camera c)
	{
		renderCamera = c;
	}

	/// <summary>Takes a new text that may hold colour tags.</summary>
	public void ReProcessString(string str)
	{
		Text = str;
	}

	public int GetDisplayLineCount()
	{
		return GetDisplayLines().Count;
	}

	public void CalcSize()
	{
		float charWidth = characterSize * characterSpacing;
		List<string> lines = GetDisplayLines();
		int longest = 0;
		foreach (string line in lines)
			longest = Mathf.Max(longest, line.Length);
		m_width = longest * charWidth;
		m_height = lines.Count * LineSpan;
	}

	List<string> GetDisplayLines()
	{
		List<string> lines = new List<string>();
		float charWidth = characterSize * characterSpacing;
		int perLine = (maxWidth > 0 && charWidth > 0) ? Mathf.Max(1, (int)(maxWidth / charWidth)) : int.MaxValue;
		foreach (string line in DisplayString.Split('\n'))
		{
			string rest = line;
			while (rest.Length > perLine)
			{
				// Breaks at the last space that fits, else in the middle of the word.
				int cut = rest.LastIndexOf(' ', perLine);
				if (cut <= 0)
					cut = perLine;
				lines.Add(rest.Substring(0, cut));
				rest = rest.Substring(cut).TrimStart(' ');
			}
			lines.Add(rest);
		}
		return lines;
	}
}
