/*
 * Lays out the frame sprites of a tooltip around a SpriteText so the frame fits the text's widest
 * line and line count. DrawTooltipWnd measures the text, then positions and scales each sprite
 * relative to the text object in 14-unit steps, pushing each one 1 unit along z. Update does
 * nothing, so DrawTooltipWnd must be called again whenever the text changes.
 */
using UnityEngine;

public class TooltipBubble : MonoBehaviour {

    #region VARIABLE

    public SpriteText m_SpriteText;
    public SimpleSprite m_SimpleSpriteUp;
    public SimpleSprite m_SimpleSpriteDown;

    public SimpleSprite[] m_SimpleSprite = new SimpleSprite[5];

    /// <summary>
    /// One layout cell is 14 units; positions below are cell counts times these offsets.
    /// </summary>
    Vector3 OffsetX = new Vector3(14, 0, 0);
    Vector3 OffsetY = new Vector3(0, 14, 0);
    Vector3 OffsetZ = new Vector3(0, 0, 1);

    Vector3 ScaleOri = new Vector3(1, 1, 1);
    Vector3 ScaleX = new Vector3(1, 0, 0);
    Vector3 ScaleY = new Vector3(0, 1, 0);

    int StringLength;
    int StringLine;

    #endregion

    #region CONST

    #endregion

    #region CONSTRUCTER
    #endregion
    
    #region SOURCE BODY

    // Use this for initialization
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DrawTooltipWnd()
    {
        // The width in cells comes from CalculateMaxStringLength and the line count from the
        // SpriteText, and together they drive every position below.
        StringLength = CalculateMaxStringLength();
        StringLine = m_SpriteText.GetDisplayLineCount();
        m_SimpleSprite[1].gameObject.transform.position = m_SpriteText.gameObject.transform.position + OffsetZ;

        // The top and bottom edge sprites stretch on x to the cell width: 5 cells give an x scale
        // of 5.
        m_SimpleSpriteUp.gameObject.transform.localScale = ScaleOri + ScaleX * (StringLength - 1);
        m_SimpleSpriteUp.gameObject.transform.position = m_SpriteText.gameObject.transform.position + OffsetY + OffsetZ;

        m_SimpleSprite[2].gameObject.transform.position = m_SpriteText.gameObject.transform.position + OffsetX * StringLength + OffsetZ;

        // Sprite 0 sits one cell left of the text and is scaled to width + 2 by the line count: 5
        // cells and 3 lines give scale (7, 3, 1).
        m_SimpleSprite[0].gameObject.transform.localScale = ScaleOri + ScaleX * (StringLength + 1) + ScaleY * (StringLine - 1);
        m_SimpleSprite[0].gameObject.transform.position = m_SpriteText.gameObject.transform.position - OffsetX + OffsetZ;

        // Sprite 3 and the bottom edge share a spot 14 units per line below the text, and sprite 4
        // combines that y with sprite 2's right-hand x. Example: 5 cells and 3 lines put sprite 4
        // at (+70, -42, +1) from the text.
        m_SimpleSprite[3].gameObject.transform.position = m_SpriteText.gameObject.transform.position - OffsetY * StringLine + OffsetZ;

        m_SimpleSpriteDown.gameObject.transform.localScale = ScaleOri + ScaleX * (StringLength - 1);
        m_SimpleSpriteDown.gameObject.transform.position = m_SpriteText.gameObject.transform.position - OffsetY * StringLine + OffsetZ;

        m_SimpleSprite[4].gameObject.transform.position = m_SpriteText.gameObject.transform.position + OffsetX * StringLength - OffsetY * StringLine + OffsetZ;

    }
      
    /// <summary>
    /// Measures the widest line in half-cells, then rounds up to whole cells. Letters and digits in
    /// the three code-point ranges below count 2, other letters and digits count 1, and every other
    /// character, spaces and punctuation included, counts 2. A '\n' ends a line. Example: "ab한" is
    /// 1 + 1 + 2 = 4, giving 2; "abc" is 3, also giving 2.
    /// </summary>
    int CalculateMaxStringLength()
    {
        int Count = 0;
        int MaxCount = 0;

        for (int i = 0; i < m_SpriteText.Text.Length; i++)
        {
            if (char.IsDigit(m_SpriteText.Text[i]) || char.IsLower(m_SpriteText.Text[i]) || char.IsUpper(m_SpriteText.Text[i]))
            {
                if (System.Convert.ToInt32(m_SpriteText.Text[i]) >= 65313 && System.Convert.ToInt32(m_SpriteText.Text[i]) <= 65338)   //전각대문자
                {
                    Count += 2;
                }

                else if (System.Convert.ToInt32(m_SpriteText.Text[i]) >= 65345 && System.Convert.ToInt32(m_SpriteText.Text[i]) <= 65370)
                {
                    Count += 2;
                }

                else if (System.Convert.ToInt32(m_SpriteText.Text[i]) >= 65296 && System.Convert.ToInt32(m_SpriteText.Text[i]) <= 65305)
                {
                    Count += 2;
                }

                else
                {
                    Count++;
                }
            }
            else if(m_SpriteText.Text[i] == '\n')
            {
                if (Count > MaxCount)
                {
                    MaxCount = Count;
                }

                Count = 0;
            }
            

            else
            {
                Count += 2;
            }
        }

        // The last line has no trailing '\n', so it is compared here.
        if (Count > MaxCount)
        {
            MaxCount = Count;
        }

        if (MaxCount % 2 == 0)
        {
            return MaxCount / 2;
        }

        else
        {
            return (MaxCount + 1) / 2;
        }
    }
    #endregion

}
