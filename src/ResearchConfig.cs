/*
 * Holds one research entry: title, description, icon, done flag, basic and advanced point costs, a
 * prerequisite research and the objects it unlocks. The description is localized each time it is
 * asked for.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ResearchConfig
{
    public LocalizeEnum m_eTitle;
    LocalizeEnum m_eDescription;
    public string m_oReplaceToken;
    public string m_oReplaceValue;
    public Sprite m_oIcon;

    public bool m_bDone;

    public int m_iBasicPointsCost;
    public int m_iAdvancedPointsCost;

    /// <summary>
    /// Defaults to ResearchType.NO_RESEARCH.
    /// </summary>
    public ResearchType m_oResearchConfigNeedToBeUnlockBefore = ResearchType.NO_RESEARCH;
    public List<ObjectOnMapType> m_oObjectUnlocked = new List<ObjectOnMapType>();

    public void SetDescription(LocalizeEnum eDescription)
    {
        m_eDescription = eDescription;
    }

    public string GetDescription()
    {
        // When a token is set, every occurrence of it in the localized text is replaced by
        // m_oReplaceValue; with no token the localized term is returned unchanged.
        if(m_oReplaceToken != null)
            return ScriptLocalization.GeTerm(m_eDescription).Replace(m_oReplaceToken, m_oReplaceValue);

        return ScriptLocalization.GeTerm(m_eDescription);
    }
}
