/*
 * Makes a character harvest a pickable object. StartTask applies the object's going-to costume
 * when one is defined. The coroutine started by DoWork switches to the picking costume, plays the
 * object's collect sound, then advances picking each frame with the gathering bonus until the
 * object reports it is finished. Completion in DO_WORK plays the finish sound, marks the task DONE
 * and then calls PickingFinished on the object. OnTaskInterrupt removes the costume, stops the
 * sound and calls EndPicking on the last object picked.
 */
using System.Collections;
using UnityEngine;

public class TaskWatchPick : TaskWatchWork
{
    private ObjectOnMapGetPicked m_oObjectOnMapGetPicked;

    private bool m_bPicking;

    private SoundInfo m_SoundInfo;


    public TaskWatchPick(Character oCharacter)
        : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        m_oMonster = oCharacter as Monster;
        SetOrderTargetType(ActionTargetType.ON_PICKED_MUSROOM);
    }

    public override void StartTask()
    {
        base.StartTask();

        // Applied only when the base start left the task in GO_WORK and the object defines a
        // costume for walking there.
        if (m_eState == State.GO_WORK && (m_oToDoTask as ToDoTaskPick).m_oObjectOnMapGetPicked.GetGoPickingCostume() != CostumeManager.CostumeType.NO_COSTUME)
        {
            CostumeManager.m_sCostumeManager.SetCostume(m_oMonster,
                (m_oToDoTask as ToDoTaskPick).m_oObjectOnMapGetPicked.GetGoPickingCostume(), CostumePart.COSTUME_ALL);
        }
    }

    public override bool TaskCanceled()
    {
        return (m_oToDoTask == null || !(m_oToDoTask as ToDoTaskPick).m_oObjectOnMapGetPicked.gameObject.activeInHierarchy);
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoPick.m_sToDoPick;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        return (m_oToDoTask as ToDoTaskPick).m_oObjectOnMapGetPicked.transform.position + new Vector3(0.0f, -5.0f);
    }

    public override void DoWork()
    {
        m_oMonster.StartCoroutine(Picking());
    }

    private IEnumerator Picking()
    {
        m_bPicking = true;

        m_oObjectOnMapGetPicked = (m_oToDoTask as ToDoTaskPick).m_oObjectOnMapGetPicked;

        // The walking costume is removed before the picking one is set.
        CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, m_oObjectOnMapGetPicked.GetPickingCostume(), CostumePart.COSTUME_ALL);

        m_SoundInfo = SoundManager.m_sSoundManager.PlayGameSound(m_oObjectOnMapGetPicked.m_oSoundNamePlantCollect, m_oMonster.transform.position);

        // The bar is placed at the object, offset by -0.1 on z.
        Vector3 oProgressGUIPosition = m_oObjectOnMapGetPicked.transform.position + new Vector3(0.0f, 0.0f, -0.1f);

        m_oObjectOnMapGetPicked.StartPicking();

        while (!TaskCanceled() && !m_oObjectOnMapGetPicked.IsPickingFinished() && m_eState == State.DO_WORK)
        {
            m_oObjectOnMapGetPicked.UpdatePicking(Time.deltaTime * m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.GATHERING_RESOURCE));
            // The bar shows 1 minus m_fPickingProgress, so a field value of 0.25 draws 0.75.
            RefreshProgression(GUIProvider.GUIType.GENERIC_PROGRESSION, 1.0f - m_oObjectOnMapGetPicked.m_fPickingProgress, oProgressGUIPosition);
            yield return null;
        }

        if (!TaskCanceled() && m_eState == State.DO_WORK)
        {
            SoundManager.m_sSoundManager.PlayGameSound(m_oObjectOnMapGetPicked.m_oSoundNameFinishPlantCollect, m_oMonster.transform.position);
            SetState(State.DONE);
            // Called after the state is already DONE.
            m_oObjectOnMapGetPicked.PickingFinished();
        }

        m_bPicking = false;
    }

    public override void OnTaskInterrupt()
    {
        m_bPicking = false;
        base.OnTaskInterrupt();

        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }

        if (m_SoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_SoundInfo);
            m_SoundInfo = null;
        }

        // The field is set only by Picking, so nothing is ended if the task never reached DoWork.
        if (m_oObjectOnMapGetPicked != null)
        {
            m_oObjectOnMapGetPicked.EndPicking();
        }
    }
}
