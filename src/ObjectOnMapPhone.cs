/*
 * A phone. Selecting a finished phone opens the shared phone panel and binds it to this phone.
 */
using UnityEngine;

public class ObjectOnMapPhone : ObjectOnMapFurniture
{
    #region Init

    public override void OnSelected()
    {
        base.OnSelected();

        if (IsBuildFinish())
        {
            PhonePanel.m_sPhonePanel.Show();
            PhonePanel.m_sPhonePanel.SetPhone(this);
        }
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        // The panel may already be destroyed, so Hide is called only when it exists.
        if (PhonePanel.m_sPhonePanel != null)
            PhonePanel.m_sPhonePanel.Hide();
    }
    #endregion

}
