/// <summary>
/// Holds body-part processing tasks behind the static m_sToDoProcessCorps, which Awake sets and
/// OnDestroy clears. Tasks are matched to their ObjectOnMapBodyPart by reference for ID lookup and
/// for cancelling. Every task added while the butcher table list is empty raises the
/// no-butcher-table alert.
/// </summary>
public class ToDoProcessCorps : ToDoTaskManager
{
    public static ToDoProcessCorps m_sToDoProcessCorps = null;

    void Awake()
    {       
        m_sToDoProcessCorps = this;
    }

    void OnDestroy()
    {
        m_sToDoProcessCorps = null;
    }

    public override void AddTask(ToDoTask oTask)
    {
        base.AddTask(oTask);

        // This is checked on every add, so while no butcher table exists the alert is raised again
        // for each new task.
        if(ObjectOnMapBucherTable.m_sObjectOnMapBucherTableList.Count == 0)
        {
            Singleton<GameUserAlert>.m_sInstance.ActivateAlertNoButcherTable();
        }
    }

    public int GetTaskIDForProcessBodyPart(ObjectOnMapBodyPart oObjectOnMapBodyPart)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskProcessingCorps).m_oBodyPartToProcess == oObjectOnMapBodyPart)
            {
                return oLocalToDoTask.m_iID;
            }
        }

        // Reaching this point means no task matches the body part. It is treated as an assertion
        // failure before -1 is returned.
        Error.Assert(false);

        return -1;
    }
    public void RemoveProcessBodyPart(ObjectOnMapBodyPart oObjectOnMapBodyPart)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskProcessingCorps).m_oBodyPartToProcess == oObjectOnMapBodyPart)
            {
                CancelTask(oLocalToDoTask);
                // CancelTask has just changed the list being enumerated, so the loop must break.
                break;
            }
        }
    }
}
