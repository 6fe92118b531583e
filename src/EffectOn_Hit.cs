/*
 * Applies direct damage. On a character, the base hit is scaled by attacker strength (melee only),
 * then by the target's hit-taken factor, then by an optional bonus for listed character types.
 * Each worn shield can then reduce it before it is subtracted from life. Feedback depends on the
 * result: FX and a floating number appear only for nonzero damage, and the impact sound always
 * plays. A hit animation follows if the target survives, or a camera shake if it does not. On map
 * objects, only an active destructible component loses solidity. Only the base hit is written to
 * and read from JSON.
 */
using System;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Hit : EffectOn
{
    //info
    public float m_fHit = 1;
    /// <summary>
    /// Character types that receive the extra m_fFactorCharacterType multiplier; an empty array
    /// turns the bonus off.
    /// </summary>
    public CharacterType[] m_oCharacterTypeListInfluceByFactor = new CharacterType[]{};
    /// <summary>
    /// Multiplier for listed types: 1.5 means 50 percent more damage and shows as "+50%" in the
    /// description.
    /// </summary>
    public float m_fFactorCharacterType = 1;

    public EffectOn_Hit() : base()
    {
    }

    public EffectOn_Hit(float fHit, int iFXIndex, SoundName oImpactSound)
    {
        m_fHit = fHit;
        m_iFXIndexOnImpact = iFXIndex;
        m_oSoundOnImpact = oImpactSound;
    }

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        // on verifie que lon a bien touche la cible
        if (SuccessfulOnCharacter(oCharacter))
        {
			//on calcul les hit a l'instant t
			float fHitApplyed = GetHitWithStrength() * oCharacter.m_oCharacterCarac.m_fHitTakenFactor.GetFloatValue();

            // Example: a base of 20 after strength with a hit-taken factor of 0.5 gives 10; a
            // listed type with factor 1.5 then takes 15.
            if (m_oCharacterTypeListInfluceByFactor.Length > 0 &&
                Array.Exists(m_oCharacterTypeListInfluceByFactor, p => p == oCharacter.m_eCharacterType))
            { 
                fHitApplyed *= m_fFactorCharacterType;
            }

            //on modifie les hits a l'instant t en fonction de ses wearables... idems pour
            for (int i = 0; i < oCharacter.m_oWearableShield.Count; i++)
            {
                // Once a shield brings the hit to 0 or below, the remaining shields are skipped,
                // though the loop still walks the list.
                if (fHitApplyed > 0f)
                {
                    ObjectOnMapFuncEquipementWearable oWearableShield = oCharacter.m_oWearableShield[i];
                    // The shield receives the hit truncated to an int (12.7 becomes 12), and its
                    // return value replaces the running hit.
                    fHitApplyed = oWearableShield.GetPhysicalHitAfterShield((int)fHitApplyed, this, oEffectSource, oCharacter);
                    if (!oCharacter.m_oWearableShield.Contains(oWearableShield))
                    {
                        //Index restore One - to compensate the i++ because the wearable was deleted from the list
                        i--;
                    }
                }
            }
            // et on inflige des degats
            if (fHitApplyed != 0f)
            {
                // Any nonzero result is subtracted, so a negative value would raise life.
                oCharacter.m_oCharacterVital.m_fLife -= fHitApplyed;
            }

            if (fHitApplyed != 0f)
            {
                PlayFX(oCharacter);
                Color cColorType = Character.GetColorType(
                    oCharacter.m_eCharacterFamily,
                    oCharacter.m_oCharaterAI.IsControlled());

                // The shown number is truncated, so 0.6 damage reads "-0"; the unscaled base hit
                // is passed as the last argument.
                DisplayHitMessage(oCharacter, oEffectSource, "-" + (int)fHitApplyed, cColorType, m_fHit);
            }

            // Plays even when shields absorbed the whole hit.
            SoundManager.m_sSoundManager.PlayGameSound(m_oSoundOnImpact, oCharacter.transform.position);
            //si le character est encore en vie (meme avec 0 HP)
            if (oCharacter.m_oCharacterVital.m_fLife > 0f)
            {
                //un character touche
                if (fHitApplyed != 0f)
                {
                    // The hit animation is oriented from the source; with no source, the target's
                    // own position is used.
                    if (oEffectSource != null)
                    {
                        oCharacter.m_oCharacterDisplay.SetAnimOnHit(oEffectSource.transform.position);
                    }
                    else
                    {
                        oCharacter.m_oCharacterDisplay.SetAnimOnHit(oCharacter.transform.position);
                    }
                }
            }
            //le character est KO
            else
            {                
                // Reached when life is 0 or below after this hit, including when life was already
                // there and the hit was zero.
                CameraTremble.m_sCameraTremble.Tremble(0.5f);
            }           
        }

        // Runs whether or not the hit succeeded.
        OnAttack(oEffectSource, oCharacter);
    }



    public override void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap)
    {
        // on verifie que lon a bien touche la cible
        if (SuccessfulDefault(oObjectOnMap))
        {
            if (m_iFXIndexOnImpact >= 0)
            {
                FXSystem.m_sFXSystem.StartFX(m_iFXIndexOnImpact, oObjectOnMap.transform.position);
            }

            if (m_oSoundOnImpact != SoundName.NO_SOUND)
            {
                SoundManager.m_sSoundManager.PlayGameSound(m_oSoundOnImpact, oObjectOnMap.transform.position);
            }
            

            ObjectOnMapFuncDestructible oDestructible = oObjectOnMap.GetComponent<ObjectOnMapFuncDestructible>();
            if (oDestructible != null && oDestructible.m_bActive)
            {
                //ApplyHit
                float fHitApplyed = GetHitWithStrength();
                
                // Objects skip shields, hit-taken factors and type bonuses; they lose exactly the
                // strength-scaled hit.
                DisplayHitMessageObject(oObjectOnMap, oEffectSource, "-" + (int)GetHitWithStrength(), Color.red, fHitApplyed);

                oDestructible.m_fCurrentSolidity -= fHitApplyed;
            }
        }
    }

    private float GetHitWithStrength()
    {
        if (m_eAttackType == AttackType.MELEE)
        {
            // Strength adds a percentage taken from the game database: with base 10, strength 5
            // and 2 percent per point, 10 × (1 + 5 × 2 / 100) = 11. Other attack types use the
            // base hit unchanged.
            return m_fHit * (1f + (m_fAttackerStrength * GamePlayDataBase.Instance.STRENGTH_POINT_TO_HIT_PERCENTAGE._ValueF / 100f));
        }
        else //Power
        {
            return m_fHit;
        }
    }

    public override string GetDescription(int iIdentation)
    {
        string sDescription = string.Format("{0}{1}{2} {3} {4}\n", base.GetDescription(iIdentation),
                                            new string(' ', iIdentation), ScriptLocalization.EFFECT_HIT, (int)m_fHit, ScriptLocalization.EFFECT_DAMAGE);

        if (m_oCharacterTypeListInfluceByFactor != null && m_oCharacterTypeListInfluceByFactor.Length > 0 )
        {
            string sList = string.Empty;
            for (int i = 0; i < m_oCharacterTypeListInfluceByFactor.Length; i++)
            {
                sList += InfoManager.m_sInfoManager.GetTitle(m_oCharacterTypeListInfluceByFactor[i]);
                if (i != m_oCharacterTypeListInfluceByFactor.Length - 1)
                {
                    sList += ", ";
                }
            }

            // The factor becomes a signed, truncated whole percentage: 1.5 gives "+50" and 0.5
            // gives "-50".
            sDescription += ScriptLocalization.EFFECT_FOR_CHARACTER.Replace("[PERCENTAGE]", ((int)((m_fFactorCharacterType - 1)*100f)).ToString("+##.##;-##.##;##.##") + "%" ).Replace("[CHARACTER_LIST]", sList) + '\n';
        }
        
        return sDescription;
    }

    public override EffectType GetEffectType()
    {
        return EffectType.ATTACK;
    }   

    public override float Usefullness(Character oCharacter)
    {
        // Scores the hit as more useful against low-life targets: life 10000 gives 0.8, and life
        // of 50000 or more gives 0.
        return UtilsFloat.Clamp(1f - (oCharacter.m_oCharacterVital.m_fLife / (50*1000)), 0, 1);
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		// Only the base hit is written here; the type list and its factor are not part of this
		// data.
		oData["fHit"] = JToken.FromObject(m_fHit);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("fHit", ref m_fHit);
	}
}
