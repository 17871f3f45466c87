using UnityEngine;

/// <summary>
/// Holds only references to its confirm and cancel buttons and message text; this class attaches no
/// behaviour to them.
/// </summary>
public class ActiveWarningWnd : MonoBehaviour {

    public EZUIButton m_ButtonOK;
    public EZUIButton m_ButtonCancel;
    public SpriteText m_Context;

}
