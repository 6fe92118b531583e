/*
 * Lists a character's strength, endurance, dexterity and mind as pooled AttributDisplay entries,
 * stacked downward from this transform. SetCharacter rebuilds the attribute list and redraws at
 * once only while the component is active; otherwise OnEnable redraws it.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightAttributInfo : CharacterInfo
{
    public PoolManager m_oPool;

    public bool m_bAddPointToAttribut;
    List<SimpleAttribut> m_oCharacterAttribut = new List<SimpleAttribut>();
    public float m_fDeltaX = 20;

    public void OnEnable()
    {
        // Before any SetCharacter the list is empty, so this call only resets the pool.
        UpdateAttribute();
    }

    public override void SetCharacter(Character oCharacter)
    {
        base.SetCharacter(oCharacter);
        m_oCharacterAttribut.Clear();
        m_oCharacterAttribut.Add(m_oCharacter.m_oCharacterCarac.m_oStrength);
        m_oCharacterAttribut.Add(m_oCharacter.m_oCharacterCarac.m_oEndurance);
        m_oCharacterAttribut.Add(m_oCharacter.m_oCharacterCarac.m_oDexterity);
        m_oCharacterAttribut.Add(m_oCharacter.m_oCharacterCarac.m_oMind);

        if (isActiveAndEnabled)
            UpdateAttribute();
    }

    public void UpdateAttribute()
    {
        float fX = 0;
        float fY = 0;

        m_oPool.InitPool();
        // Returns every entry from the previous draw to the pool before reusing them.
        m_oPool.FreeAll();
        foreach (SimpleAttribut oSimpleAttribut in m_oCharacterAttribut)
        {
            GameObject oIcon = m_oPool.GetFreeGameObject(0);
            AttributDisplay oCharInfoDisplay = oIcon.GetComponent<AttributDisplay>();
            oCharInfoDisplay.SetAttribut(oSimpleAttribut, m_oCharacter);
            oCharInfoDisplay.RefreshDisplayOnPointChange();
            oIcon.transform.position = transform.position + new Vector3(fX, fY, 0);

            // m_fDeltaX is the vertical gap: with 20, the entries sit at y 0, -20, -40 and -60.
            fY -= m_fDeltaX;
        }

    }
}
