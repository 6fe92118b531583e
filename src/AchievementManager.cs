/*
 * Unlocks Steam achievements when other systems report progress. Each Progress call re-checks a
 * counter held by another manager against a fixed threshold and, if it is met, calls
 * UnlockAchievement. Checks are skipped in the main menu and in sandbox mode. The only state kept
 * here is the list of distinct food types cooked; it is created in OnEnable and written to and
 * read from save data through AddData and GetData.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Steamworks;
using UnityEngine;

public class AchievementManager : Singleton<AchievementManager>
{
    /// <summary>
    /// Distinct food types cooked, with no duplicates; null until OnEnable runs.
    /// </summary>
    List<ObjectOnMapType> m_oDifferendFoodsCooked;

    public enum AchievementId
    {
        ACHIEVEMENT_KILL_VICTIMS_LEVEL1,
        ACHIEVEMENT_KILL_VICTIMS_LEVEL2,
        ACHIEVEMENT_KILL_VICTIMS_LEVEL3,
        ACHIEVEMENT_KILL_HEROES_LEVEL1,
        ACHIEVEMENT_HYPNO_VICTIM,
        ACHIEVEMENT_DAY_LEVEL1,
        ACHIEVEMENT_ALL_RESEARCH,
        ACHIEVEMENT_COOK_CHEF,
        ACHIEVEMENT_HOT_DOG,
        /// <summary>
        /// Count sentinel, not a real achievement: passing it to ProgressAchievement reaches the
        /// default branch and logs an error.
        /// </summary>
        NB_ACHIVEMENT,
    };

    public const AchievementId E_FIRSTACHIEVEMENT = AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL1;

    public void OnEnable()
    {
        
        if (m_oDifferendFoodsCooked == null)
        {
            m_oDifferendFoodsCooked = new List<ObjectOnMapType>();
        }
    }

    public bool AchievementsAreEnabled()
    {
        return !SandboxManager.m_bIsActive;
    }

    public void ProgressAchievement(AchievementId eAchievement)
    {
        // Both gates are checked on every call, so progress reported in the main menu or in
        // sandbox is dropped, not deferred. A later call re-checks the counters.
        if (!(Managers.m_oGameStateManager.CurrentState is MainMenuState) && AchievementsAreEnabled())
        {
            switch (eAchievement)
            {
                // Counters are compared with >=, so a caller may report late: one call with 300
                // victims already counted passes any of the three tiers.
                case AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL1:
                    if (KillManager.m_sKillManager.m_iNbKillVictim >= 50)
                    {                       
                        UnlockAchievement(AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL1);
                    }
                    break;
                case AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL2:
                    if (KillManager.m_sKillManager.m_iNbKillVictim >= 100)
                    {
                        UnlockAchievement(AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL2);
                    }
                    break;
                case AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL3:
                    if (KillManager.m_sKillManager.m_iNbKillVictim >= 300)
                    {
                        UnlockAchievement(AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL3);
                    }

                    break;
                case AchievementId.ACHIEVEMENT_KILL_HEROES_LEVEL1:
                    if (KillManager.m_sKillManager.m_iNbKillHunter >= 50)
                    {
                        UnlockAchievement(AchievementId.ACHIEVEMENT_KILL_HEROES_LEVEL1);
                    }
                    break;

                case AchievementId.ACHIEVEMENT_DAY_LEVEL1:
                    if (DayNight.m_sDayNight.GetTotalNbDays() >= 100)
                    {
                        UnlockAchievement(AchievementId.ACHIEVEMENT_DAY_LEVEL1);
                    }
                    break;

                // These two have no condition here; the caller decides when they are earned.
                case AchievementId.ACHIEVEMENT_HYPNO_VICTIM:
                    UnlockAchievement(AchievementId.ACHIEVEMENT_HYPNO_VICTIM);
                    break;

                case AchievementId.ACHIEVEMENT_HOT_DOG:
                    UnlockAchievement(AchievementId.ACHIEVEMENT_HOT_DOG);
                    break;

                case AchievementId.ACHIEVEMENT_COOK_CHEF:
                    // Unlocks when the number of distinct foods equals the number of items listed
                    // in the kitchen crafter row. For example, with 8 kitchen recipes, the 8th new
                    // food type triggers it.
                    if(m_oDifferendFoodsCooked.Count == CrafterDataBase.Instance.Rows[ObjectOnMapType.KITCHEN]._ItemsCraft.Count)
                        UnlockAchievement(AchievementId.ACHIEVEMENT_COOK_CHEF);
                    break;

                case AchievementId.ACHIEVEMENT_ALL_RESEARCH:
                    bool bIsAllResearchDone = true;
                    // Scans research types in enum order and stops at the first one not done; the
                    // achievement unlocks only if no such type is found.
                    for (int i = 0; i < (int)ResearchType.NB_RESEARCH; i++)
                    {
                        if (!ResearchManager.m_sResearchManager.m_oResearchConfigList[(ResearchType)i].m_bDone)
                        {
                            bIsAllResearchDone = false;

                            break;
                        }
                    }

                    if (bIsAllResearchDone)
                    {
                        UnlockAchievement(AchievementId.ACHIEVEMENT_ALL_RESEARCH);
                    }
              
                    break;
                default:
                    Debug.LogError("Achievement not inplemented!");
                    break;
            }
        }
    }

    /// <summary>
    /// Checks all three tiers on each call, so at 300 victims with none unlocked, one call unlocks
    /// all three.
    /// </summary>
    public void ProgressKillVictims()
    {
        ProgressAchievement(AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL1);
        ProgressAchievement(AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL2);
        ProgressAchievement(AchievementId.ACHIEVEMENT_KILL_VICTIMS_LEVEL3);
    }

    public void ProgressKillHunter()
    {
        ProgressAchievement(AchievementId.ACHIEVEMENT_KILL_HEROES_LEVEL1);
    }

    public void ProgressChef(ObjectOnMapType eFoodCookedType)
    {
        // The food is recorded only when achievements are enabled, so cooking in sandbox never
        // counts toward the chef achievement. The check below runs either way.
        if (AchievementsAreEnabled() && !m_oDifferendFoodsCooked.Contains(eFoodCookedType))
        {
            m_oDifferendFoodsCooked.Add(eFoodCookedType);
        }
        ProgressAchievement(AchievementId.ACHIEVEMENT_COOK_CHEF);
    }

    void UnlockAchievement(AchievementId eId)
    {
        // Without an initialized Steam client nothing is recorded or queued; a later call tries
        // again.
        if (SteamManager.Initialized)
        {
            bool bUnlocked;
            // The enum member's name is the Steam achievement name, so renaming a member changes
            // the ID sent. Reading the state first means an achievement already unlocked is
            // neither set nor stored again.
            SteamUserStats.GetAchievement(eId.ToString(), out bUnlocked);
            if (!bUnlocked)
            {
                SteamUserStats.SetAchievement(eId.ToString());
                // StoreStats sends the change made by SetAchievement to Steam.
                SteamUserStats.StoreStats();
                Debug.Log("Achivement complete: " + eId.ToString());
            }
        }
    }

    public void AddData(JObject oData)
    {

        // Stored under the field's name; GetData reads the same key, so the two must change
        // together.
        oData["m_oDifferendFoodsCooked"] = JToken.FromObject(m_oDifferendFoodsCooked);
    }

    public void GetData(JObject oData)
    {
        oData.GetDataVerif("m_oDifferendFoodsCooked", ref m_oDifferendFoodsCooked);
    }
}
