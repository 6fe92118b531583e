using UnityEngine;

///<sumamry>
///Personnage qui n'a pas peur des humains pour la cachette
///</summary>
public class TraitsNotScary : CharacterTraits
{
    //Constructeur
    public TraitsNotScary(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription)
    : base(eTraitsType, oName, oDescription)
    {
    }

    public override void AddModifier()
    {
        base.AddModifier();

        //Si on a un monstre
        if (m_oCharacter as Monster != null)
        {
            //On donne pas envie de se cacher
            (m_oCharacter as Monster).m_oMonsterCarac.m_fHidingFactor = 1.0f;
            // The factor is set first, so hiding rises by exactly 1.0.
            m_oCharacter.m_oCharacterVital.m_fHiding += (m_oCharacter as Monster).m_oMonsterCarac.m_fHidingFactor;
        }
    }

    public override void RemoveModifier()
    {
        base.RemoveModifier();

        //Si on a un monstre
        if (m_oCharacter as Monster != null)
        {
            // Subtract before zeroing the factor; in the other order this would subtract 0 and
            // leave the hiding bonus in place.
            m_oCharacter.m_oCharacterVital.m_fHiding -= (m_oCharacter as Monster).m_oMonsterCarac.m_fHidingFactor;
            (m_oCharacter as Monster).m_oMonsterCarac.m_fHidingFactor = 0.0f;
        }
    }
}
