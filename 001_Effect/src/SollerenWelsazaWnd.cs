using UnityEngine;

/// <summary>
/// Holds references to the close button and three sharing buttons; this class attaches no handlers
/// to them.
/// </summary>
public class SollerenWelsazaWnd : MonoBehaviour {

    public EZUIButton m_ButtonClose;
    public EZUIButton m_NormalButton;
    public EZUIButton m_FaceBookButton;
    public EZUIButton m_TwitterButton;
}
