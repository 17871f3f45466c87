/*
 * Holds the OK and Cancel buttons and context text of a warning window.
 */
using UnityEngine;

public class ActiveWarningWnd : MonoBehaviour {

    public UIButton m_ButtonOK;
    public UIButton m_ButtonCancel;
    public SpriteText m_Context;

}
