/*
 * Base for floor traps whose trigger zone is their own single cell. The zone is shown while the
 * trap is placed or selected, and hidden once it is set on the map. After build, trap-start and
 * cooldown-start events call the virtual OnStartTrap and OnStartCoolDown, which subclasses
 * override. GetTrapEffetOn turns a trap's table row into the effect it applies.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectOnMapTrapFloor : ObjectOnMapBuildOnFloor
{
    protected ObjectOnMapFuncSquareZoneTriggerTrap m_oObjectOnMapFuncSquareZoneTriggerTrap = null;
    protected ObjectOnMapFuncCoolDown m_oObjectOnMapFuncCoolDown = null;

    
    public override void OnEnable()
    {
        base.OnEnable();
        m_oObjectOnMapFuncSquareZoneTriggerTrap = GetComponentInChildren<ObjectOnMapFuncSquareZoneTriggerTrap>();
        // Offset zero and size 1x1 make the zone exactly the trap's own cell.
        m_oObjectOnMapFuncSquareZoneTriggerTrap.SetZone(IntVector2.Zero, new IntVector2(1,1));
        m_oObjectOnMapFuncSquareZoneTriggerTrap.ShowDisplayZone();

        m_oObjectOnMapFuncCoolDown = GetComponentInChildren<ObjectOnMapFuncCoolDown>();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        
        // Unsubscribes only when the trigger component was found.
        if (m_oObjectOnMapFuncSquareZoneTriggerTrap != null)
        {
            m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oTrapStart -= OnStartTrap;
            m_oObjectOnMapFuncCoolDown.m_oStartCoolDown -= OnStartCoolDown;
        }
    }

    public override void SetPosition(Vector3 vPosition)
    {
        base.SetPosition(vPosition);
        // The zone is set again after every position change.
        m_oObjectOnMapFuncSquareZoneTriggerTrap.SetZone(IntVector2.Zero, new IntVector2(1, 1));
    }

    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);
        m_oObjectOnMapFuncSquareZoneTriggerTrap.HideDisplayZone();
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();
        m_oObjectOnMapFuncSquareZoneTriggerTrap = GetComponentInChildren<ObjectOnMapFuncSquareZoneTriggerTrap>();

        // Removing before adding leaves a single subscription if build completion happens more
        // than once.
        m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oTrapStart -= OnStartTrap;
        m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oTrapStart += OnStartTrap;

        // The same applies here; m_oObjectOnMapFuncCoolDown is looked up in OnEnable.
        m_oObjectOnMapFuncCoolDown.m_oStartCoolDown -= OnStartCoolDown;
        m_oObjectOnMapFuncCoolDown.m_oStartCoolDown += OnStartCoolDown;
    }

    public virtual void OnStartTrap()
    {

    }

    public virtual void OnStartCoolDown()
    {

    }

    public override void OnSelected()
    {
        base.OnSelected();
        m_oObjectOnMapFuncSquareZoneTriggerTrap.ShowDisplayZone();
    }

    public override void OnUnselected()
    {
        base.OnUnselected();
        m_oObjectOnMapFuncSquareZoneTriggerTrap.HideDisplayZone();
    }

    public EffectOn GetTrapEffetOn(ObjectOnMapType oTrapType)
    {
        TrapsRow oTrapRow = TrapsBase.Instance.Rows[oTrapType];
        EffectOn_Multi oEffectOn_Mutli = new EffectOn_Multi();

        // The row can define up to two effects.
        if (oTrapRow._EffetcOn1 != null)
        {
            oEffectOn_Mutli.m_oEffectOn_List.Add(GetEffectOn(oTrapRow._EffetcOn1, oTrapRow._EffectOn1Param));
        }

        if (oTrapRow._EffetcOn2 != null)
        {
            oEffectOn_Mutli.m_oEffectOn_List.Add(GetEffectOn(oTrapRow._EffetcOn2, oTrapRow._EffectOn2Param));
        }

        // The multi-effect is returned only when both effects are defined; otherwise the single
        // effect is returned. A row with neither throws when index 0 of the empty list is read.
        if (oEffectOn_Mutli.m_oEffectOn_List.Count > 1)
        {
            return oEffectOn_Mutli;
        }

        return oEffectOn_Mutli.m_oEffectOn_List[0];
    }


    private EffectOn GetEffectOn(System.Type EffectOnType, List<Param> oParameterList)
    {
        // Creates an instance of the row's effect type; passing it by ref lets SetParam replace
        // the instance.
        EffectOn oEffectOn_Mutli = MonoExt.GetInstanceFromType<EffectOn>(EffectOnType); ;

        Error.Assert(oEffectOn_Mutli != null);
        Param.SetParam(ref oEffectOn_Mutli, oParameterList);

        return oEffectOn_Mutli;
    }

}
