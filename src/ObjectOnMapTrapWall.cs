/*
 * Base for wall-mounted traps whose trigger zone is the single cell in front of the face the wall
 * is rotated toward. Rotations and moves recompute that cell. The zone is shown while the trap is
 * placed or selected, and hidden once it is set on the map. After build, the trigger calls
 * StartTrap, which scares the victims in the room before calling the subclass's OnStartTrap;
 * cooldown start calls OnStartCoolDown. GetTrapEffetOn builds, from the trap's table row, the
 * effect subclasses apply.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ObjectOnMapTrapWall : ObjectOnMapWall
{
    protected ObjectOnMapFuncSquareZoneTriggerTrap m_oObjectOnMapFuncSquareZoneTriggerTrap = null;
    protected ObjectOnMapFuncRoomScare m_oObjectOnMapFuncRoomScare = null;
    /// <summary>
    /// Not looked up in this class; it must already be assigned when OnEnable subscribes to it.
    /// </summary>
    public ObjectOnMapFuncGridRotate m_oObjectOnMapFuncGridRotate = null;
    protected ObjectOnMapFuncCoolDown m_oObjectOnMapFuncCoolDown = null;

    /// <summary>
    /// Cell offset from the wall to its trigger cell; the pushing wall also uses it as the push
    /// direction.
    /// </summary>
    protected IntVector2 m_oPlateDecalGridPosition;

    public abstract void OnStartTrap();
    public abstract void OnStartCoolDown();


    public override void OnEnable()
    {
        // Set before base.OnEnable runs.
        SetUpdateBasicWallDisplay(false);

        base.OnEnable();
        m_oObjectOnMapFuncSquareZoneTriggerTrap = GetComponentInChildren<ObjectOnMapFuncSquareZoneTriggerTrap>();
        m_oObjectOnMapFuncRoomScare = GetComponentInChildren<ObjectOnMapFuncRoomScare>();
        m_oObjectOnMapFuncSquareZoneTriggerTrap.ShowDisplayZone();
        // OnDisable removes this subscription.
        m_oObjectOnMapFuncGridRotate.m_oOnRotateCallBack += OnRotate;

        m_oObjectOnMapFuncCoolDown = GetComponentInChildren<ObjectOnMapFuncCoolDown>();

    }

   

    public override void OnDisable()
    {
        base.OnDisable();
        
        if (m_oObjectOnMapFuncSquareZoneTriggerTrap != null)
        {
            m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oTrapStart -= StartTrap;
            m_oObjectOnMapFuncCoolDown.m_oStartCoolDown -= OnStartCoolDown;
        }
        m_oObjectOnMapFuncGridRotate.m_oOnRotateCallBack -= OnRotate;
    }

    public void RefreshTriggerZone()
    {
        // Front gives (0,-1), back (0,1), left (-1,0) and right (1,0). Any other angle leaves both
        // the zone and the offset unchanged.
        if(m_oObjectOnMapFuncGridRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_FRONT)
        {
            m_oPlateDecalGridPosition = new IntVector2(0, -1);
            m_oObjectOnMapFuncSquareZoneTriggerTrap.SetZone(m_oPlateDecalGridPosition, new IntVector2(1, 1));
        }
        else
        {
            if (m_oObjectOnMapFuncGridRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_BACK)
            {
                m_oPlateDecalGridPosition = new IntVector2(0, 1);
                m_oObjectOnMapFuncSquareZoneTriggerTrap.SetZone(m_oPlateDecalGridPosition, new IntVector2(1, 1));
            }
            else
            {
                if (m_oObjectOnMapFuncGridRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_LEFT)
                {
                    m_oPlateDecalGridPosition = new IntVector2(-1, 0);
                    m_oObjectOnMapFuncSquareZoneTriggerTrap.SetZone(m_oPlateDecalGridPosition, new IntVector2(1, 1));
                }
                else
                {
                    if (m_oObjectOnMapFuncGridRotate.m_eAngle == ObjectOnMapFuncGridRotate.Angle.FACE_RIGHT)
                    {
                        m_oPlateDecalGridPosition = new IntVector2(1, 0);
                        m_oObjectOnMapFuncSquareZoneTriggerTrap.SetZone(m_oPlateDecalGridPosition, new IntVector2(1, 1));
                    }
                }
            }
        }
    }

    private void OnRotate(ObjectOnMapFuncGridRotate.Angle fAngle)
    {
        RefreshTriggerZone();
    }

    public override void SetPosition(Vector3 vPosition)
    {
        base.SetPosition(vPosition);
        RefreshTriggerZone();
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

        // Subscribes StartTrap rather than OnStartTrap, so scaring runs before each subclass
        // effect; removing before adding keeps a single subscription.
        m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oTrapStart -= StartTrap;
        m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oTrapStart += StartTrap;

        m_oObjectOnMapFuncCoolDown.m_oStartCoolDown -= OnStartCoolDown;
        m_oObjectOnMapFuncCoolDown.m_oStartCoolDown += OnStartCoolDown;
    }


    /// <summary>
    /// Reused and cleared on each trigger.
    /// </summary>
    HashSet<Victim> m_oTempVictimInTrap = new HashSet<Victim>();
    public void StartTrap()
    {
        m_oTempVictimInTrap.Clear();
        foreach (Character oCharacter in m_oObjectOnMapFuncSquareZoneTriggerTrap.m_oCharacterInTheZone)
        {
            // Only characters that are Victims are collected.
            if ((oCharacter as Victim) != null)
            {
                m_oTempVictimInTrap.Add((oCharacter as Victim));
            }
        }

        // Passes the victims in the trap zone along with the in-trap and see-trap mood texts.
        m_oObjectOnMapFuncRoomScare.ScrareVictimInRoom(LocalizeEnum.GUI_MOOD_VICTIM_IN_TRAP, LocalizeEnum.GUI_MOOD_VICTIM_SEE_TRAP, m_oTempVictimInTrap);

        OnStartTrap();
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

        if (oTrapRow._EffetcOn1 != null)
        {
            oEffectOn_Mutli.m_oEffectOn_List.Add(GetEffectOn(oTrapRow._EffetcOn1, oTrapRow._EffectOn1Param));
        }

        if (oTrapRow._EffetcOn2 != null)
        {
            oEffectOn_Mutli.m_oEffectOn_List.Add(GetEffectOn(oTrapRow._EffetcOn2, oTrapRow._EffectOn2Param));
        }

        if (oEffectOn_Mutli.m_oEffectOn_List.Count > 1)
        {
            return oEffectOn_Mutli;
        }

        // The multi-effect is returned only when both effects are defined; a row with neither
        // throws when index 0 of the empty list is read.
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
