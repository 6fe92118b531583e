/*
 * Keeps the chosen difficulty level and applies its loyalty modifier to monsters as mood events.
 * Awake copies the difficulty rows into a dictionary. ApplyDifficulty runs on enable and after a
 * load, and the level itself is saved and restored through AddData and GetData.
 */
using System.Collections.Generic;
using UnityEngine;

using Newtonsoft.Json.Linq;

public class DifficultyManager : Singleton<DifficultyManager>
{
    /// <summary>
    /// Level used until a save or setting changes it; also the fallback when a level's row is
    /// missing.
    /// </summary>
    public DifficultyLevel m_eDifficultyLevel = DifficultyLevel.HARD;

    public Dictionary<DifficultyLevel, DifficultyRow> m_oDifficultyConfig = new Dictionary<DifficultyLevel, DifficultyRow>();

    public override void Awake()
    {
        base.Awake();

        // Copies every configured row, keyed by level.
        foreach (KeyValuePair<DifficultyLevel, DifficultyRow> oPair in DifficultyBase.Instance.Rows)
        {
            if (DifficultyBase.Instance.Rows.ContainsKey(oPair.Key)) m_oDifficultyConfig.Add(oPair.Key, DifficultyBase.Instance.Rows[oPair.Key]);
            else Debug.LogError(oPair.Key.ToString() + " not in config GameEvents googledoc");
        }
    }

    public void OnEnable()
    {
        ApplyDifficulty();
    }

    public void ApplyDifficulty()
    {
        foreach (Character oCharacter in Character.m_oCharacterList)
        {
            ApplyDifficulty(oCharacter);
        }
    }

    public void ApplyDifficulty(Character oCharacter)
    {
        // Only monsters are affected; other characters are skipped.
        if (oCharacter is Monster)
        {
            oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_DIFFICULTY_RESET);

            DifficultyRow oDifficulty = CurrentDifficultyRow();
            // After the reset, sends one event per unit of the modifier. A modifier of -2 gives
            // the reset then two malus events, +3 gives three bonus events, and 0 gives only the
            // reset.
            for (int i = 0; i < Mathf.Abs(oDifficulty._LoyaltyModif); ++i)
            {
                if (oDifficulty._LoyaltyModif < 0) oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_DIFFICULTY_MALUS);
                else oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_DIFFICULTY_BONUS);
            }
        }
    }

    public DifficultyRow CurrentDifficultyRow()
    {
        return GetDifficultyRow(m_eDifficultyLevel);
    }

    public DifficultyRow GetDifficultyRow(DifficultyLevel eDifficulty)
    {
        if (m_oDifficultyConfig.ContainsKey(eDifficulty)) return m_oDifficultyConfig[eDifficulty];
        else
        {
            // After logging, falls back to the HARD row.
            Debug.LogError("Could not find DifficultyRow of " + eDifficulty.ToString() + " in m_oDifficultyConfig");
            return m_oDifficultyConfig[DifficultyLevel.HARD];
        }
    }

    public void AddData(JObject oData)
    {
        oData["m_eDifficultyLevel"] = JToken.FromObject(m_eDifficultyLevel);
    }

    public void GetData(JObject oData)
    {
        oData.GetDataVerif("m_eDifficultyLevel", ref m_eDifficultyLevel);
    }

    /// <summary>
    /// Call this after GetData so the restored level, not the previous one, is applied to the
    /// loaded characters.
    /// </summary>
    public void AfterLoad()
    {
        ApplyDifficulty();
    }
}
