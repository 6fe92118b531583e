/*
 * Refills or reloads a map object. For a refill, the task computes once per run how many units of
 * the object's single needed type the inventory can supply, capped at what is missing, and stores
 * them in m_oCraftAvailableInInventory, which also serves as the task's price. A coroutine on the
 * character then moves one unit into the object per full progress bar until the object is full or
 * the list is empty. A reload target is reloaded at once. Interrupting drops units still held at
 * the character's cell and calls UpdateTask(true) on a refill object that is not full.
 */
using System.Collections;
using UnityEngine;

public class TaskWatchCraftRefill : TaskWatchCraft
{
    private CraftList m_oCraftAvailableInInventory = new CraftList();
    /// <summary>
    /// Reset in BeforeTaskStart, so the amount is computed once per run, by whichever of
    /// TaskPossible or AfterTaskStart runs first.
    /// </summary>
    private bool m_bCraftAvailableInInventoryInit = false;
    private Vector3 m_vPositionInMailbox = new Vector3();

    private ObjectOnMapFuncRefill m_oObjectOnMapFuncRefill;
    private ObjectOnMapFuncReload m_oObjectOnMapFuncReload;
    /// <summary>
    /// Seconds of work per unit at a bonus of 1.
    /// </summary>
    private const float F_REFILL_DELTA_TIME = 1f;
    private float m_fDeltaRefillLeft = 0;

    private ToDoTaskRefill m_oToDoTaskRefil;
    private CraftList m_oCraftlistToFulll;

    public TaskWatchCraftRefill(Character oCharacter)
        : base(oCharacter)
    {
        SetOrderTargetType(ActionTargetType.ON_REFILL|ActionTargetType.ON_RELOAD);
    }

    public override void BeforeTaskStart()
    {
        m_bCraftAvailableInInventoryInit = false;
    }

    public override void AfterTaskStart()
    {
        m_oToDoTaskRefil = m_oToDoTask as ToDoTaskRefill;
        InitCraftAvailableInInventory();

        // Removing the handler before adding it keeps the empty callback from being registered
        // twice when the task starts again.
        if (((ToDoTaskRefill)m_oToDoTask).m_oRefillObject != null)
        {
            ((ToDoTaskRefill)m_oToDoTask).m_oRefillObject.m_oOnEmptyCallBack -= OnChangeRefillType;
            ((ToDoTaskRefill)m_oToDoTask).m_oRefillObject.m_oOnEmptyCallBack += OnChangeRefillType;
        }
    }

    private void InitCraftAvailableInInventory()
    {
        if (!m_bCraftAvailableInInventoryInit)
        {
            m_oToDoTaskRefil = m_oToDoTask as ToDoTaskRefill;

            m_oCraftAvailableInInventory.Clear();
            if (m_oToDoTaskRefil.m_oRefillObject != null)
            {
                m_oCraftlistToFulll = m_oToDoTaskRefil.m_oRefillObject.GetRefillNeeds();
                // Takes the smaller of the missing and the usable counts. For example, if the
                // object misses 5 of a type and the inventory has 3 usable, the list holds 3.
                m_oCraftAvailableInInventory.Add(m_oCraftlistToFulll.GetOneType(), ToolExt.MinInt(m_oCraftlistToFulll.GetNbOneType(), Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(m_oCraftlistToFulll.GetOneType())));
            }

            m_bCraftAvailableInInventoryInit = true;
        }
       

    }

    public override bool TaskPossible()
    {
        InitCraftAvailableInInventory();
        if (((ToDoTaskRefill)m_oToDoTask).m_oRefillObject != null)
        {
            return ((ToDoTaskRefill)m_oToDoTask).CanBeDone(m_oCharacter);
        }
        else
        {
            // A reload target is possible only while it is not already reloaded.
            return !((ToDoTaskRefill)m_oToDoTask).m_oReloadObject.IsReload();
        }
    }

    public override bool TaskCanceled()
    {
        return m_oToDoTask == null;
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoRefill.m_sToDoRefill;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        if ((m_oToDoTask as ToDoTaskRefill).m_oRefillObject != null)
        {
            return GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.GetNearestFreeBlockEvenFromPreview(((ObjectOnMapGrid)(m_oToDoTask as ToDoTaskRefill).m_oRefillObject.GetObjectOnMapAttach()).GetCenterGridPos()));
        }
        else
        {
            return GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.GetNearestFreeBlockEvenFromPreview(((ObjectOnMapGrid)(m_oToDoTask as ToDoTaskRefill).m_oReloadObject.GetObjectOnMapAttach()).GetCenterGridPos()));
        }
        
    }

    public override void BeforeGoCraftPosition()
    {
    }

    public override void DoCraft()
    {
        // The current m_iProcessID is passed in, so a coroutine from an earlier run stops once the
        // ID changes.
        m_oCharacter.StartCoroutine(Crafting(m_iProcessID));
    }

    private IEnumerator Crafting(int iProcessID)
    {

        m_oObjectOnMapFuncRefill = m_oToDoTaskRefil.m_oRefillObject;
        m_oObjectOnMapFuncReload = m_oToDoTaskRefil.m_oReloadObject;

        if (m_oObjectOnMapFuncRefill != null)
        {
            Vector3 oProgressGUIPosition = m_oObjectOnMapFuncRefill.GetObjectOnMapAttach().GetCenterWorldPos() + new Vector3(0, 0, -0.1f);

            while (!m_oObjectOnMapFuncRefill.IsFull() && !m_oCraftAvailableInInventory.IsEmpty() && m_eState == State.CRAFTING && iProcessID == m_iProcessID)
            {
                // Progress grows by deltaTime times the refill bonus. With a bonus of 2, one unit
                // lands after about 0.5 s.
                m_oObjectOnMapFuncRefill.m_fReloadProgress += Time.deltaTime / F_REFILL_DELTA_TIME * m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.REFILL);
                // The bar shows the remaining work, which is 1 minus progress.
                RefreshProgression(GUIProvider.GUIType.GENERIC_PROGRESSION, 1 - m_oObjectOnMapFuncRefill.m_fReloadProgress, oProgressGUIPosition);

                if (m_oObjectOnMapFuncRefill.m_fReloadProgress > 1f)
                {
                    // One unit moves from the list into the object. Progress then resets, so each
                    // unit needs a full bar.
                    m_oToDoTaskRefil.m_oRefillObject.RefillResource(ref m_oCraftAvailableInInventory, 1);
                    m_oObjectOnMapFuncRefill.m_fReloadProgress = 0;
                    SoundManager.m_sSoundManager.PlayGameSound(SoundName.REFILL, m_oCharacter.transform.position);
                }
                yield return null;
            }
        }
        else if (m_oObjectOnMapFuncReload != null)
        {
            // The reload branch has no progress loop and finishes in the same frame.
            m_oObjectOnMapFuncReload.Reload();
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.RELOAD, m_oCharacter.transform.position);
        }

        // This is reached both after the refill loop and after a reload; CRAFT_DONE is set only if
        // no interrupt changed the state.
        if (m_eState == State.CRAFTING)
        {
            SetState(State.CRAFT_DONE);
        }
    }

    public override CraftList GetCraftPrice()
    {
        return m_oCraftAvailableInInventory;
    }

    public override bool IsCraftAlreadyStarted()
    {
        // Always false, so a refill never counts as partly done.
        return false;
    }

    private void OnChangeRefillType()
    {
        // Called through the refill object's empty callback; it stops this task.
        StopTask();
    }

    public override void OnTaskInterrupt()
    {
        ToDoTaskRefill oToDoTaskRefill = m_oToDoTask as ToDoTaskRefill;
        if (oToDoTaskRefill.m_oRefillObject != null)
        {
            oToDoTaskRefill.m_oRefillObject.m_oOnEmptyCallBack -= OnChangeRefillType;
        }

        // Units still held are dropped at the character's grid cell only while the task is
        // crafting and the inventory exists.
        if (m_eState == State.CRAFTING && Inventory.m_sInventory != null && !m_oCraftAvailableInInventory.IsEmpty())
        {
            Inventory.m_sInventory.Drop(m_oCraftAvailableInInventory, m_oCharacter.m_oCharacterMove.m_oGridPos);
        }
        base.OnTaskInterrupt();

        // After the base interrupt, a refill object that is not yet full gets UpdateTask(true).
        if(oToDoTaskRefill.m_oRefillObject != null && !oToDoTaskRefill.m_oRefillObject.IsFull())
        {
            oToDoTaskRefill.m_oRefillObject.UpdateTask(true);
        }
    }
}
