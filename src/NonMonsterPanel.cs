/*
 * Shared panel for characters that are not monsters. It shows a victim sub-panel for victims and
 * passes the character to every CharacterInfo and active GaugeCharacter child. Awake sets the
 * static instance and hides the panel.
 */
using UnityEngine;

public class NonMonsterPanel : InGamePanel
{
    static public NonMonsterPanel m_sNonMonsterPanel;

    private Character m_oCharacter;

    public GameObject m_oVictimPanel;

    public void Awake()
    {
        m_sNonMonsterPanel = this;
        Hide();
    }

    private void OnDestroy()
    {
        m_sNonMonsterPanel = null;
    }

    public void SetNonMonster(Character oCharacter)
    {
        //if the user hide the monster or if the monster is dead
        if (oCharacter.isActiveAndEnabled == false)
        {
            //display nothing or default
            Hide();
        }
        else
        {
            m_oCharacter = oCharacter;

            if (m_oCharacter is Victim)
            {
                // Set before the gauge search below, so a victim's gauges under this panel are
                // active and found.
                m_oVictimPanel.gameObject.SetActive(true);
            }
            else
            {
                m_oVictimPanel.gameObject.SetActive(false);
            }

            //send character to GUI
            CharacterInfo[] oCharacterInfos = GetComponentsInChildren<CharacterInfo>(true);
            foreach (CharacterInfo oCharacterInfo in oCharacterInfos)
            {
                oCharacterInfo.SetCharacter(oCharacter);
            }

            // False skips inactive children, so gauges under hidden objects keep their previous
            // character.
            GaugeCharacter[] oGaugeCharacterInfos = GetComponentsInChildren<GaugeCharacter>(false);
            foreach (GaugeCharacter oGaugeCharacterInfo in oGaugeCharacterInfos)
            {
                oGaugeCharacterInfo.SetCharacter(oCharacter);
            }

            
        }
    }
}
