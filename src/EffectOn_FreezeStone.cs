/*
 * Turns a character to stone by raising its freeze timer, then notifies its AI with a
 * FREEZE_IN_STONE event. OnAttack runs on every call.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_FreezeStone : EffectOn
{
    public float m_fFreezeStoneDuration = 5.0f;

    public EffectOn_FreezeStone()
    {

    }

    public EffectOn_FreezeStone(float fFreezeStoneDuration)
    {
        m_fFreezeStoneDuration = fFreezeStoneDuration;
    }

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter))
        {
            // Taking the max means a shorter freeze never cuts a longer one. With 3 s left and 5 s
            // applied the timer becomes 5; with 8 s left it stays 8.
            oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft = Mathf.Max(oCharacter.m_oCharacterVital.m_fFreezeInStoneTimeLeft, m_fFreezeStoneDuration);
            // The event fires after the timer is set, so the AI sees the new duration.
            oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.FREEZE_IN_STONE, null);
        }

        OnAttack(oEffectSource, oCharacter);
    }

    public override string GetDescription(int iIdentation)
    {
        // The duration is truncated to whole seconds, so 5.9 shows as 5.
        return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_STONE + " " + ScriptLocalization.EFFECT_DURING + " " + (int)m_fFreezeStoneDuration + " " + ScriptLocalization.EFFECT_SECOND + "\n";

    }
    public override EffectType GetEffectType()
    {
        return EffectType.IMMOBILIZE;
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_fFreezeStoneDuration"] = JToken.FromObject(m_fFreezeStoneDuration);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fFreezeStoneDuration", ref m_fFreezeStoneDuration);
    }
}
