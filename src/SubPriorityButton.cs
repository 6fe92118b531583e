/*
 * Button for one sub-task priority: it shows the priority's name and a selection marker, and on
 * click reports its priority to the sub-menu that set it up.
 */
using UnityEngine;

public class SubPriorityButton : MonoBehaviour 
{
	public TMPro.TextMeshProUGUI m_oSubPriorityText;

	public GameObject m_oSelected;
	
	public ObjectOnMapSubMenuSubPriority m_oObjectOnMapSubMenuSubPriority;

	private TaskManager.SubTaskPriority m_oSubPriority;
	
	public void SetPriority(ObjectOnMapSubMenuSubPriority oObjectOnMapSubMenuSubPriority, TaskManager.SubTaskPriority oSubPriority, bool bSelected)
	{
		m_oSelected.SetActive( bSelected );
		
		m_oObjectOnMapSubMenuSubPriority = oObjectOnMapSubMenuSubPriority;
		
		m_oSubPriority = oSubPriority;
		
		m_oSubPriorityText.text = TaskManager.m_sTaskManager.GetSubPriorityName( oSubPriority );
	}	
	
	/// <summary>
	/// Changes only the marker; the stored priority stays the same.
	/// </summary>
	public void Select(bool bSelect)
	{
		m_oSelected.SetActive( bSelect );
	}

	public void OnClick()
	{
		m_oObjectOnMapSubMenuSubPriority.OnPriorityClick( m_oSubPriority );
	}
}
