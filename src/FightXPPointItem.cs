/*
 * Base for an entry that spends fight XP points. Points leave the character's
 * m_iNbFightXPPointLeft as soon as they are added and are tracked in m_iNbPointDistribut. A
 * subclass's OnValid turns them into a gain, OnCancel gives them back, and OnDisable clears the
 * tally. Every change refreshes the entry first and then its panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public abstract class FightXPPointItem : MonoBehaviour
{
    public int m_iNbPointForEachStep = 1;
    public int m_iNbPointDistribut;
    public GameObject m_oAddingPoint;
    public GameObject m_oSubstractPoint;
    protected Character m_oCharacter;
    private FightXPPointPanel m_oFightXPPointPanel;

    public virtual void OnDisable()
    {
        // The tally is reset here rather than in OnCancel, so it lasts until the entry is
        // disabled.
        m_iNbPointDistribut = 0;
    }
    public void SetCharacter(Character oCharacter)
    {
        m_oCharacter = oCharacter;
    }

    public virtual void SetEditPointPanel(FightXPPointPanel oFightXPPointPanel)
    {
        m_oFightXPPointPanel = oFightXPPointPanel;
    }


    public virtual void OnAddPoint()
    {
        // Points move in steps: with a step of 2 and 5 points left, two adds leave 1 point and a
        // tally of 4, and a third add is refused.
        if (EnoughPointToDistribut())
        {
            m_oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft -= m_iNbPointForEachStep;
            m_iNbPointDistribut += m_iNbPointForEachStep;
            RefreshDisplayOnPointChange();
            if (m_oFightXPPointPanel != null)
                m_oFightXPPointPanel.RefreshDisplayOnPointChange();
        }
    }

    public virtual void OnSubstractPoint()
    {
        if (m_iNbPointDistribut >= m_iNbPointForEachStep)
        {
            // Subtracting gives back exactly one step and is allowed only while at least one whole
            // step has been handed out.
            m_oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft += m_iNbPointForEachStep;
            m_iNbPointDistribut -= m_iNbPointForEachStep;
            RefreshDisplayOnPointChange();
            if (m_oFightXPPointPanel != null)
                m_oFightXPPointPanel.RefreshDisplayOnPointChange();
        }
    }

    public bool EnoughPointToDistribut()
    {
        return m_oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft >= m_iNbPointForEachStep;
    }

    public virtual void RefreshDisplayOnPointChange()
    {

        RefreshButtonActive();

    }

    public virtual void RefreshButtonActive()
    {
        HideButton();
        // The add button shows while any point is left, even fewer than one step; the step check
        // happens in OnAddPoint.
        if (m_iNbPointDistribut > 0)
            m_oSubstractPoint.SetActive(true);
        if (m_oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft > 0)
            m_oAddingPoint.SetActive(true);
    }

    public void HideButton()
    {
        m_oSubstractPoint.SetActive(false);
        m_oAddingPoint.SetActive(false);
    }
    public abstract void OnValid();

    public void OnCancel()
    {
        // Remise des points qu'on "propose"
        m_oCharacter.m_oCharacterVital.m_iNbFightXPPointLeft += m_iNbPointDistribut; ;
    }




}
