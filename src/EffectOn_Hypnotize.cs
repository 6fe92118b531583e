/*
 * Hypnotizes a target when the attacker's mind is at least twice the target's. Each point of mind
 * above that doubled value lengthens the hypnosis by 5 percent of the base duration. A target that
 * already carries a hypnosis modifier keeps it, and its remaining time is raised to the new
 * duration if that is longer, so no second modifier is added. Success shows a message, a head
 * wobble and a red flash; failure shows faded text above the head. The description builds a worked
 * example from the same constants.
 */
using System;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Hypnotize : EffectOn
{
    /// <summary>
    /// The target's mind is multiplied by this before the comparison, so a target with mind 6 needs
    /// an attacker with mind 12 or more.
    /// </summary>
    private const int I_MIND_STRONGER_FACTOR = 2;

    /// <summary>
    /// Extra duration per point of surplus mind: 0.05 adds 5 percent of the base duration.
    /// </summary>
    private const float F_MIND_PERCENTAGE_REDUCTION = 0.05f;

    private const int I_MIND_EXAMPLE_LEVEL = 10; //meaning mind difference to show in description
    /// <summary>
    /// Base duration: 12 in-game hours converted to seconds.
    /// </summary>
    public float m_fDuration = DayNight.HourToInGameSecond(12);

    public EffectOn_Hypnotize() : base()
    {
    }

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        // on verifie que lon a bien touche la cible
        if (SuccessfulOnCharacter(oCharacter))
        {
            // The source is expected to carry a Character; its mind and control state drive the
            // outcome.
            Character oSourceCharacter = oEffectSource.GetComponent<Character>();

            int iAttackerMind = oSourceCharacter.m_oCharacterCarac.m_oMind.GetIntValue();
            int iTargetMind = oCharacter.m_oCharacterCarac.m_oMind.GetIntValue() * I_MIND_STRONGER_FACTOR;

            if (iAttackerMind >= iTargetMind)
            {
                // The difference is never negative here, so the duration only grows by 5 percent
                // per point. With attacker 14 and target mind 5 (doubled to 10) it is 120 percent
                // of the base. The duration never falls below the base.
                int iDifferenceMind = ToolExt.MaxInt(0, iAttackerMind - iTargetMind);
                float fDurationApply = m_fDuration * (1f + F_MIND_PERCENTAGE_REDUCTION * iDifferenceMind);

                CharacterModifierHypnotize oModifierHypnotieze = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierHypnotize, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);

                if (oModifierHypnotieze == null)
                {
                    // The new modifier records whether the hypnotizer is active and controlled at
                    // the moment of the hit.
                    oModifierHypnotieze = new CharacterModifierHypnotize(oSourceCharacter.IsActiveAndControlled(), fDurationApply);
                    oModifierHypnotieze.AddToCharacter(oCharacter);
                }
                else
                {
                    // Repeated hypnosis never shortens the current one: 100 remaining and a new 60
                    // keeps 100.
                    oModifierHypnotieze.m_fDuration = Mathf.Max(oModifierHypnotieze.m_fDuration, fDurationApply);
                }

                //throw message
                DisplayMessage(oCharacter, ScriptLocalization.HYPNOTIZE, Color.green);
              
                //anim balance
                oCharacter.m_oCharacterDisplay.m_oHeadBalance.SetAnim(Balance.AnimBalance.TROUBLE);

                //Flash
                GameSpriteColor oGameSpriteColor = oCharacter.GetComponent<GameSpriteColor>();
                // The flash is skipped for objects that are inactive in the hierarchy.
                if (oGameSpriteColor != null && oCharacter.gameObject.activeInHierarchy)
                {
                    oGameSpriteColor.ColorAnimHit(Color.red, 0.3f);
                }

            }
            else
            {
                // Failure text is white at half opacity, placed at the head position.
                TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.EFFECT_HYPNO_FAIL, oCharacter.m_oCharacterDisplay.m_oHead.transform.position, false, new Color(1,1,1, 0.5f));                  
            }
        }

        OnAttack(oEffectSource, oCharacter);
    }

    public override string GetDescription(int iIdentation)
    {
        int iFactor = I_MIND_STRONGER_FACTOR;
        
        // With example level 10 and factor 2, the text shows 10, 2 and 10 / 2 = 5, plus "5" as the
        // percentage per surplus point.
        string sResultDescriptionWithExample = ScriptLocalization.EFFECT_HYPNO_MIND.Replace("[MULTIPLIER_MIND]", MonoExt.GetRichTextColor(ColorManager.m_sInstance.TEXT_COLOR_MIND, (I_MIND_STRONGER_FACTOR).ToString())).
            Replace("[CURRENT_MIND]", MonoExt.GetRichTextColor(ColorManager.m_sInstance.TEXT_COLOR_MIND, EffectOn_Hypnotize.I_MIND_EXAMPLE_LEVEL.ToString())).
            Replace("[MIND_MULT]", MonoExt.GetRichTextColor(ColorManager.m_sInstance.TEXT_COLOR_MIND, (iFactor).ToString())).
            Replace("[MIND_RESULT]", MonoExt.GetRichTextColor(ColorManager.m_sInstance.TEXT_COLOR_MIND, (I_MIND_EXAMPLE_LEVEL / I_MIND_STRONGER_FACTOR).ToString())).
            Replace("[MIND_EXTRA_DURATION_PERCENTAGE]", MonoExt.GetRichTextColor(ColorManager.m_sInstance.TEXT_COLOR_MIND, (F_MIND_PERCENTAGE_REDUCTION * 100f).ToString()));

        return String.Format("{0}{1}{2} {3} {4} {5}\n{6}\n", base.GetDescription(iIdentation),
                                new string(' ', iIdentation), ScriptLocalization.EFFECT_HYPNO, ScriptLocalization.EFFECT_DURING, (int)m_fDuration, ScriptLocalization.EFFECT_SECOND, sResultDescriptionWithExample);
    }

    public override EffectType GetEffectType()
    {
        return EffectType.TAKING_CONTROL;
    }

    public override float Usefullness(Character oCharacter)
    {
        if (CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierHypnotize, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList) != null)
        {
            return 0;
        }        

        // Already hypnotized targets score 0; otherwise higher mind lowers the score, e.g. mind
        // 200 gives 0.8 and mind 1000 or more gives 0.
        return Mathf.Clamp01(1f - oCharacter.m_oCharacterCarac.m_oMind.GetIntValue() / 1000f);
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		// Stored under "m_fHypnoDuration", the same key GetData reads back.
		oData["m_fHypnoDuration"] = JToken.FromObject(m_fDuration);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fHypnoDuration", ref m_fDuration);
	}
}
