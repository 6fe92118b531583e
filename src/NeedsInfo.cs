/*
 * Shows a monster's need gauges and a needs text rebuilt every half second by a coroutine. The
 * coroutine runs while the object is active. After OnDisable clears the monster, the refresh
 * resumes only on the next SetCharacter call.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class NeedsInfo : CharacterInfo
{
    public GaugeCharacter[] m_oGaugeCharacterList;

    private int m_iCoroutineID = 0;

    public TextMeshProUGUI m_oTextDescription;

    private Monster m_oMonster;

    override public void SetCharacter(Character oCharacter)
    {
        base.SetCharacter(oCharacter);

        // Null when the character is not a Monster.
        m_oMonster = oCharacter as Monster;

        // Unity will not start a coroutine on an inactive object, so the refresh waits for
        // OnEnable.
        if(gameObject.activeInHierarchy)
        {
            StartCoroutine(RefreshMonsterState(m_oMonster));
        }

        foreach(GaugeCharacter oGauchCharacter in m_oGaugeCharacterList)
        {
            oGauchCharacter.SetCharacter(m_oMonster);
        }
    }

    private void OnEnable()
    {
        if(m_oMonster != null)
        {
            StartCoroutine(RefreshMonsterState(m_oMonster));
        }
    }

    private void OnDisable()
    {
        m_oMonster = null;
    }
    
    IEnumerator RefreshMonsterState(Monster oMonster)
    {
        // Each start increments the ID. Older loops see a mismatch after their next wait and exit,
        // so only the newest one keeps writing the text.
        m_iCoroutineID++;
        int iCurrentCoroutineID = m_iCoroutineID;
        while (iCurrentCoroutineID == m_iCoroutineID)
        {
            System.Text.StringBuilder oBuilder = new System.Text.StringBuilder();
            oBuilder.Append("<color=#FFFFFFFF>");

            oBuilder.Append(m_oCharacter.m_oCharacterMoodManager.GetText());

            if (oMonster.m_oMonsterVital.m_fEncloseFeeling < 0.0f)
            {
                // The negative feeling is shown negated and truncated: -3.6 reads "+3".
                oBuilder.AppendLine(ScriptLocalization.GUI_MONSTER_PANEL_NEED_BIGGER_ROOM + " " + ScriptLocalization.GUI_ANGRY + "+" + ((int)(-oMonster.m_oMonsterVital.m_fEncloseFeeling)).ToString());
            }

            if (oMonster.m_oMonsterVital.m_fNoRoomFeeling < 0.0f)
            {
                oBuilder.AppendLine(ScriptLocalization.GUI_MONSTER_PANEL_NEED_ROOM + " " + ScriptLocalization.GUI_ANGRY + "+" + ((int)(-oMonster.m_oMonsterVital.m_fNoRoomFeeling)).ToString());
            }
            
            oBuilder.Append("</color>");

            m_oTextDescription.text = oBuilder.ToString();

            yield return new WaitForSeconds(0.5f);
        }
    }
}
