/*
 * Replaces a character's head and body with a separate object, then restores them when the costume
 * is removed.
 */
using UnityEngine;

public class CostumeTransform : Costume
{
    public GameObject m_oTransform;
	
    public override void SetCostume(Character oCharacter, CostumePart eCostumePart)
    {
        // When the costume is set, the base call runs first; the head and body are then hidden,
        // and m_oTransform is shown and placed at the root's origin.
        base.SetCostume(oCharacter,eCostumePart);
        oCharacter.m_oCharacterDisplay.m_oHead.gameObject.SetActive(false);
        oCharacter.m_oCharacterDisplay.m_oBody.gameObject.SetActive(false);
        m_oTransform.SetActive(true);
        m_oTransform.transform.SetParent(oCharacter.m_oCharacterDisplay.m_oRoot.transform);
        m_oTransform.transform.localPosition =  Vector3.zero;
    }

    /// <summary>
    /// Runs in the reverse order of SetCostume: it shows the head and body, moves m_oTransform back
    /// under this costume and hides it, then calls the base.
    /// </summary>
    public override void RemoveCostume(Character oCharacter)
    {
        oCharacter.m_oCharacterDisplay.m_oHead.gameObject.SetActive(true);
        oCharacter.m_oCharacterDisplay.m_oBody.gameObject.SetActive(true);
        m_oTransform.transform.SetParent(this.transform);
        m_oTransform.SetActive(false);
        base.RemoveCostume(oCharacter);
    }
}
