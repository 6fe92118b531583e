using UnityEngine;

///<sumamry>
///Personnage spécifique immunité au ralentissement
///</summary>
public class TraitsImmuneSlowDown : CharacterTraits
{
    private MoodEventType m_oMoodEvent;

    //Constructeur
    public TraitsImmuneSlowDown(TraitsType eTraitsType, LocalizeEnum oName, LocalizeEnum oDescription)
    : base(eTraitsType, oName, oDescription)
    {
    }

    public override void AddModifier()
    {
        base.AddModifier();

        // Only the flag changes, so walking speed itself is untouched; RemoveModifier sets the
        // flag back to true.
        m_oCharacter.m_oCharacterCarac.m_bWalkingSpeedSlowDownByGroundType = false;
        //On ne se fait pas ralentir donc pas besoin de la modif de vitesse
    }

    public override void RemoveModifier()
    {
        base.RemoveModifier();

        m_oCharacter.m_oCharacterCarac.m_bWalkingSpeedSlowDownByGroundType = true;
    }
}
