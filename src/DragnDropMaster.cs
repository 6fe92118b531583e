/*
 * Tracks the state of a drag-and-drop session: the item whose drag started, the item currently
 * hovered and its zone index. Items put their drag and drop inputs into m_oExitInput's mask list
 * when enabled and remove them when disabled. A release on the exit input ends the session and
 * first drops onto the last hovered zone if a drag and a hover are both set.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragnDropMaster : MonoBehaviour
{
    #region Fields
    public Object2DInputEvent m_oExitInput;

    [HideInInspector]
    public DragnDrop m_oDragnDropStarted;

    [HideInInspector]
    public DragnDrop m_oDragnDropOver;

    /// <summary>
    /// Set to -1 by StopDragnDrop when no zone is hovered.
    /// </summary>
    public int m_iDropOVerIndex;
    #endregion

    #region Unity Callbacks
    private void OnEnable()
    {
        m_oExitInput.CallbackRelease += OnReleaseOutside;
    }

    private void OnDisable()
    {
        m_oExitInput.CallbackRelease -= OnReleaseOutside;
    }
    #endregion

    #region Functions
    public void Add(DragnDrop oDragnDrop)
    {
        // Add and Remove touch the same inputs, so an enable and disable cycle leaves the mask
        // list as it was.
        m_oExitInput.m_oMaskList.Add(oDragnDrop.m_oDragInput);

        foreach (Object2DInputEvent oInput in oDragnDrop.m_oDropInput)
        {
            m_oExitInput.m_oMaskList.Add(oInput);
        }
    }

    public void Remove(DragnDrop oDragnDrop)
    {
        m_oExitInput.m_oMaskList.Remove(oDragnDrop.m_oDragInput);

        foreach (Object2DInputEvent oInput in oDragnDrop.m_oDropInput)
        {
            m_oExitInput.m_oMaskList.Remove(oInput);
        }
    }

    public void StopDragnDrop()
    {


        // The hooks are called before the references are cleared, so they run on the items that
        // were active.
        if (m_oDragnDropStarted != null)
        {
            m_oDragnDropStarted.StopDrag();
        }
        if (m_oDragnDropOver != null)
        {
            m_oDragnDropOver.StopOverDrop();
        }

        m_oDragnDropStarted = null;
        m_oDragnDropOver = null;
        m_iDropOVerIndex = -1;
    }

    public void OnPressed(DragnDrop oDragnDrop, int iDropOVerIndex)
    {
        // Only one item shows hover feedback at a time.
        if (m_oDragnDropOver != null)
        {
            m_oDragnDropOver.StopOverDrop();
        }

        m_oDragnDropOver = oDragnDrop;

        m_iDropOVerIndex = iDropOVerIndex;
    }
    #endregion

    #region Callbacks
    void OnReleaseOutside(Object2DInputEvent oInput)
    {
        // A release with no hovered zone only cancels the drag, through StopDragnDrop.
        if (m_oDragnDropStarted != null && m_oDragnDropOver != null)
        {
            m_oDragnDropOver.Drop(m_iDropOVerIndex);
        }

        StopDragnDrop();
    }
    #endregion
}
