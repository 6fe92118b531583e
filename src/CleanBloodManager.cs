/*
 * Keeps a static reference to the live instance and turns grid blood into clean-up tasks. A task
 * is queued only for cells whose blood quantity is above zero, and any task for that cell is
 * removed first so it is not queued twice. CleanBlood sets the cell's blood to 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class CleanBloodManager : MonoBehaviour
{
	private void Awake()
	{
		CleanBloodManager.m_sCleanBloodManager = this;
	}

	private void OnDestroy()
	{
		CleanBloodManager.m_sCleanBloodManager = null;
	}

	public void AddTaskCleanBlood(int iX, int iY)
	{
		// A cell with zero blood queues nothing and leaves any existing task in place.
		if (GridMap.m_sGridMap.m_oBloodQuantity[iX, iY] > 0f)
		{
			this.RemoveTaskCleanBlood(iX, iY);
			ToDoTaskCleanBlood toDoTaskCleanBlood = new ToDoTaskCleanBlood();
			toDoTaskCleanBlood.m_oGridPos = new IntVector2(iX, iY);
			ToDoCleanBlood.m_sToDoCleanBloods.AddTask(toDoTaskCleanBlood);
		}
	}

	public void RemoveTaskCleanBlood(int iX, int iY)
	{
		ToDoCleanBlood.m_sToDoCleanBloods.RemoveBloodToBeClean(new IntVector2(iX, iY));
	}

	public void CleanBlood(int iX, int iY)
	{
		GridMap.m_sGridMap.SetBlood(iX, iY, 0f);
	}

	public void AfterLoad()
	{
	}

	public static CleanBloodManager m_sCleanBloodManager;

	private Dictionary<int, Dictionary<int, GameObject>> m_oCleanUp = new Dictionary<int, Dictionary<int, GameObject>>();

	private List<IntVector2> m_oBloodCleanTempVerify = new List<IntVector2>();
}
