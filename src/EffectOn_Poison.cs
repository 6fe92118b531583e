/*
 * Poisons characters. A successful hit that passes the poison-immunity roll adds a poison
 * modifier, or strengthens an existing one to the larger duration and the larger damage, so a
 * weaker poison never weakens a stronger one. It shows a message and a green hit animation, and
 * shakes the camera if life is already at or below 0. Map objects are unaffected, and damage and
 * duration are persisted.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Poison : EffectOn
{
	/// <summary>
	/// Damage value handed to the poison modifier; the description presents it per second.
	/// </summary>
	public float m_fDamagePerHit = 0f;
	public float m_fDuration = 0f;

    public EffectOn_Poison() : base()
	{

	}

	public override void EffectOnCharacter (GameObject oEffectSource, Character oCharacter)
	{
        // on verifie que lon a bien touche la cible
	    if (SuccessfulOnCharacter(oCharacter))
        {
	        // Immunity 0.4 lets the poison through only when the roll exceeds 0.4; 1 or more
	        // always blocks it.
	        if (oCharacter.m_oCharacterCarac.m_oImmunToPoison.GetFloatValue() < 1 &&
	            Random.value > oCharacter.m_oCharacterCarac.m_oImmunToPoison.GetFloatValue())
	        {
                CharacterModifierPoison oPoisonModifier =
	                CharacterModifierManager
	                    .FindModifierOfTypeInList<CharacterModifierPoison, CharacterModifierAutoAdd>(
	                        oCharacter.m_oCharacterTempModifierList);

                if (oPoisonModifier == null)
	            {
	                oPoisonModifier = new CharacterModifierPoison(m_fDuration, m_fDamagePerHit);
	                oPoisonModifier.AddToCharacter(oCharacter);
	            }
	            else
	            {
	                oPoisonModifier.m_fDuration = Mathf.Max(oPoisonModifier.m_fDuration, m_fDuration);
	                // Both values are maxed separately: an existing 10 at damage 3 plus a new 5 at
	                // damage 4 gives 10 at damage 4.
	                oPoisonModifier.m_fDamagePerHit = Mathf.Max(oPoisonModifier.m_fDamagePerHit, m_fDamagePerHit);
	            }

                DisplayMessage(oCharacter, ScriptLocalization.POISONED, Color.green);

				//un character touche
					oCharacter.m_oCharacterDisplay.SetAnimOnHit(
						oEffectSource.transform.position, ColorManager.Green);

				//le character est KO
				if (oCharacter.m_oCharacterVital.m_fLife <= 0)
				{
					// This effect does not lower life itself, so this reacts only to life already
					// at or below 0.
					CameraTremble.m_sCameraTremble.Tremble(0.5f);
				}
					

            }
            else
	        {
                DisplayMessage(oCharacter, ScriptLocalization.IMMUNE_POISON, Color.green);
            }
				
        }

        OnAttack(oEffectSource, oCharacter);
	}

	public override void EffectOnObjectOnMap (GameObject oEffectSource, ObjectOnMap oObjectOnMap)
	{
		//nothing
	}

    public override string GetDescription(int iIdentation)
    {
        return string.Format("{0}{1}{2} {3} {4} {5} {6} {7} {8}\n", base.GetDescription(iIdentation),
                            new string(' ', iIdentation), ScriptLocalization.EFFECT_POISON, (int)m_fDamagePerHit, ScriptLocalization.EFFECT_DAMAGE,
                            ScriptLocalization.EFFECT_PER_SECOND, ScriptLocalization.EFFECT_DURING, (int)m_fDuration, ScriptLocalization.EFFECT_SECOND);
    }
    public override EffectType GetEffectType()
    {
        return EffectType.WOUND;
    }

    public override float Usefullness(Character oCharacter)
    {
        // Immunity 0.25 gives 0.75.
        return 1 - oCharacter.m_oCharacterCarac.m_oImmunToPoison.GetFloatValue();
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fDamagePerHit"] = JToken.FromObject(m_fDamagePerHit);
		oData["m_fDuration"] = JToken.FromObject(m_fDuration);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fDamagePerHit", ref m_fDamagePerHit);
		oData.GetDataVerif("m_fDuration", ref m_fDuration);
	}

}
