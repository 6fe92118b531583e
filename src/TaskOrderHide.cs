/*
 * Hides the monster at once where it stands and ends immediately, with no movement, timer or saved
 * state.
 */
using UnityEngine;

/// <summary>
/// Monster will hide on the spot
/// </summary>
public class TaskOrderHide : TaskOrder
{
    /// <summary>
    /// State of the task
    /// </summary>
    private enum HideState
    {
        HIDE
    }

    private Monster m_oMonster;
    private FollowPathMove m_oFollowPathMove;

    public TaskOrderHide(Character oCharacter)
        : base(oCharacter)
    {
        m_oMonster = oCharacter as Monster;
    }

    public override string GetTaskTitle()
    {
        return ScriptLocalization.MONSTER_HIDE;
    }

    public override void StartTask()
    {
        base.StartTask();

        m_oMonster.Hide();
        // StopTask runs right after Hide, so the order finishes within StartTask, and IsTaskStoped
        // reports true in every case.
        StopTask();
    }
    
    public override bool IsTaskStoped()
    {
        return true;
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();
    }
}
