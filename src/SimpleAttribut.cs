/*
 * Models a numeric stat that keeps a base value and stacked modifiers, and caches the computed
 * result. The constructors and every modifier method change one field and then call RefreshValue.
 * RefreshValue recomputes the cached result from all the modifiers and fires the optional change
 * callback, so the getters only read that cache. While the zeroing counter is positive, it
 * overrides all other modifiers. Int and bool values are stored as floats and tagged with a type
 * that the typed getters assert on.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;


[Serializable]
public class SimpleAttribut
{
    // -------------------------------------
    // Callback 
    // -------------------------------------
    [JsonIgnore]
    public ToolExt.SimpleCallBack m_oOnAttributChange;


    // -------------------------------------
    // Attribut type
    // -------------------------------------
    enum AttributType
    {
        FLOAT,
        INT,
        BOOL
    }


    // -------------------------------------
    // Member data
    // -------------------------------------
    [SerializeField]
    [JsonProperty]
    float m_fInitAttributValue;
    /// <summary>
    /// Cached output of RefreshValue. It is serialized with the base, so a deserialized object
    /// reports the stored result until something triggers a refresh.
    /// </summary>
    [SerializeField]
    [JsonProperty]
    float m_fResultAttributValue;
    /// <summary>
    /// Percentage, addition, multiplier and the zero counter have no serialization attributes. Only
    /// the base, result, max, has-max flag, name and type are marked for Unity and JSON.
    /// </summary>
    float m_fPercentage = 0;
    float m_fAddition;
    int m_iModifierToZero;

    /// <summary>
    /// Starts at 1 so that an unmodified attribute is multiplied by one. AddMultiplier compounds
    /// into this value rather than adding to it.
    /// </summary>
    float m_fMutltiplier = 1;

    [SerializeField]
    [JsonProperty]
    float m_fMaxValue;
    [SerializeField]
    [JsonProperty]
    bool  m_bHasMax =  false;

    [SerializeField]
    [JsonProperty]
    string m_oName;
    string m_oDescription;


    [SerializeField]
    [JsonProperty]
    AttributType m_eAttributType; 

    string m_oAttributIconFileName;

    // -------------------------------------
    // Constructors / Destructor
    // -------------------------------------
    public SimpleAttribut() {}


    /// <summary>
    /// Each constructor sets the base and metadata and then refreshes, so the cached result is
    /// valid at once. The callback is still null at that point, so nothing fires.
    /// </summary>
    public SimpleAttribut(float   fInitValue, string oName = null, string sDescription = "", string oAttributIconFileName = "")
    {
        m_fInitAttributValue     = fInitValue;
        m_oName          = oName;
        m_eAttributType  = AttributType.FLOAT;
        m_oAttributIconFileName = oAttributIconFileName;
        m_oDescription = sDescription;
        RefreshValue();
    }

    public SimpleAttribut(float fInitValue, float fMaxValue, string oName = null, string sDescription = "", string icon = "")
    {
        m_fInitAttributValue = fInitValue;
        m_oName = oName;
        m_eAttributType = AttributType.FLOAT;

        m_bHasMax = true;
        m_fMaxValue = fMaxValue;

        m_oAttributIconFileName = icon;
        m_oDescription = sDescription;
        RefreshValue();
    }

    public SimpleAttribut(int     iInitValue,   string oName = null, string sDescription = "", string oAttributIconFileName = "")
    {
        m_fInitAttributValue = iInitValue;
        m_oName = oName;
        m_eAttributType = AttributType.INT;
        
        m_oAttributIconFileName = oAttributIconFileName;
        m_oDescription = sDescription;
        RefreshValue();
    }

    public SimpleAttribut(int iInitValue, int m_iMaxValue, string oName = null, string sDescription = "", string oAttributIconFileName = "")
    {
        m_fInitAttributValue = iInitValue;
        m_oName = oName;
        m_eAttributType = AttributType.INT;

        m_bHasMax = true;
        m_fMaxValue = m_iMaxValue;

        m_oAttributIconFileName = oAttributIconFileName;
        m_oDescription = sDescription;
        RefreshValue();
    }

    public SimpleAttribut(bool    bInitValue,   string oName, string sDescription = "", string oAttributIconFileName = "")
    {
        // Stores true as 1 and false as 0 under the INT type, so GetIntValue returns 1 or 0.
        m_fInitAttributValue = System.Convert.ToSingle(bInitValue);
        m_oName = oName;
        m_eAttributType = AttributType.INT;
        m_oAttributIconFileName = oAttributIconFileName;
        m_oDescription = sDescription;
        RefreshValue();
    }

    public void SetAttributIconFileName(string sAttributIconFileName)
    {
        m_oAttributIconFileName = sAttributIconFileName;
    }

    public void SetDescription(string sDesc)
    {
        m_oDescription = sDesc;
    }

    public void SetName(string sName)
    {
        m_oName = sName;
    }

    public string GetName()
    {
        return m_oName;
    }

    public string GetDescription()
    {
        return m_oDescription;
    }
    public string GetIconFilename()
    {
        return m_oAttributIconFileName;
    }

    public float GetValueFractionOnMax()
    {
        // Ratio of the current result to the max. For example, a result of 30 with a max of 120
        // gives 0.25.
        return m_fResultAttributValue/ m_fMaxValue;
    }

    // -------------------------------------
    // SetBasicValue
    // -------------------------------------
    public void SetBasicValue(float fValue)
    {       
        // Replaces only the base while the modifiers stay in place. For example, base 10 with +5
        // becomes base 20 with +5, giving 25.
        m_fInitAttributValue = fValue;
        RefreshValue();
    }


    // -------------------------------------
    // Getter / setter
    // -------------------------------------

    public int GetIntBasicValue()
    {
        Error.Assert(m_eAttributType == AttributType.INT);
        // The float is truncated toward zero, so 7.9 gives 7 and -2.5 gives -2.
        return (int)m_fInitAttributValue;
    }

    public int GetIntValue()
    {
        Error.Assert(m_eAttributType == AttributType.INT);
        return (int)m_fResultAttributValue;
    }
    public float GetFloatValue()
    {
        Error.Assert(m_eAttributType == AttributType.FLOAT);
        return m_fResultAttributValue;
    }

    
    public bool GetBoolValue()
    {
        Error.Assert(m_eAttributType == AttributType.BOOL);
        return m_fResultAttributValue != 0;
    }

    // -------------------------------------
    // AddPercentage
    //
    //      Add percentage value
    //      AddPercentage(0.1f)->10%
    // -------------------------------------
    public void AddPercentage(float fPercentage)
    {
        // Percentages add together rather than compound, so 0.1 and then 0.2 give a factor of 1.3.
        m_fPercentage += fPercentage;
        RefreshValue();
    }
    
    public void AddMultiplier(float fMultiplier)
    {
        // Factors multiply, so 2 and then 1.5 give 3. Passing the reciprocal undoes a factor.
        m_fMutltiplier *= fMultiplier;
        RefreshValue();
    }


    // -------------------------------------
    // AddValue
    // -------------------------------------
    public void AddValue(float fAddition)
    {
        m_fAddition += fAddition;
        RefreshValue();
    }

    // -------------------------------------
    // SubstractValue
    // -------------------------------------
    public void SubstractValue(float fSubstraction)
    {
        // Shares the addition total with AddValue, so +5 followed by -5 returns the total to 0.
        m_fAddition -= fSubstraction;
        RefreshValue();
    }



    // -------------------------------------
    // AddModifierToZero / RemoveodifierToZero
    // -------------------------------------
    public void AddModifierToZero()
    {
        // Works as a counter, so two Adds need two Removes before the normal formula applies
        // again. Extra Removes push the count below zero, and then a later Add no longer zeroes
        // the result.
        m_iModifierToZero++;        
        RefreshValue();
    }
    public void RemoveodifierToZero()
    {
        m_iModifierToZero--;
        RefreshValue();
    }



    // -------------------------------------
    // RefreshValue
    // -------------------------------------
    void RefreshValue()
    {
        // Execution priotity is
        // 1. Addition
        // 2. Multiplication
        // 3. Clamp value to max

        if (m_iModifierToZero > 0)
        {
            m_fResultAttributValue = 0;
        }
        else
        {
            // Base 10, addition 5, percentage 0.2 and multiplier 2 give 15 × 1.2 × 2 = 36. With a
            // max of 30 the result becomes 30.
            m_fResultAttributValue = (m_fInitAttributValue + m_fAddition) * (1 + m_fPercentage) * m_fMutltiplier;
            
            if (m_bHasMax)
                m_fResultAttributValue = Mathf.Min(m_fResultAttributValue, m_fMaxValue);
        }

        // Fires after every recompute, even when the value is unchanged.
        if( m_oOnAttributChange != null )
        {
            m_oOnAttributChange.Invoke();
        }
    }


    // -------------------------------------
    // IsModified
    // -------------------------------------
    public bool IsModified()
    {
        // The zeroing counter is not checked, so an attribute that is only zeroed still reports
        // itself as unmodified.
        return m_fPercentage != 0 || m_fMutltiplier != 1 || m_fAddition != 0;
    }


    // -------------------------------------
    // ToString
    // -------------------------------------
    public override string ToString()
    {
        // FLOAT prints the raw float and INT prints the truncated integer. Any other type falls
        // through to the bool text.
        if(m_eAttributType== AttributType.FLOAT)
        {
            return m_fResultAttributValue.ToString();
        }
        if (m_eAttributType == AttributType.INT)
        {
            return ((int)m_fResultAttributValue).ToString();
        }

        if( GetBoolValue())
            return true.ToString();
        return false.ToString();
    }
}
