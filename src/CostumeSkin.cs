/*
 * Gives a character one head-and-body sprite set, picking the entry in m_oHeadBodyCostume from the
 * character's alternate index.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public class CostumeSkin : Costume
{
    //id of the spriterenderer in the prefab
    public HeadBodyCostume[] m_oHeadBodyCostume;

    [Serializable]
    public struct  HeadBodyCostume
    {
        public int m_iBodyBigSpriteID;
        public int m_iBodySmallSpriteID;
        public int m_iHeadSpriteID;

    }

    public override void SetCostume(Character oCharacter, CostumePart eCostumePart)
    {
        // The array needs at least one entry, since a length of zero makes the modulo throw; an
        // index of 5 with 3 entries picks entry 2.
        int iRandBodyCostume = oCharacter.m_oCharacterDisplay.m_iAlternateBodyHeadIndex % m_oHeadBodyCostume.Length;

        m_oHead.SetSprite(m_oHeadBodyCostume[iRandBodyCostume].m_iHeadSpriteID);
        m_oBodyBig.SetSprite(m_oHeadBodyCostume[iRandBodyCostume].m_iBodyBigSpriteID);
        m_oBodySmall.SetSprite(m_oHeadBodyCostume[iRandBodyCostume].m_iBodySmallSpriteID);
        base.SetCostume(oCharacter,eCostumePart);
    }
}
