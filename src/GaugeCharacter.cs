/*
 * Abstract base for gauges tied to a character. It stores the character and re-applies it on
 * enable through the virtual SetCharacter. It also keeps an optional GUISmoothList in step with
 * visibility, adding the gauge object when it is shown and removing it when hidden.
 */
using UnityEngine;

public abstract class GaugeCharacter : Gauge {

    public GUISmoothList m_oGUISmoothList;

    protected Character m_oCharacter =null;

    public virtual void SetCharacter(Character oCharacter)
    {
        m_oCharacter = oCharacter;
    }

    public override void SetElementVisible(bool bVisible)
    {

        // Read before the base call updates m_bVisible, so the list is touched only when
        // visibility actually changes.
        bool bChange = m_bVisible == bVisible ? false : true;

        base.SetElementVisible(bVisible);

        if (m_oGUISmoothList != null && bChange)
        {
            RefreshVisible();
        }
        
    }

    public void SetGUISmooth(GUISmoothList oGUISmoothList)
    {
        m_oGUISmoothList = oGUISmoothList;
        // Syncs the new list with the current visibility straight away, since it may have missed
        // earlier changes.
        RefreshVisible();
    }

    private void RefreshVisible()
    {
        if (m_bVisible)
        {
            m_oGUISmoothList.AddElement(gameObject);
        }
        else
        {
            m_oGUISmoothList.RemoveElement(gameObject);
        }
    }

    public virtual void OnEnable()
    {
        if (m_oCharacter != null)
        {
            SetCharacter(m_oCharacter);
        }
    }

    public virtual void OnDisable()
    {
       
    }
}
