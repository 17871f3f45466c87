/*
 * An IMGUI number stepper draws a "+" button left of a labelled text area and a "-" button right
 * of it, all around CenterX. Render must run during each GUI pass with the current value. It
 * returns that value moved by one step, held within [ValueMin, ValueMax], so the caller must store
 * the result and pass it back next time.
 */
using UnityEngine;

public class SelectField
{
    private string labelname;
    public Rect ButtonSizeRect = new Rect(0, 0, 100, 60);
    private float CenterX = 0; // center of text
    private float CenterY = 0; // center of text
    private int ValueMax = int.MaxValue;
    private int ValueMin = int.MinValue;

    public void SetValue(string label, float x, float y, int min, int max)
    {
        labelname = label;
        SetPos(x, y);
        SetMaxMin(min, max);
    }

    public void SetPos(float x, float y)
    {
        CenterX = x;
        CenterY = y;
    }

    /// <summary>
    /// The limits are stored as given, and the parameter order is min then max.
    /// </summary>
    public void SetMaxMin(int min, int max)
    {
        ValueMax = max;
        ValueMin = min;
    }

    public int Render(int selectvalue)
    {
        Rect rc = ButtonSizeRect;
        // With width 100 the text area is 120 wide (CenterX ± 60), so "+" starts at CenterX − 180
        // and ends 20 px before it.
        rc.x = CenterX - ButtonSizeRect.width * 1.2f / 2.0f - ButtonSizeRect.width - 20;
        rc.y = CenterY;
        if (GUI.Button(rc, "+"))
        {
            // The step is taken only if the result stays within the limit; otherwise the click has
            // no effect.
            if (selectvalue + 1 <= ValueMax)
                selectvalue += 1;
        }

        GUI.Label(new Rect(CenterX - ButtonSizeRect.width * 1.2f / 2.0f, CenterY - 20, ButtonSizeRect.width * 1.2f, ButtonSizeRect.height), labelname);
        // The TextArea's return value is discarded, so typed text is never read back; only the
        // buttons change the value.
        GUI.TextArea(new Rect(CenterX - ButtonSizeRect.width * 1.2f / 2.0f, CenterY, ButtonSizeRect.width * 1.2f, ButtonSizeRect.height), selectvalue.ToString());

        // Mirrors the "+" button, starting 20 px right of the text area.
        rc.x = CenterX + ButtonSizeRect.width * 1.2f / 2.0f + 20;
        rc.y = CenterY;
        if (GUI.Button(rc, "-"))
        {
            if (selectvalue - 1 >= ValueMin)
                selectvalue -= 1;

        }
        return selectvalue;
    }
}
