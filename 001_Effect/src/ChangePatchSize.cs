/*
 * On Awake, stretches this object's local scale on one axis by how far the screen's
 * height-to-width ratio r departs from 480/800 = 0.6; the fade option does the same with a 5%
 * margin on both axes.
 */
using UnityEngine;

/// <summary>
/// スタートした時にパッチの位置、サイズを倍に変化する
/// </summary>

public class ChangePatchSize : MonoBehaviour
{
    public bool m_bChangeforGUI = true;
    public bool m_bChangeforFade;
    private float m_width;
    private float m_height;
    private Camera m_Camera;
    private float r;
    void Awake()
    {
        m_width = Screen.width;
        m_height = Screen.height;
        r = m_height / m_width;
        if (m_bChangeforGUI)
        {
	        if (r > (0.6))
	        {
                gameObject.transform.localScale = new Vector3(1, (((((m_height / 480)) / (m_width / 800)) * 1)), 1);
	        }
	        else if (r < (0.6))
	        {
                // Here the screen is wider than 0.6: 1280x720 gives r = 0.5625 and x = 1.6 / 1.5 ≈
                // 1.067; r of exactly 0.6 skips both branches and leaves the scale as it was.
                gameObject.transform.localScale = new Vector3(((((m_width / 800)) / (m_height / 480)) * 1), 1, 1);
	        }
        }
        if (m_bChangeforFade)
        {
	        if ((r > 0.6))
	        {
                gameObject.transform.localScale = new Vector3(1.05f, (((((m_height / 480)) / (m_width / 800)) * 1.05f)), 1);
	        }
	        else if ((r < 0.6))
	        {
                gameObject.transform.localScale = new Vector3(((((m_width / 800)) / (m_height / 480)) * 1.05f), 1.05f, 1);
	        }
        }
    }
}
