/*
 * Sets a character on fire through HeatManager unless a roll against its fire immunity resists,
 * and shows the immune text when it does. On map objects it raises the heat of the object's grid
 * cell. OnAttack runs for every character call. The serialized keys differ from the field names,
 * so AddData and GetData must keep the same strings.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;


public class EffectOn_Fire : EffectOn
{
    public float m_fBurningDuration = 5;
    public int m_iBurningHit = 3;
    /// <summary>
    /// Private but still serialized as HeatOnMap, so it can be changed only through loaded data.
    /// </summary>
    float m_fHeatOnMap = 1.0f;

    //----------------------------------------------------------------------------------

    public EffectOn_Fire()
    { }

    //----------------------------------------------------------------------------------

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {

        if (SuccessfulOnCharacter(oCharacter) == true)
        {
            // The same roll as the curse uses: with fire immunity 0.4, about 60% of hits ignite.
            if (oCharacter.m_oCharacterCarac.m_oImmunToFire.GetFloatValue() < 1.0f && UnityEngine.Random.value > oCharacter.m_oCharacterCarac.m_oImmunToFire.GetFloatValue()) //1.0f beccause characteristic can be mulpiply by 2 max
            {
                // HeatManager receives the burn duration and the hit amount. The description
                // presents the hit amount as damage per second.
                Singleton<HeatManager>.m_sInstance.CharacterOnFire(oCharacter, m_fBurningDuration, m_iBurningHit);
                DisplayMessage(oCharacter, ScriptLocalization.BURNED, ColorManager.Orange);

                GameSpriteColor oSpriteColor = oCharacter.GetComponent<GameSpriteColor>();

                if (oSpriteColor != null && oCharacter.gameObject.activeInHierarchy == true)
                    oSpriteColor.ColorAnimHit(Color.red, 0.3f);
            }
            else
            {
                DisplayMessage(oCharacter, ScriptLocalization.IMMUNE_FIRE, ColorManager.White);
            }

        }

        OnAttack(oEffectSource, oCharacter);
    }

    //----------------------------------------------------------------------------------

    public override void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap)
    {
        // The cell heat is raised to at least m_fHeatOnMap and never lowered. A cell at 0.4
        // becomes 1.0, and a cell at 2.0 stays at 2.0.
        if (SuccessfulDefault(oObjectOnMap))
            GridMap.m_sGridMap.SetHeat(oObjectOnMap.m_oGridPosition.x, oObjectOnMap.m_oGridPosition.y, Mathf.Max(GridMap.m_sGridMap.m_fHeat[oObjectOnMap.m_oGridPosition.x, oObjectOnMap.m_oGridPosition.y], m_fHeatOnMap));
    }

    //---------------------------------------------------------------------------------

    public override string GetDescription(int iIdentation)
    {
        // With the defaults, the numbers shown are 3 damage per second during 5 seconds.
        return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_FIRE + " " + m_iBurningHit + " " + ScriptLocalization.EFFECT_DAMAGE + " " + ScriptLocalization.EFFECT_PER_SECOND + " " + ScriptLocalization.EFFECT_DURING + " " + m_fBurningDuration + " " + ScriptLocalization.EFFECT_SECOND + "\n";
    }
    //----------------------------------------------------------------------------------

    public override EffectType GetEffectType()
    {
        return EffectType.WOUND;
    }

    //----------------------------------------------------------------------------------

    public override float Usefullness(Character oCharacter)
    {
        // Gives 1 minus fire immunity, so immunity 0.4 scores 0.6.
        return (1.0f - oCharacter.m_oCharacterCarac.m_oImmunToFire.GetFloatValue());
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["BurningDuration"] = JToken.FromObject(m_fBurningDuration);
        oData["BurningHit"] = JToken.FromObject(m_iBurningHit);
        oData["HeatOnMap"] = JToken.FromObject(m_fHeatOnMap);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("BurningDuration", ref m_fBurningDuration);
        oData.GetDataVerif("BurningHit", ref m_iBurningHit);
        oData.GetDataVerif("HeatOnMap", ref m_fHeatOnMap);
    }
}
