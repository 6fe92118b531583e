/*
 * Base component for one drag-and-drop item; subclasses react through the empty virtual hooks. A
 * tap on the drag input marks this item as the master's started item and calls StartDrag. Pressing
 * one of its drop inputs while any drag is active reports the hover and zone index to the master
 * and calls OnOverDrop. Releasing on a drop input calls Drop with that zone index and ends the
 * drag through the master. OnEnable and OnDisable register or remove the inputs with the master
 * and add or remove the callbacks in matching pairs.
 */
using static ToolExt;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DragnDrop : MonoBehaviour
{
    #region Fields
    public Object2DInputEvent m_oDragInput;
    [SerializeField]
    public List<Object2DInputEvent> m_oDropInput;

    public DragnDropMaster m_oMaster;
    #endregion

    #region Unity Callbacks
    public virtual void OnEnable()
    {
        if (m_oMaster != null)
        {
            m_oMaster.Add(this);
        }

        m_oDragInput.CallbackTap += OnTap;

        foreach (Object2DInputEvent oDropInput in m_oDropInput)
        {
            oDropInput.CallbackRelease += OnReleaseDrop;
            oDropInput.CallbackPressed += OnPressedDrop;
        }
    }

    void OnDisable()
    {
        m_oDragInput.CallbackTap -= OnTap;

        foreach (Object2DInputEvent oDropInput in m_oDropInput)
        {
            oDropInput.CallbackRelease -= OnReleaseDrop;
            oDropInput.CallbackPressed -= OnPressedDrop;
        }

        if (m_oMaster != null)
        {
            m_oMaster.Remove(this);
        }
    }
    #endregion

    #region Callbacks
    void OnTap(Object2DInputEvent oInput)
    {
        // Replaces any previously started item without calling its StopDrag.
        m_oMaster.m_oDragnDropStarted = this;
        StartDrag();
    }

    void OnReleaseDrop(Object2DInputEvent oInput)
    {
        // Drop runs on the item that owns the released zone, which need not be the item whose drag
        // started.
        if (m_oMaster.m_oDragnDropStarted != null)
        {
            Drop(m_oDropInput.IndexOf(oInput));

            m_oMaster.StopDragnDrop();
        }
    }

    void OnPressedDrop(Object2DInputEvent oInput)
    {
        if (m_oMaster.m_oDragnDropStarted != null)
        {
            int iZoneIndex = m_oDropInput.IndexOf(oInput);

            // The master ends the previous hover before recording this item and zone.
            m_oMaster.OnPressed(this, iZoneIndex);

            OnOverDrop(iZoneIndex);
        }
    }
    #endregion

    #region Fonctions
    public virtual void StartDrag()
    { }

    public virtual void StopDrag()
    { }

    public virtual void OnOverDrop(int iZoneIndex)
    { }

    public virtual void StopOverDrop()
    { }

    public virtual void Drop(int iZoneIndex)
    { }
    #endregion
}
