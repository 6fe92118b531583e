/*
 * Gives extra loot for a timed period from every victim type in one category. On happen or resume
 * it adds a bonus CraftList to the shared special-loot dictionary, keyed by character type. A
 * per-frame coroutine counts the remaining in-game seconds down to zero. EndEvent then removes the
 * same keys. Only the remaining duration is saved, so resuming re-adds the entries and the
 * countdown carries on from where it stopped.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

public class GameEventBonusLoot : GameEventMessage
{
    /// <summary>
    /// Configured length in game days. It is turned into in-game seconds on happen and into rounded
    /// hours for the description.
    /// </summary>
    public float m_fDurationDays;
    /// <summary>
    /// Remaining in-game seconds. It is decreased by Time.deltaTime each frame and saved and
    /// restored through AddData/GetData.
    /// </summary>
    float m_fDurationLeft;
    public LocalizeEnum m_eDescriptionDisplayed;

    [System.Serializable]
    public class LootBonus
    {
        public VictimCategory m_eVictimcat;
        public CraftList m_oLootBonus;
    }

    /// <summary>
    /// One category and its bonus loot. Every victim type whose database row has this category gets
    /// the same CraftList.
    /// </summary>
    public LootBonus m_oLootBonusList;

    public override void Happen()
    {
        base.Happen();
        m_fDurationLeft = DayNight.DayToInGameSecond(m_fDurationDays);
        AddSpecialLoot();
        StartCoroutine(ProgressEvent());
    }

    public override void MessageRead()
    {
        base.MessageRead();
        // After reading, an alert is raised that uses the time left and a config built without the
        // callback link.
        GameUserAlert.m_sInstance.AlertEvent(m_fDurationLeft, ConfigureMessage(false));
    }

    public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
    {
        EventMessageBox.MessageBoxConfigEvent messageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
        messageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);

        // [DURATION] is shown in hours, so for example 1.5 days becomes 36.
        messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eDescriptionDisplayed).Replace("[RESOURCES_LIST]", m_oLootBonusList.m_oLootBonus.ToText(CraftList.CraftTextSign.NO_SIGN)).Replace("[DURATION]", Mathf.RoundToInt(m_fDurationDays * 24).ToString());
        messageBoxConfigEvent.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
        messageBoxConfigEvent.m_bBackground = false;
        messageBoxConfigEvent.m_bDeactivateAllButton = false;
        messageBoxConfigEvent.m_bPause = false;

        return messageBoxConfigEvent;
    }

    public IEnumerator ProgressEvent()
    {
        // Counts down frame by frame using scaled delta time. At zero or below it calls EndEvent,
        // which removes the loot bonus.
        while (m_fDurationLeft > 0)
        {
            m_fDurationLeft -= Time.deltaTime;
            yield return null;
        }
        EndEvent();
    }

    /// <summary>
    /// Goes through every character type below the victim-type sentinel. Each one whose victim
    /// category matches gets an entry in the manager's dictionary, pointing to the shared bonus
    /// list.
    /// </summary>
    void AddSpecialLoot()
    {
        for (int i = 0; i < (int)CharacterType.____LAST_VICTIM_TYPE; i++)
        {
            if (VictimDataBase.Instance.Rows[(CharacterType)i]._VictimCat == m_oLootBonusList.m_eVictimcat)
            {
                GameEventManager.m_sInstance.m_oSpecialLootDictionary.Add((CharacterType)i, m_oLootBonusList.m_oLootBonus);
            }
        }
    }

    public override void ResumeEvent()
    {
        base.ResumeEvent();
        // The dictionary entries are added again here, and the countdown restarts using the
        // restored m_fDurationLeft.
        AddSpecialLoot();
        StartCoroutine(ProgressEvent());
    }

    public override void EndEvent()
    {
        // The loop repeats the matching test from AddSpecialLoot so that exactly the added keys
        // are taken out before the base end logic runs.
        for (int i = 0; i < (int)CharacterType.____LAST_VICTIM_TYPE; i++)
        {
            if (VictimDataBase.Instance.Rows[(CharacterType)i]._VictimCat == m_oLootBonusList.m_eVictimcat)
            {
                GameEventManager.m_sInstance.m_oSpecialLootDictionary.Remove((CharacterType)i);
            }
        }
        base.EndEvent();
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);
        oData["m_fDurationLeft"] = m_fDurationLeft;
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fDurationLeft", ref m_fDurationLeft);
    }
}
