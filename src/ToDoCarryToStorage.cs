/// <summary>
/// Task manager that keeps its live instance in a static field from Awake until OnDestroy.
/// </summary>
public class ToDoCarryToStorage : ToDoTaskManager
{
	public static ToDoCarryToStorage m_sToDoCarryToStorage = null;

	public ToDoCarryToStorage()
	{
	}

	private void Awake()
	{
		m_sToDoCarryToStorage = this;
	}

	private void OnDestroy()
	{
		m_sToDoCarryToStorage = null;
	}
}
