/*
 * Shows and sets a finished building's sub-task priority through a row of buttons. SetObjectOnMap
 * gives each button a priority by its array position and marks the one equal to the current value.
 * OnPriorityClick stores the chosen priority and re-marks the buttons. The static build-finished
 * subscription asks the parent to refresh when the shown building completes.
 */
using TMPro;

public class ObjectOnMapSubMenuSubPriority : ObjectOnMapPanelSubMenu
{
    public TextMeshProUGUI m_oSubPriorityText;

    public ObjectOnMapFuncSubTaskPriority m_oSubTaskPriority;

    public SubPriorityButton[] m_oSubPriorityButtonList;

    public virtual void OnEnable()
    {
        ObjectOnMapBuild.m_oCallbackOnBuildFinished += new ObjectOnMapBuild.CallbackOnBuildFinished(OnObjectOnMapBuild);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        ObjectOnMapBuild.m_oCallbackOnBuildFinished -= new ObjectOnMapBuild.CallbackOnBuildFinished(OnObjectOnMapBuild);
    }

    public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
    {
        // The component test uses Unity's implicit bool conversion, true only for an existing
        // component.
        return oObjectOnMap.GetComponent<ObjectOnMapFuncSubTaskPriority>() && oObjectOnMap is ObjectOnMapBuild && (oObjectOnMap as ObjectOnMapBuild).IsBuildFinish();
    }

    public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		m_oSubTaskPriority = oObjectOnMap.GetComponent<ObjectOnMapFuncSubTaskPriority>();
		// Priorities start at 1: with three buttons, they get SubTaskPriority values 1, 2 and 3 in
		// array order.
		int iPriority = 1;
		foreach (SubPriorityButton oSubPriorityButton in m_oSubPriorityButtonList)
		{
			TaskManager.SubTaskPriority subTaskPriority = (TaskManager.SubTaskPriority)iPriority;
			oSubPriorityButton.SetPriority(this, subTaskPriority, subTaskPriority == m_oSubTaskPriority.m_oSubTaskPriority);
			iPriority++;
		}
		m_oSubPriorityText.text = m_oSubTaskPriority.GetText();
	}

	public void OnPriorityClick(TaskManager.SubTaskPriority oSubTaskPriority)
	{
		m_oSubTaskPriority.SetSubPriority(oSubTaskPriority);
		// Only the button marks are redrawn here; m_oSubPriorityText keeps the text set in
		// SetObjectOnMap.
		int iPriority = 1;
		foreach (SubPriorityButton oSubPriorityButton in m_oSubPriorityButtonList)
		{
			TaskManager.SubTaskPriority subTaskPriority = (TaskManager.SubTaskPriority)iPriority;
			// The same position-to-priority numbering as in SetObjectOnMap keeps each button tied
			// to its value.
			oSubPriorityButton.Select(subTaskPriority == m_oSubTaskPriority.m_oSubTaskPriority);
			iPriority++;
		}
	}

	public void OnObjectOnMapBuild(ObjectOnMapBuild oBuild)
	{
		if (oBuild == m_oObjectOnMap && m_oCallBackNeedRefreshParent != null)
		{
			m_oCallBackNeedRefreshParent();
		}
	}
}
