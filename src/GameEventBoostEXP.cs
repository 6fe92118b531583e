/*
 * Raises battle experience for all active monsters for a set number of in-game hours. Each monster
 * gets a temporary modifier that lasts as long as the event has left. A per-frame coroutine counts
 * down the same duration and ends the event at zero. Saved data keeps the remaining time and the
 * multiplier, so a resumed event adds the modifier back with only the time that is left.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;

public class GameEventBoostEXP : GameEventMessage
{
    public float m_fDurationHours;
    /// <summary>
    /// Fraction added to battle experience. For example, 0.25 is shown as "+25" and stored in the
    /// modifier as is.
    /// </summary>
    public float m_fBattleExpMultiplier;
    float m_fDurationLeft;
    public LocalizeEnum m_sDescriptionDisplayed;

    public override void Happen()
    {
        // The duration is set and the modifiers are added before base.Happen. That way AddData,
        // the message and the modifiers all see the full length.
        m_fDurationLeft = DayNight.HourToInGameSecond(m_fDurationHours);
        AddModifAllMonster();
        StartCoroutine(ProgressEvent());
        base.Happen();
    }

    public override void ResumeEvent()
    {
        base.ResumeEvent();
        AddModifAllMonster();
        StartCoroutine(ProgressEvent());
    }

    public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
    {
        EventMessageBox.MessageBoxConfigEvent messageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
        messageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
        // The "+#;-#;0" format puts an explicit sign on the rounded percentage: 0.25 gives "+25",
        // -0.1 gives "-10" and 0 gives "0". The hours are printed unrounded.
        messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed).Replace("[DURATION]", m_fDurationHours.ToString()).Replace("[PERCENTAGE_COMBAT]", Mathf.RoundToInt(m_fBattleExpMultiplier * 100).ToString("+#;-#;0"));
        messageBoxConfigEvent.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
        messageBoxConfigEvent.m_bBackground = true;
        messageBoxConfigEvent.m_bDeactivateAllButton = true;
        messageBoxConfigEvent.m_bPause = true;

        return messageBoxConfigEvent;
    }

    /// <summary>
    /// Uses scaled Time.deltaTime, so the countdown stops while the game is paused. At zero or
    /// below it ends the event.
    /// </summary>
    IEnumerator ProgressEvent()
    {
        while (m_fDurationLeft > 0)
        {
            m_fDurationLeft -= Time.deltaTime;
            yield return null;
        }
        EndEvent();
    }

    public override void MessageRead()
    {
        base.MessageRead();
        ConfigureMessage(false);
        GameUserAlert.m_sInstance.AlertEvent(m_fDurationLeft, ConfigureMessage(false));
    }

    public override void EndEvent()
    {
        base.EndEvent();
    }

    /// <summary>
    /// Only monsters in the active list at the moment of the call are affected. A monster that
    /// already has a temporary experience modifier of this kind is skipped, so resuming does not
    /// stack a second one.
    /// </summary>
    void AddModifAllMonster()
    {
        foreach (Monster monster in Monster.m_sMonsterActiveList)
        {
            if (CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierExperienceGainedTemporary, CharacterModifierAutoAdd>(monster.m_oCharacterTempModifierList) == null)
            {
                AddModif(monster);
            }
        }
    }

    void AddModif(Monster oMonster)
    {
        // The modifier's length is the current time left, so modifiers added on resume expire
        // together with the event.
        CharacterModifierExperienceGainedTemporary m = new CharacterModifierExperienceGainedTemporary(m_fDurationLeft);
        m.m_fAddPercentageBattleExperience = m_fBattleExpMultiplier;
        m.AddToCharacter(oMonster);
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);
        oData["m_fDurationLeft"] = m_fDurationLeft;
        oData["m_fBattleExpMultiplier"] = m_fBattleExpMultiplier;
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fDurationLeft", ref m_fDurationLeft);
        oData.GetDataVerif("m_fBattleExpMultiplier", ref m_fBattleExpMultiplier);
    }
}
