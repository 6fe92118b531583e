/*
 * Life bar for a character. It reads current and full life from the character and redraws on each
 * life callback while enabled.
 */
using UnityEngine;

public class BarGUILife : BarGUI
{

	private Character m_oCharacter;

    void OnEnable()
    {
        if( m_oCharacter != null )
        {
            // Removing before adding means re-enabling never registers the handler twice.
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;
            UpdateBar();
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += LifeCallback;
        }
    }

    public void SetCharacter(Character oCharacter)
    {

        if(m_oCharacter != null)
        {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;
        }
        // The argument is not used; the character is taken from the parent transform, so this
        // object must sit under a Character.
        m_oCharacter = transform.parent.GetComponent<Character>();
        UpdateBar();
        m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack += LifeCallback;
    }

    private void LifeCallback(float fOldLife, float fNewLife)
    {
        UpdateBar();
    }

    void OnDisable()
    {
        if( m_oCharacter != null )
        {
            m_oCharacter.m_oCharacterVital.m_oCallBacks.m_oLifeCallBack -= LifeCallback;
        }
    }


    /// <summary>
    /// Valeur courante
    /// </summary>
    public override float GetValue()
    {
        return m_oCharacter.m_oCharacterVital.m_fLife;
    }

    /// <summary>
    /// Valeur max
    /// </summary>
    public override float GetMaxValue()
    {
        return m_oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue();
    }
}
