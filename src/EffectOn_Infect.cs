/*
 * Schedules a transformation. A successful hit on a target that fails its transform-immunity roll
 * receives a temporary infection modifier. That modifier carries the destination character type,
 * color, trait changes, keep-head/body flags and delay, all copied from this effect. Immune
 * targets only see a message. Usefulness is 0 against targets already of the destination type and
 * otherwise falls as immunity rises. Every configuration field is written to and read back from
 * JSON.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Infect : EffectOn
{
    /// <summary>
    /// Destination character type handed to the infection modifier; saved under "MonsterType".
    /// </summary>
    public CharacterType m_eCharacterType;

    public bool m_bHasInfectionColor;
    public bool m_bKeepHead;
    public bool m_bKeepBody;
    /// <summary>
    /// Delay before the transformation, passed as the modifier's duration.
    /// </summary>
    public float m_fDurationBeforeTurnInto = 10f;

    public Color m_oInfectionColor = new Color(0.45882352942f, 0.5921568627f, 0.3372549019f);
    public TraitsType m_oTraitsRemove = TraitsType.NO_TRAITS;
    public TraitsType m_oTraitsAdded = TraitsType.NO_TRAITS;

    public bool m_bIfFreeAttackHunterAndVictim = true;

    public EffectOn_Infect() : base()
    {
    }

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        // on verifie que lon a bien touche la cible
        if (SuccessfulOnCharacter(oCharacter))
        {
            
            // Immunity 0 always infects; between 0 and 1 the random roll must exceed it (0.25 lets
            // about 75 percent through); 1 or more never infects.
            if (oCharacter.m_oCharacterCarac.m_oImmunToTransform.GetFloatValue() == 0 ||
                (oCharacter.m_oCharacterCarac.m_oImmunToTransform.GetFloatValue() < 1 && Random.value > oCharacter.m_oCharacterCarac.m_oImmunToTransform.GetFloatValue()))
            {
                // No existing modifier is looked up here, unlike poison or hypnosis: every
                // successful infection configures and adds the instance returned by this call.
                CharacterModifierInfectionTemporary oModifier = MonoExt.GetInstance<CharacterModifierInfectionTemporary>();
                    
                oModifier.m_fDuration = m_fDurationBeforeTurnInto;
                // The impact FX index is fixed here instead of being taken from this effect.
                oModifier.m_iFxIndex = 4;
                oModifier.m_eCharacterTrasnformInfectionType = m_eCharacterType;
                oModifier.m_oInfectionColor = m_oInfectionColor;
                oModifier.m_bHasInfectionColor = m_bHasInfectionColor;
                oModifier.m_oTraitsRemove = m_oTraitsRemove;
                oModifier.m_oTraitsAdded = m_oTraitsAdded;
                oModifier.m_bKeepBody = m_bKeepBody;
                oModifier.m_bKeepHead = m_bKeepHead;
                oModifier.m_bIfFreeAttackHunterAndVictim = m_bIfFreeAttackHunterAndVictim;

                oModifier.AddToCharacter(oCharacter);
            }
            else
            {
                DisplayMessage(oCharacter, ScriptLocalization.IMMUNE_INFECT_TRANSFORM, ColorManager.White);
            }
        }
    }

    public override string GetDescription(int iIdentation)
    {
        string sTraitsAdd = string.Empty;
        // Trait text appears only when a trait is added, showing the trait's localized name in
        // color followed by its description.
        if (m_oTraitsAdded != TraitsType.NO_TRAITS)
        {
            sTraitsAdd = ScriptLocalization.EFFECT_INFECT_TRAITS.Replace("[TRAITS_NAME]", MonoExt.GetRichTextColor(ColorManager.m_sInstance.TRAITS_TEXT_COLOR,
                                    ScriptLocalization.GeTerm(CharacterTraitsManager.m_sInstance.GetTraitsName(m_oTraitsAdded))))
                                    .Replace("[TRAITS_DESC]", CharacterTraitsManager.m_sInstance.GetTraitsDescription(m_oTraitsAdded));
        }


        // Arguments are placed out of order: the text reads indentation, then "after N seconds",
        // then the infect label, the target type's title and the optional trait text. Trait
        // removal is not described.
        return string.Format("{0}{1}{5} {6} {7} {2} {3} {4}\n", base.GetDescription(iIdentation),
                            new string(' ', iIdentation), ScriptLocalization.EFFECT_INFECT, InfoManager.m_sInfoManager.GetTitle(m_eCharacterType), sTraitsAdd, ScriptLocalization.EFFECT_AFTER, (int)m_fDurationBeforeTurnInto, ScriptLocalization.EFFECT_SECOND);
    }

    public override EffectType GetEffectType()
    {
        return EffectType.ATTACK;
    }

    public override float Usefullness(Character oCharacter)
    {
        // Scores 0 when the target is already the destination type; otherwise immunity 0.3 gives
        // 0.7.
        if (oCharacter.m_eCharacterType == m_eCharacterType)
        {
            return 0;
        }
        else
        {
            return 1 - oCharacter.m_oCharacterCarac.m_oImmunToTransform.GetFloatValue();
        }
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		// The destination type is saved under "MonsterType" rather than its field name.
		oData["MonsterType"] = JToken.FromObject(m_eCharacterType);
		// The infection-colour flag is saved and loaded alongside the colour.
		oData["m_bHasInfectionColor"] = JToken.FromObject(m_bHasInfectionColor);
		oData["m_oInfectionColor"] = JToken.FromObject(m_oInfectionColor);
		oData["m_fDurationBeforeTurnInto"] = JToken.FromObject(m_fDurationBeforeTurnInto);
		oData["m_oTraitsRemove"] = JToken.FromObject(m_oTraitsRemove);
		oData["m_oTraitsAdded"] = JToken.FromObject(m_oTraitsAdded);

		oData["m_bKeepHead"] = JToken.FromObject(m_bKeepHead);
		oData["m_bKeepBody"] = JToken.FromObject(m_bKeepBody);
		oData["m_bIfFreeAttackHunterAndVictim"] = JToken.FromObject(m_bIfFreeAttackHunterAndVictim);

	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("MonsterType", ref m_eCharacterType);
		oData.GetDataVerif("m_bHasInfectionColor", ref m_bHasInfectionColor);
		oData.GetDataVerif("m_oInfectionColor", ref m_oInfectionColor);
		oData.GetDataVerif("m_fDurationBeforeTurnInto", ref m_fDurationBeforeTurnInto);
		oData.GetDataVerif("m_oTraitsRemove", ref m_oTraitsRemove);
		oData.GetDataVerif("m_oTraitsAdded", ref m_oTraitsAdded);
		oData.GetDataVerif("m_bKeepHead", ref m_bKeepHead);
		oData.GetDataVerif("m_bKeepBody", ref m_bKeepBody);
		oData.GetDataVerif("m_bIfFreeAttackHunterAndVictim", ref m_bIfFreeAttackHunterAndVictim);
	}
}
