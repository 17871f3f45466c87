/*
 * Plain dialog without request logic: Cancel destroys it and OK does nothing, and its buttons can
 * be switched off and back on at run time. Unlike CommonWnd it takes no part in the single-dialog
 * lock.
 */
using UnityEngine;

using Solleren.Network.Protocols.GameClient.GameServer;
using Oblefen.Utilities;

public class CommonWndEx : MonoBehaviour
{
    public UITextField m_Field;

    public SpriteText m_CommonTitle;
    public SpriteText m_CommonTitleEng;

    public UIButton m_ButtonCancel;
    public UIButton m_ButtonConfirm;
	
	// Use this for initialization
	void Start () 
    {
            if( m_Field != null)
            {
                m_Field.Text = string.Empty;
            }
	}

    void OnCancel()
    {
        Destroy(this.gameObject);
    }

    void OnOK()
    {
    }

    /// <summary>
    /// Hides both buttons and unhooks their callbacks, leaving the dialog with no way to close
    /// itself until a button is enabled again.
    /// </summary>
    public void setButtonDisable()
    {
        if (m_ButtonCancel != null)
        {
            Utilities.setActive(m_ButtonCancel.gameObject, false);
            m_ButtonCancel.scriptWithMethodToInvoke = null;
            m_ButtonCancel.methodToInvoke = string.Empty;
        }

        if (m_ButtonConfirm != null)
        {
            Utilities.setActive(m_ButtonConfirm.gameObject, false);
            m_ButtonConfirm.scriptWithMethodToInvoke = null;
            m_ButtonConfirm.methodToInvoke = string.Empty;
        }

    }

    public void setCancelButtonEnable()
    {
        if (m_ButtonCancel != null)
        {
           Utilities.setActive(m_ButtonCancel.gameObject, true);
           m_ButtonCancel.scriptWithMethodToInvoke = this;
           m_ButtonCancel.methodToInvoke = "OnCancel";
        }
    }

    public void setConfirmButtonEnable()
    {
        if (m_ButtonConfirm != null)
        {
            Utilities.setActive(m_ButtonConfirm.gameObject, true);
            m_ButtonConfirm.scriptWithMethodToInvoke = this;
            // Confirm is bound to OnOK, which does nothing, so enabling only the confirm button
            // still leaves the dialog open.
            m_ButtonConfirm.methodToInvoke = "OnOK";
        }
    }
}
