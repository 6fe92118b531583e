/*
 * Turns an energy switch on while a character of a targeted family stands in a circular trigger
 * zone, and off when the last one has left. The zone and switch components are cached on enable.
 * The enter and leave handlers are attached only once building is finished and removed on disable.
 * The targeted family is saved.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ObjectOnMapSwitchCharacterDetector : ObjectOnMapBuildUnderground
{
    private ObjectOnMapFuncCircularZoneTrigger m_oObjectOnMapFuncCircularZoneTrigger;
    private ObjectOnMapFuncEnergySwitch m_oObjectOnMapFuncEnergySwitch;

    /// <summary>
    /// Bit flags: a character qualifies when any of its family bits is also set here.
    /// </summary>
    public CharacterFamily m_oCharacterFamillyTargeted = CharacterFamily.ALL_ENNEMIE;

    override public void OnEnable()
    {
        base.OnEnable();
        m_oObjectOnMapFuncCircularZoneTrigger = GetComponent<ObjectOnMapFuncCircularZoneTrigger>();
        m_oObjectOnMapFuncEnergySwitch = GetComponent<ObjectOnMapFuncEnergySwitch>();
    }

    override public void OnDisable()
    {
        base.OnDisable();
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone -= EnterZone;
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterLeaveZone -= LeaveZone;
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        // Hooked here rather than in OnEnable, so an unfinished build does not react to
        // characters.
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterEnterZone += EnterZone;
        m_oObjectOnMapFuncCircularZoneTrigger.m_oCharacterLeaveZone += LeaveZone;
    }

    private bool CharacterCanTriggerSwitch(Character oCharacter)
    {
        return (oCharacter.m_eCharacterFamily & m_oCharacterFamillyTargeted) != 0;
    }

    public void EnterZone(Character oCharacter, int iX, int iy)
    {
        // Only switches on when off, so several targets entering do not toggle it.
        if (CharacterCanTriggerSwitch(oCharacter)
            && !m_oObjectOnMapFuncEnergySwitch.IsOn())
        {
            m_oObjectOnMapFuncEnergySwitch.Switch();
        }
    }

    public void LeaveZone(Character oCharacter, int iX, int iy)
    {
        // A departure only matters while on. ZoneTargetsUpdate then checks whether any target
        // remains.
        if (m_oObjectOnMapFuncEnergySwitch.IsOn())
        {
            ZoneTargetsUpdate();
        }
    }

    public void ZoneTargetsUpdate()
    {
        if (!m_oObjectOnMapFuncEnergySwitch.IsOn())
        {
            foreach (Character oCharacter in m_oObjectOnMapFuncCircularZoneTrigger.GetCharacterInside())
            {
                if (CharacterCanTriggerSwitch(oCharacter))
                {
                    m_oObjectOnMapFuncEnergySwitch.Switch();
                }
            }
        }
        else if (m_oObjectOnMapFuncEnergySwitch.IsOn())
        {
            // Despite its name, this is true when a targeted character is still inside, and the
            // switch then stays on.
            bool bCanBeOff = false;
            foreach (Character oCharacter in m_oObjectOnMapFuncCircularZoneTrigger.GetCharacterInside())
            {
                if (CharacterCanTriggerSwitch(oCharacter))
                {
                    bCanBeOff = true;
                    break;
                }
            }

            if (!bCanBeOff)
            {
                // No target is left inside, so the switch goes off.
                m_oObjectOnMapFuncEnergySwitch.Switch();
            }
        }
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_oCharacterFamillyTargeted"] = JToken.FromObject(m_oCharacterFamillyTargeted);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_oCharacterFamillyTargeted", ref m_oCharacterFamillyTargeted);
    }
}
