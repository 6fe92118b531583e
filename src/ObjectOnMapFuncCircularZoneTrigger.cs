/*
 * Builds a circular trigger zone around a grid center. SetZone runs between the base class's
 * before and after hooks and asks the visibility calculator to fill two cell lists within the
 * range: the trigger list is filtered by IsVisible, and the covered list accepts every cell.
 * SetPosition takes the center from the linked build, and RefreshZone rebuilds the zone from the
 * stored center and range.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class ObjectOnMapFuncCircularZoneTrigger : ObjectOnMapFuncZoneTrigger
{
    public IntVector2 m_oCenter;
    public float m_fRange;

    public void SetZone(IntVector2 oCenter, float fRange)
    {
        if (m_oObjectOnMapLinked != null && GridMap.m_sGridMap != null)
        {
            BeforeSetingZone();
            m_oCenter = oCenter;
            m_fRange = fRange;
            if (VisibilityCalculator.m_sVisibilityCalculator != null && GridMap.m_sGridMap != null)
            {
                VisibilityCalculator.m_sVisibilityCalculator.VisibiliyList(fRange, oCenter, false, m_oGridCellTrigger, IsVisible);
                // The covered list uses EveryCell, so a subclass that overrides IsVisible changes
                // only which cells trigger.
                VisibilityCalculator.m_sVisibilityCalculator.VisibiliyList(fRange, oCenter, false, m_oGridCellZoneCovered, EveryCell);
            }
            AfterSettingZone();
        }
    }
    public virtual bool IsVisible(int iX, int iY)
    {
        return VisibilityCalculator.m_sVisibilityCalculator.DefaultIsVisible(iX, iY);
    }
    public virtual bool EveryCell(int iX, int iY)
    {
        return true;
    }
    public override void SetPosition(Vector3 vposition)
    {
        // The linked object is cast to ObjectOnMapBuild, so the center follows the build's center
        // cell rather than the raw position.
        m_oCenter = (m_oObjectOnMapLinked as ObjectOnMapBuild).GetCenterGridPos();
        base.SetPosition(vposition);
    }
    public override void RefreshZone()
    {
        SetZone(m_oCenter, m_fRange);
    }
}
