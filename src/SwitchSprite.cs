/*
 * Switches a tk2d sprite among the ids listed in m_oSpriteId, either by index into that array or
 * at random.
 */
using UnityEngine;



public class SwitchSprite : MonoBehaviour 
{
    public tk2dSprite             m_oSprite;
    public int[]                  m_oSpriteId;


    /// <summary>
    ///  mono functions
    /// </summary>
    void Awake()
    {

    }

    public void SwitchSpriteIndex(int iSpriteIndex)
    {   
        m_oSprite.SetSprite( m_oSpriteId[ iSpriteIndex ] );
    }

    public void SwitchSpriteRandom()
    {
     
        m_oSprite.SetSprite(GetRandomSpriteID());
    }

    public int GetRandomSpriteID()
    {
        // The integer Random.Range excludes its upper bound, so every entry can be chosen.
        return m_oSpriteId[Random.Range(0, m_oSpriteId.Length)];
    }
}
