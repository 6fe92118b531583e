/*
 * Drops the equipment in one slot type from the target. With m_bAutoEquipe set, it hands the
 * dropped item to the source character when that character has a compatible free slot. Messages,
 * FX and the hit animation follow only when something was actually dropped. OnAttack runs on every
 * call.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Disarm : EffectOn
{
    /// <summary>
    /// The slot emptied on the target; it is serialized through JToken.FromObject and read back
    /// with GetDataVerif.
    /// </summary>
    public EquipementSlotType m_oSlotType;
    public bool m_bAutoEquipe = false;

    //----------------------------------------------------------------------------------

    public EffectOn_Disarm()
    {
    }

    //----------------------------------------------------------------------------------

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter) == true)
        {
            // A null result means nothing was dropped, and then no message, FX or animation
            // follows.
            ObjectOnMapFuncEquipement oDropObject = oCharacter.m_oCharacterEquipementSlots.DropEquipementOfSlotType(m_oSlotType);
            if (oDropObject != null)
            {
                if (m_bAutoEquipe == true)
                {
                    // If the effect source has no Character component, nothing is equipped and no
                    // message is shown, but the FX and animation below still run.
                    Character oCharacterOwner = oEffectSource.GetComponent<Character>();
                    if (oCharacterOwner != null)
                    {
                        string strReason = string.Empty;
                        // The item is equipped only if the owner has a free compatible slot. The
                        // stolen message below is displayed whether or not this equip happens.
                        if (oCharacterOwner.m_oCharacterEquipementSlots.FreeSlotAndCompatibleWithOtherEquipement(oDropObject, ref strReason))
                        {
                            oCharacterOwner.m_oCharacterEquipementSlots.Equipe(oDropObject);
                        }

                        DisplayMessage(oCharacter, ScriptLocalization.EFFECT_EQUIP_STOLE.Replace("[EQUIPEMENT_TYPE]", EquipementSlot.GetSlotTypeName(m_oSlotType)), Color.white);
                    }
                }
                else
                {
                    DisplayMessage(oCharacter, ScriptLocalization.EFFECT_EQUIP_REMOVE_DESC.Replace("[EQUIPEMENT_TYPE]", EquipementSlot.GetSlotTypeName(m_oSlotType)), Color.white);
                }

                PlayFX(oCharacter);
                // The hit animation is applied only to an active and enabled character; the FX
                // plays regardless.
                if (oCharacter.isActiveAndEnabled == true)
                    oCharacter.m_oCharacterDisplay.SetAnimOnHit(oEffectSource.transform.position, ColorManager.Red);

            }
        }

        OnAttack(oEffectSource, oCharacter);
    }
    //----------------------------------------------------------------------------------

    public override void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap)
    {

    }

    //----------------------------------------------------------------------------------

    public override string GetDescription(int iIdentation)
    {
        // The auto-equip line is appended after the indented removal line and is itself not
        // indented.
        string strDesc = base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_EQUIP_REMOVE_DESC.Replace("[EQUIPEMENT_TYPE]", EquipementSlot.GetSlotTypeName(m_oSlotType)) + "\n";

        if (m_bAutoEquipe == true)
            return strDesc + ScriptLocalization.EFFECT_EQUIP_IS_POSSIBLE + "\n";
        else
            return strDesc;
    }

    //----------------------------------------------------------------------------------

    public override EffectType GetEffectType()
    {
        return EffectType.ATTACK;
    }

    //----------------------------------------------------------------------------------

    public override float Usefullness(Character oCharacter)
    {
        // Rates the target 1 when something occupies the slot type and 0 otherwise.
        if (oCharacter.m_oCharacterEquipementSlots.GetEquipementInSlotOfType(m_oSlotType) != null)
            return 1.0f;

        return 0.0f;

    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_oSlotType"] = JToken.FromObject(m_oSlotType);
        oData["m_bAutoEquipe"] = JToken.FromObject(m_bAutoEquipe);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_oSlotType", ref m_oSlotType);
        oData.GetDataVerif("m_bAutoEquipe", ref m_bAutoEquipe);
    }
}
