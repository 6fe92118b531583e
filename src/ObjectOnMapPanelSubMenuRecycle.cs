/*
 * Offers removal of a building that can be dismantled. The label and the action both depend on
 * whether construction is finished: a finished building is dismantled, and an unfinished one has
 * its construction stopped.
 */
using TMPro;

public class ObjectOnMapPanelSubMenuRecycle : ObjectOnMapPanelSubMenu
{
    public TextMeshProUGUI m_oRecycleText;

    public override bool IsActiveObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		return oObjectOnMap is ObjectOnMapBuild && (oObjectOnMap as ObjectOnMapBuild).m_bCanBeDismantle;
	}

	public override void SetObjectOnMap(ObjectOnMap oObjectOnMap)
	{
		base.SetObjectOnMap(oObjectOnMap);
		ObjectOnMapBuild objectOnMapBuild = oObjectOnMap as ObjectOnMapBuild;
		if (objectOnMapBuild.IsBuildFinish())
		{
			m_oRecycleText.text = ScriptLocalization.OBJECT_BUILT_DISASSEMBLE;
		}
		else
		{
			m_oRecycleText.text = ScriptLocalization.OBJECT_BUILT_CANCEL;
		}
	}

	private void OnRecycle()
	{
		// The cast relies on IsActiveObjectOnMap having admitted only ObjectOnMapBuild objects.
		ObjectOnMapBuild objectOnMapBuild = m_oObjectOnMap as ObjectOnMapBuild;
		if (objectOnMapBuild.IsBuildFinish())
		{
			objectOnMapBuild.Dismantle();
		}
		else
		{
			objectOnMapBuild.StopConstruction();
		}
	}
}
