/*
 * Chops a tree as a work task: DoWork starts a coroutine on the monster that dresses it for
 * cutting, adds chop progress to the tree each frame and, when progress reaches 1, drops the
 * tree's wood, deactivates the tree and alerts tree monsters. Progress is kept on the tree, so an
 * interrupted chop resumes where it stopped. OnTaskInterrupt halts the hit animation and removes
 * the costume.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
public class TaskWatchChopWood : TaskWatchWork
{
    /// <summary>
    /// Seconds to chop a tree from 0 to 1 at a bonus factor of 1.
    /// </summary>
    private const float F_CHOP_WOOD_DURATION = 15;
    /// <summary>
    /// Spread power passed to Inventory.Drop for each wood entry.
    /// </summary>
    private const float F_POWER_SPREAD_WOOD = 100;

    private ObjectOnMapTree m_oTree = null;

    /// <summary>
    /// True only while the ChopWood coroutine runs, so an interrupt stops the tree's hit animation
    /// only then.
    /// </summary>
    private bool m_bChoopingWood = false;

    public TaskWatchChopWood(Character oCharacter) : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        m_oMonster = oCharacter as Monster;

        SetOrderTargetType(ActionTargetType.ON_WOOD);
    }
    /*-----------------------------------------------------------------------*/
    public override bool TaskCanceled()
    {
        // Cancelled when the to-do task is gone or its tree is no longer active in the hierarchy.
        return m_oToDoTask == null || !(m_oToDoTask as ToDoTaskChopWood).m_oTree.gameObject.activeInHierarchy;
    }
    /*-----------------------------------------------------------------------*/
    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoChopWood.m_sToDoChopWood;
    }
    /*-----------------------------------------------------------------------*/
    public override Vector3 GetToDoTaskPosition()
    {
        // The work spot is 5 units below the tree's position on y.
        return (m_oToDoTask as ToDoTaskChopWood).m_oTree.transform.position + new Vector3(0, -5);
    }
    /*-----------------------------------------------------------------------*/
    public override void  DoWork()
    {
        m_oMonster.StartCoroutine(ChopWood());
    }
    /*-----------------------------------------------------------------------*/
    IEnumerator ChopWood()
    {
        m_bChoopingWood = true;
        // The upgraded cutting costume is used once the axe upgrade research is done.
        if (ResearchManager.IsResearchDone(ResearchType.AXE_UPGRADE))
        {
            CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.CUTTING_WOOD_UPGRADED, CostumePart.COSTUME_ALL);
        }
        else
        {
            CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.CUTTING_WOOD, CostumePart.COSTUME_ALL);
        }

        ObjectOnMapTree oTree = (m_oToDoTask as ToDoTaskChopWood).m_oTree;
        oTree.GetComponentInChildren<TreeBend2DMesh>().Hit();

        // The progress display sits at the tree's GUI centre, offset by -100 along z.
        Vector3 oTreeProgressGUIPosition = oTree.GetCenterPositionGUI() + new Vector3(0, 0, -100);

        while (!TaskCanceled() && oTree.m_fChopped < 1 && m_eState == State.DO_WORK)
        {
            // Each frame adds deltaTime / 15 times the cutting bonus: at factor 1 a fresh tree
            // takes 15 seconds, at factor 1.5 about 10 seconds.
            oTree.m_fChopped += Time.deltaTime / F_CHOP_WOOD_DURATION * m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.CUTTING_WOOD);
            RefreshProgression(GUIProvider.GUIType.GENERIC_PROGRESSION, oTree.m_fChopped, oTreeProgressGUIPosition);
            yield return null;
        }
        // The loop also exits on cancel or a state change; only a finished chop while still in
        // DO_WORK produces wood.
        if (!TaskCanceled() && m_eState == State.DO_WORK)
        {
            TreeToWood();
            SoundManager.m_sSoundManager.PlayGameSound(SoundName.TREE_FALL, m_oMonster.transform.position);
            SetState(State.DONE);

            // Deactivating the tree makes TaskCanceled true for any task whose to-do points at
            // this tree.
            oTree.gameObject.SetActive(false);

            if (Character.m_oCharacterForCharacterType.ContainsKey(CharacterType.TREE_MONSTER))
            {
                foreach (Character oCharacter in Character.m_oCharacterForCharacterType[CharacterType.TREE_MONSTER])
                {
                    // Every tree monster gets a SEE_FALLING_TREE event naming this character.
                    oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.SEE_FALLING_TREE,new ActionInfo(oCharacter,m_oCharacter));
                }
            }
        }
        m_bChoopingWood = false;
    }
    /*-----------------------------------------------------------------------*/
    private void TreeToWood()
    {
        List<CraftList> oResource = (m_oToDoTask as ToDoTaskChopWood).m_oTree.GetWoodProduce();

        // One drop per produced resource entry, all at the tree's grid position.
        foreach (CraftList oCraftList in oResource)
        {
            //création du bois correspond au type d'arbre
            Inventory.m_sInventory.Drop(oCraftList, (m_oToDoTask as ToDoTaskChopWood).m_oTree.m_oGridPosition, F_POWER_SPREAD_WOOD);
        }
    }
    /*-----------------------------------------------------------------------*/
    public override void OnTaskInterrupt()
    {
        if(m_oToDoTask != null)
        {
            ObjectOnMapTree oObjectOnMapTree = (m_oToDoTask as ToDoTaskChopWood).m_oTree;
            if (oObjectOnMapTree != null && m_bChoopingWood)
            {
                // Includes inactive children and uses the first TreeBend2DMesh found.
                oObjectOnMapTree.GetComponentsInChildren<TreeBend2DMesh>(true)[0].StopHit();
            }
        }
        m_bChoopingWood = false;

        base.OnTaskInterrupt();

        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }
    }
}
