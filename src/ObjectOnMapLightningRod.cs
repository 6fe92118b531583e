/*
 * Lightning rod that keeps a static registry of enabled rods. A strike at a grid cell is confirmed
 * only by a finished rod whose circular zone contains that cell, and a confirmed strike starts
 * timed energy production. Selecting or placing a rod shows the zones of every registered rod,
 * this one included.
 */
using System.Collections.Generic;

using OnMapType = ObjectOnMapType;

using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapLightningRod : ObjectOnMapBuildGround
{
    private ObjectOnMapFuncCircularZoneTrigger m_oObjectOnMapFuncCircularZoneTrigger = null;
    private ObjectOnMapFuncEnergyTimedProduce m_oObjectOnMapFuncEnergyTimedProduce = null;

    public GameObject m_oThunderStrikePoint = null;

    /// <summary>
    /// Shared by all rods. Each rod adds itself in OnEnable and removes itself in OnDisable.
    /// </summary>
    public static List<ObjectOnMapLightningRod> m_oObjectOnMapLightningRodList = new List<ObjectOnMapLightningRod>();

    public override void OnEnable()
    {
        base.OnEnable();
        // Both components are fetched on every enable and used without null checks, so they must
        // sit on the same GameObject.
        m_oObjectOnMapFuncCircularZoneTrigger = GetComponent<ObjectOnMapFuncCircularZoneTrigger>();
        m_oObjectOnMapFuncEnergyTimedProduce = GetComponent<ObjectOnMapFuncEnergyTimedProduce>();

        m_oObjectOnMapLightningRodList.Add(this);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        m_oObjectOnMapLightningRodList.Remove(this);
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
    }

    public bool ConfirmStrikeFromGridPosition(IntVector2 oGridPosition)
    {
        // The && stops unfinished rods before they query their zone.
        return m_bBuildFinished && m_oObjectOnMapFuncCircularZoneTrigger.IsInsideZone(oGridPosition);
    }

    public void OnStruckByLightning()
    {
        m_oObjectOnMapFuncEnergyTimedProduce.BeginProduce();
    }

    public void DisplayThunder()
    {
        FXSystem.m_sFXSystem.StartFX((int)FXSystem.FX_TYPE.THUNDER_STRIKE, m_oThunderStrikePoint.transform.position);
    }

    void ShowOtherLightningRodZones()
    {
        // Iterates the whole registry, so this rod's own zone is shown too.
        foreach(ObjectOnMapLightningRod t_oLightningRod in m_oObjectOnMapLightningRodList)
        {
            t_oLightningRod.m_oObjectOnMapFuncCircularZoneTrigger.ShowDisplayZone();
        }
    }

    void HideOtherLightningRodZones()
    {
        foreach (ObjectOnMapLightningRod t_oLightningRod in m_oObjectOnMapLightningRodList)
        {
            t_oLightningRod.m_oObjectOnMapFuncCircularZoneTrigger.HideDisplayZone();
        }
    }

    public override void OnSelected()
    {
        base.OnSelected();
        ShowOtherLightningRodZones();
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        HideOtherLightningRodZones();
    }

    public override void ShowGUIHelperOnSetting()
    {
        base.ShowGUIHelperOnSetting();
        ShowOtherLightningRodZones();
    }

    public override void HideGUIHelperOnSetting()
    {
        base.HideGUIHelperOnSetting();
        HideOtherLightningRodZones();
    }
}
