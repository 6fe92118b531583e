using UnityEngine;

/// <summary>
/// Object created by Cameraman in order to advert audience about a spirit presence
/// </summary>
[System.Serializable]
public class ObjectOnMapNewspaper : ObjectOnMapQuantityType
{
    public GameObject m_oNewsPaperSprite;
    public CharacterType[] m_oVictimTypListAdvertisingGroup;            // The general circle of possibilities
    public int m_iNbVictims = 1;                                        // How many victims are attacked

    public override void OnDisable()
    {
        base.OnDisable();
     }

    /// <summary>
    /// Picks with replacement, so the same type can appear more than once; the group list must not
    /// be empty when m_iNbVictims is above zero.
    /// </summary>
    public CharacterType[] GetVictim()
    {
        CharacterType[] oSelectedCharacters = new CharacterType[m_iNbVictims];

        for (int i = 0; i < m_iNbVictims; i++)
        {
            oSelectedCharacters[i] = m_oVictimTypListAdvertisingGroup[Random.Range(0, m_oVictimTypListAdvertisingGroup.Length)];
        }

        return oSelectedCharacters;
    }

    protected override void SetState(ObjectMovingState eObjectMovingState)
    {
        // The newspaper sprite is hidden only while grabbed.
        base.SetState(eObjectMovingState);
        if(eObjectMovingState == ObjectMovingState.GRABBED)
        {
            m_oNewsPaperSprite.SetActive(false);
        }else
        {
            m_oNewsPaperSprite.SetActive(true);
        }
        
    }
}
