/*
 * Runs a character's stone digging on one rock cell. The coroutine started by DoWork picks a
 * mining costume based on the pick-axe research and starts a dig effect. It then counts down a
 * per-stone timer, extracts a stone each time the timer reaches zero, and repeats until the rock
 * cell is empty. The remaining time and its init flag are fields, so AddData and GetData can save
 * and restore a partly dug stone. Every loop rechecks TaskCanceled and the DO_WORK state, so an
 * interrupted task simply stops advancing.
 */
using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TaskWatchDigStone : TaskWatchWork
{
    /// <summary>
    /// Base time for one stone in in-game hours; the outer loop converts it to seconds with
    /// DayNight.HourToInGameSecond on each pass.
    /// </summary>
    private const float F_PICK_STONE_DURATION_HOUR = 1.0f;

    private const float F_POWER_SPREAD_ROCK = 30.0f;

    private SoundInfo m_SoundInfo;

    private GameObject m_oDigFX = null;

    /// <summary>
    /// Seconds still left on the current stone; kept across loop passes and saves rather than
    /// recomputed.
    /// </summary>
    private float m_fDurationPickStone;

    /// <summary>
    /// True once m_fDurationPickStone holds the timer of the current stone, so a value restored by
    /// GetData is not overwritten with the full duration.
    /// </summary>
    private bool m_bDurationInit = false;


    public TaskWatchDigStone(Character oCharacter)
        : base(oCharacter)
    {
        SetOrderTargetType(ActionTargetType.ON_STONE);
    }

    public override bool TaskCanceled()
    {
        if (m_oToDoTask == null)
        {
            return true;
        }

        IntVector2 oRockPosition = (m_oToDoTask as ToDoTaskDigStone).m_oRockPos;

        // True when there is no to-do task; otherwise true only when a rock is still at the
        // position but no longer needs picking.
        return (!RockManager.m_sRockManager.IsRockNeedPicked(oRockPosition) && RockManager.m_sRockManager.HasRock(oRockPosition.x, oRockPosition.y));
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoDigStone.m_sToDoPickStone;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        IntVector2 rock_pos = (m_oToDoTask as ToDoTaskDigStone).m_oRockPos;
        // The walk target is a reachable spot beside the rock, chosen relative to where the
        // character stands now, not the rock cell itself.
        return RockManager.m_sRockManager.GetAccessiblePositionToPickStone(rock_pos, m_oCharacter.transform.position);
    }

    public override void DoWork()
    {
        m_oMonster.StartCoroutine(PickStone());

    }

    private IEnumerator PickStone()
    {
        bool bPickAxeUpgrade = ResearchManager.IsResearchDone(ResearchType.PICK_AXE_UPGRADE);
        if (bPickAxeUpgrade)
        {
            CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.MINING_UPGRADED, CostumePart.COSTUME_ALL);
        }
        else
        {
            CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.MINING, CostumePart.COSTUME_ALL);
        }

        // The effect is placed halfway between the rock cell centre and the character.
        m_oDigFX = FXSystem.m_sFXSystem.StartFX(FXSystem.FX_TYPE.DIG, (GridMap.m_sGridMap.GetCenterCell((m_oToDoTask as ToDoTaskDigStone).m_oRockPos)
            + m_oCharacter.transform.position) * 0.5f);

        IntVector2 oRockPosition = (m_oToDoTask as ToDoTaskDigStone).m_oRockPos;

        while (!TaskCanceled() && m_eState == State.DO_WORK && RockManager.m_sRockManager.HasRock(oRockPosition.x, oRockPosition.y))
        {
            float fTotalPickStoneDuration = DayNight.HourToInGameSecond(F_PICK_STONE_DURATION_HOUR);
            if (bPickAxeUpgrade)
            {
                // Example: with m_fPickAxeFaster at 0.25, a stone takes 0.75 of the base in-game
                // seconds.
                fTotalPickStoneDuration *= (1 - ResearchManager.m_sResearchManager.m_fPickAxeFaster);
            }

            // Only a new stone takes the full duration; a timer resumed from a save keeps its
            // remaining value.
            if (!m_bDurationInit)
            {
                m_fDurationPickStone = fTotalPickStoneDuration;
                m_bDurationInit = true;
            }

            Vector3 vProgressionPosition = GridMap.m_sGridMap.GetCenterCell(oRockPosition);
            while (!TaskCanceled() && m_fDurationPickStone > 0.0f && m_eState == State.DO_WORK)
            {
                // The countdown is scaled by the character's digging bonus, so a bonus of 2
                // finishes a stone in half the real time.
                m_fDurationPickStone -= Time.deltaTime * m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.DIGGING);

                // Progress is the spent fraction; with a 60-second total and 15 left, the bar
                // shows 0.75.
                RefreshProgression(GUIProvider.GUIType.GENERIC_PROGRESSION, 1.0f - m_fDurationPickStone / fTotalPickStoneDuration, vProgressionPosition);
                yield return null;
            }

            if (!TaskCanceled() && m_eState == State.DO_WORK)
            {
                GetStone(oRockPosition);
                // Cleared so the next stone of the same rock starts a fresh full timer.
                m_bDurationInit = false;
            }
        }

        // Reached once the rock cell is empty or work stopped; only a still-active task plays the
        // end effect and sound and becomes DONE.
        if (!TaskCanceled() && m_eState == State.DO_WORK)
        {
            FXSystem.m_sFXSystem.StartFX(FXSystem.FX_TYPE.DIG_END, GridMap.m_sGridMap.GetCenterCell(oRockPosition));
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.FINISH_COLLECT_STONE, m_oMonster.transform.position);
            SetState(State.DONE);
        }
    }

    private void GetStone(IntVector2 oRockPosition)
    {
        RockManager.m_sRockManager.ExtractRock(oRockPosition.x, oRockPosition.y, m_oMonster.m_oCharacterMove.m_oGridPos);
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // These keys must match the ones read in GetData below.
        oData["fDurationPickStone"] = JToken.FromObject(m_fDurationPickStone);
        oData["m_bDurationInit"] = JToken.FromObject(m_bDurationInit);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("fDurationPickStone", ref m_fDurationPickStone);
        oData.GetDataVerif("m_bDurationInit", ref m_bDurationInit);
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }

        if (m_oDigFX != null)
        {
            m_oDigFX.SetActive(false);
        }

        // Clearing the flag makes the next PickStone run restart the stone timer from its full
        // duration.
        m_bDurationInit = false;

        if (m_SoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_SoundInfo);
            m_SoundInfo = null;
        }
    }
}
