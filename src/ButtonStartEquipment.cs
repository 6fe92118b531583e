/*
 * A start-equipment counter for one object type that steps its amount up or down by m_iStep and
 * clamps it to 0–9999. After each change, and on enable, it refreshes the label and reports the
 * type and the new amount through the callback.
 */
using UnityEngine;
using TMPro;

public class ButtonStartEquipment : MonoBehaviour 
{
    public TextMeshProUGUI  m_oLabel;
    public TextMeshProUGUI  m_oResourceAmount;

    public GameObject       m_oImageParent;

    [HideInInspector]
    public ObjectOnMapType  m_eObjectOnMapType;
    public int              m_iResourceAmount;

    public int              m_iStep = 10;
    public delegate void    EventChanged(ObjectOnMapType m_eObjectOnMapType, int m_iResourceAmount);
    /// <summary>
    /// May be null, in which case changes only update the label.
    /// </summary>
    public EventChanged m_oButtonCallback;

    public void OnEnable()
    {
        ResourceAmountChanged();
    }    

    public void OnDisable()
    {

    }

    public void OnValueIncrease()
    {
        m_iResourceAmount += m_iStep;
        // Clamping after the step means 9995 + 10 gives 9999, and 5 − 10 gives 0.
        m_iResourceAmount = Mathf.Clamp(m_iResourceAmount, 0, 9999);
        ResourceAmountChanged();
    }

    public void OnValueDecrease()
    {
        m_iResourceAmount -= m_iStep;
        m_iResourceAmount = Mathf.Clamp(m_iResourceAmount, 0, 9999);
        ResourceAmountChanged();
    }
    
    /// <summary>
    /// Label first, then the callback, so listeners always see the label already updated.
    /// </summary>
    private void ResourceAmountChanged()
    {
        m_oResourceAmount.text = m_iResourceAmount.ToString();
        // Call callback
        if(m_oButtonCallback != null)
        {
            m_oButtonCallback(m_eObjectOnMapType, m_iResourceAmount);
        }
    }
}
