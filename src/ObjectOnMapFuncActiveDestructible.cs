/*
 * Activation condition tied to the sibling destructible component. While enabled, it subscribes to
 * that component's solidity callback, and each change re-runs the shared condition refresh. The
 * condition holds only while current solidity is above the break fraction of initial solidity.
 * When the condition fails, the info text adds a broken notice.
 */
using UnityEngine;

public class ObjectOnMapFuncActiveDestructible : ObjectOnMapFuncActiveCondition
{
    private ObjectOnMapFuncDestructible m_oObjectOnMapFuncDestructible;
    /// <summary>
    /// Percent of hp after witch the part of the furniture will be down
    /// </summary>
    public float m_fPercentageBroken = 0.5f;

    #region Unity Callbacks
    public override void OnEnable()
    {
        base.OnEnable();
        m_oObjectOnMapFuncDestructible = GetComponent<ObjectOnMapFuncDestructible>();
        // Subscribed after base.OnEnable and removed in OnDisable, so the two must stay paired to
        // avoid duplicate handlers.
        m_oObjectOnMapFuncDestructible.m_oSolidityCallBack += OnSolidityChange;
    }
    public override void OnDisable()
    {
        base.OnDisable();
        m_oObjectOnMapFuncDestructible.m_oSolidityCallBack -= OnSolidityChange;
    }
    #endregion Unity Callbacks
    private void OnSolidityChange()
    {
        if (isActiveAndEnabled)
        {
            RefreshAllConditionObjectOnMapGridActive();
        }
    }
    /// <summary>
    /// Active if there is no hit
    /// </summary>
    /// <returns></returns>
    public override bool IsConditionObjectOnMapActive()
    {
        if (m_oObjectOnMapFuncDestructible == null)
        {
            m_oObjectOnMapFuncDestructible = GetComponent<ObjectOnMapFuncDestructible>();
        }
        // With an initial solidity of 100 and a fraction of 0.5, the object is active only above
        // 50; exactly 50 counts as broken. A missing destructible component also fails the
        // condition.
        return (m_oObjectOnMapFuncDestructible != null
            && m_oObjectOnMapFuncDestructible.m_fCurrentSolidity > m_oObjectOnMapFuncDestructible.m_fInitSolidity * m_fPercentageBroken);
    }

    #region GUI
    public override string GetExtraInfo()
    {
        System.Text.StringBuilder stbExtraInfo = new System.Text.StringBuilder();
        stbExtraInfo.Append(base.GetExtraInfo());

        // When the condition holds, only the base text is returned and no broken line is added.
        if (!IsConditionObjectOnMapActive())
        {
            stbExtraInfo.AppendFormat(ScriptLocalization.GUI_DESTRUCTIBLE_BROKEN);
        }
        else
        {
            return base.GetExtraInfo();
        }
        return stbExtraInfo.ToString();
    }

    #endregion
}
