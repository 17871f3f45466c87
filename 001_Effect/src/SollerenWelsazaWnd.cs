/*
 * Holds the close, normal, FaceBook and Twitter buttons of a window.
 */
using UnityEngine;

public class SollerenWelsazaWnd : MonoBehaviour {

    public UIButton m_ButtonClose;
    public UIButton m_NormalButton;
    public UIButton m_FaceBookButton;
    public UIButton m_TwitterButton;
}
