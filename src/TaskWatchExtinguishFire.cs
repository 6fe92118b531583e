/*
 * Makes a character put out one fire. The coroutine started by DoWork plays a sound, starts a
 * ping-pong jump tween on the character's body, and lowers the heat of the fire's grid cell each
 * frame until the fire object is no longer active. On completion in DO_WORK it zeroes the cell
 * heat, marks the task DONE and deactivates the fire. The tween's loop callback plays a sound and
 * an effect on every second loop. OnTaskInterrupt stops the tween, restores the body position and,
 * when the fire still burns outside a fire zone, calls RemoveFireToBeExtinguish on it.
 */
using System.Collections;
using UnityEngine;

public class TaskWatchExtinguishFire : TaskWatchWork
{
    /// <summary>
    /// Height the tween adds to the body's local y position at the top of the jump.
    /// </summary>
    private const float F_JUMP_HEIGHT = 10.0f;

    private const float F_JUMP_DURATION_SECOND = 0.2f;

    private SoundInfo m_SoundInfo;
    private SimpleTween<float> m_oJumpCharacter = null;
    private Vector3 m_oSaveCharacterDisplayPosition = new Vector3();

    /// <summary>
    /// Number of finished tween loops, reset at each start of the coroutine.
    /// </summary>
    private int m_iLoopDoneNb;


    public TaskWatchExtinguishFire(Character oCharacter)
        : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        m_oMonster = oCharacter as Monster;
        SetOrderTargetType(ActionTargetType.ON_FIRE);
    }

    public override bool TaskCanceled()
    {
        return (m_oToDoTask == null || !(m_oToDoTask as ToDoTaskExtinguishFire).m_oFire.gameObject.activeInHierarchy);
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoExtinguishFire.m_sToDoExtinguishFire;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        ObjectOnMapFire oFire = (m_oToDoTask as ToDoTaskExtinguishFire).m_oFire;

        // The character stands 5 units below the fire's position.
        return oFire.transform.position + new Vector3(0.0f, -5.0f);
    }

    public override void DoWork()
    {
        m_oMonster.StartCoroutine(ExtinguishFire());
    }

    private IEnumerator ExtinguishFire()
    {
        ObjectOnMapFire oFire = (m_oToDoTask as ToDoTaskExtinguishFire).m_oFire;

        m_SoundInfo = SoundManager.m_sSoundManager.PlayGameSound(SoundName.EXTINGUISH_FIRE, m_oMonster.transform.position);

        m_iLoopDoneNb = 0;

        // Saved so UpdateAirJump can offset from it and the interrupt can put the body back.
        m_oSaveCharacterDisplayPosition = m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition;

        // Each leg of the jump lasts 0.3 s divided by the fire bonus; with a bonus of 1.5 that is
        // 0.2 s.
        m_oJumpCharacter = new SimpleTween<float>(m_oCharacter, UpdateAirJump, SimpleTweenType.EASE_OUT_CIRC, 0.0f, F_JUMP_HEIGHT,
            0.3f / m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.FIRE));


        m_oJumpCharacter.SetLoop(LoopType.PING_PONG);
        m_oJumpCharacter.StartTween();
        m_oJumpCharacter.m_LooFunction += OnEndLoopJump;

        float fHeat = GridMap.m_sGridMap.m_fHeat[oFire.m_oGridPosition.x, oFire.m_oGridPosition.y];

        while (!TaskCanceled() && oFire.isActiveAndEnabled && m_eState == State.DO_WORK)
        {
            // Cooling is twice the heat a fire produces per second, scaled by frame time and
            // bonus; a rate of 10 with dt 0.02 and bonus 1 removes 0.4.
            float fHeatDecrease = Singleton<HeatManager>.m_sInstance.F_HEAT_PRODUCE_BY_FIRE_PER_SECOND * 2.0f * Time.deltaTime *
                m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.FIRE);

            float fCurrentHeat = GridMap.m_sGridMap.m_fHeat[oFire.m_oGridPosition.x, oFire.m_oGridPosition.y];

            // Clamping to the current heat keeps the cell from going below zero.
            fHeatDecrease = Mathf.Min(fCurrentHeat, fHeatDecrease);

            GridMap.m_sGridMap.SetHeat(oFire.m_oGridPosition.x, oFire.m_oGridPosition.y, fCurrentHeat - fHeatDecrease);

            // Checked right after lowering the heat, so the loop leaves in the same frame if the
            // fire has become inactive.
            if (!oFire.isActiveAndEnabled)
            {
                break;
            }

            yield return null;
        }

        if (!TaskCanceled() && m_eState == State.DO_WORK)
        {
            // Clears any heat left in the cell once the loop has ended.
            GridMap.m_sGridMap.SetHeat(oFire.m_oGridPosition.x, oFire.m_oGridPosition.y, 0.0f);
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.EXTINGUISH_FIRE, m_oMonster.transform.position);

            SetState(State.DONE);

            oFire.gameObject.SetActive(false);
        }
    }

    private void UpdateAirJump(float fFactor)
    {
        m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = m_oSaveCharacterDisplayPosition + new Vector3(0.0f, fFactor);
    }

    private void OnEndLoopJump()
    {
        m_iLoopDoneNb++;

        // True on loops 2, 4, 6 and so on, once per full up-and-down cycle of the ping-pong jump.
        if (m_iLoopDoneNb % 2 == 0)
        {
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.EXTINGUISH_FIRE, m_oMonster.transform.position);
            FXSystem.m_sFXSystem.StartFX(FXSystem.FX_TYPE.EXTINGUISH_FIRE, m_oCharacter.gameObject);
        }
    }

    public override void OnTaskInterrupt()
    {
        // Taken before the base cleanup, so the checks below use the task as it was when
        // interrupted.
        ToDoTaskExtinguishFire oToDoTaskExtinguishFire = m_oToDoTask as ToDoTaskExtinguishFire;
        base.OnTaskInterrupt();

        if(GridMap.m_sGridMap != null && oToDoTaskExtinguishFire != null &&
            oToDoTaskExtinguishFire.m_oFire != null && oToDoTaskExtinguishFire.m_oFire.isActiveAndEnabled &&
            !GridMap.m_sGridMap.GetZone(oToDoTaskExtinguishFire.m_oFire.m_oGridPosition.x, oToDoTaskExtinguishFire.m_oFire.m_oGridPosition.y,
           GridMap.ZoneType.FIRE_ZONE) && CleanBloodManager.m_sCleanBloodManager != null)
        {
            oToDoTaskExtinguishFire.m_oFire.RemoveFireToBeExtinguish();
        }

        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }

        if (m_SoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_SoundInfo);
            m_SoundInfo = null;
        }

        if (m_oJumpCharacter != null)
        {
            m_oJumpCharacter.StopTween();
            // The callback is detached and the tween dropped so a later run of the task builds a
            // fresh one.
            m_oJumpCharacter.m_LooFunction -= OnEndLoopJump;
            m_oJumpCharacter = null;
            m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = m_oSaveCharacterDisplayPosition;
        }
    }
}
